using Newtonsoft.Json;

namespace EvvaRex.Modelos.Transaccional
{
    public class UserCredentials
    {
        public UserCredentials()
        {
        }

        /// <param name="usu"></param>
        /// <param name="pwd"></param>
        /// <param name="serviceToken"></param>
        public UserCredentials(string usu, string pwd, string serviceToken)
        {
            this.Usuario = usu;
            this.Password = pwd;
            this.ServiceToken = serviceToken;

        }

        public string Usuario { get; set; }
        public string Password { get; set; }
        public string ServiceToken { get; set; }
        /// <summary>
        /// Static, so it is shared by all instances and holds the last result of Crypt.
        /// </summary>
        public static string Serialized { get; set; }


        /// <param name="cryptPassword"></param>
        public string Crypt(string cryptPassword)
        {

            UserCredentials uCred = new UserCredentials();
            // Serializes this object as indented JSON, Password and ServiceToken included, and
            // overwrites the shared static.
            Serialized = JsonConvert.SerializeObject(this, Formatting.Indented);

            return Serialized;
        }
    }
}
