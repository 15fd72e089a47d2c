using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared
{
    public class UserCredentials
    {
        public UserCredentials()
        {
        }

        /// <param name="usu"></param>
        /// <param name="pwd"></param>
        /// <param name="serviceToken"></param>
        /// <param name="machineName"></param>
        public UserCredentials(string usu, string pwd, string serviceToken, string machineName = null)
        {
            this.Usuario = usu;
            this.Password = pwd;
            this.ServiceToken = serviceToken;
            this.MachineName = machineName;

        }

        public string Usuario { get; set; }
        public string Password { get; set; }
        public string ServiceToken { get; set; }
        public string MachineName { get; set; }
        /// <summary>
        /// Customer (tenant) whose licence and connection the credentials belong to.
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// App mode of the endpoint (EvvaRex_SoaEndPoints.AppModeId); read back as EvvaRexTags.
        /// </summary>
        public int AppMode { get; set; }
        /// <summary>
        /// Third party (seller) linked to the user, when there is one.
        /// </summary>
        public decimal? IdTerceroAsociado { get; set; }
        /// <summary>
        /// Static, so it is shared by all instances and holds the last result of a Crypt call made
        /// with setSerialized true.
        /// </summary>
        public static string Serialized { get; set; }


        /// <param name="cryptPassword"></param>
        /// <param name="setSerialized">False returns the packed credentials without replacing the shared Serialized.</param>
        public string Crypt(string cryptPassword = null, bool setSerialized = true)
        {

            UserCredentials uCred = new UserCredentials();
            // Serializes this object as indented JSON, Password and ServiceToken included, zipped in
            // Base64 as GetCredentials reads it back.
            string serialized = Zipper.ZipToBase64String(JsonConvert.SerializeObject(this, Formatting.Indented));
            if (setSerialized)
                Serialized = serialized;

            return serialized;
        }
    }
}
