using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using EvvaRex.Apps.Modelos.Base;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using AutoMapper;
using Newtonsoft.Json;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Soa.Service.EvvaRexLicencingService;
using EstadoProceso = EvvaRex.Modelos.Shared.Base.EstadoProceso;


namespace EvvaRex.Soa.Service
{
    /// <summary>
    /// Class Infraestructure.
    /// </summary>
    public class Infraestructure
    {
        /// <summary>
        /// Gets or sets the licencing certificate copy.
        /// </summary>
        /// <value>The licencing certificate copy.</value>
        public static LicencingCertificate LicencingCertificateCopy { get; set; }
        /// <summary>
        /// Gets or sets the customer information file.
        /// </summary>
        /// <value>The customer information file.</value>
        public static string CustInfoFile { get; set; } = Path.Combine(HttpContext.Current.Server.MapPath("~/"), "CustInfo.txt");
        /// <summary>
        /// Gets or sets the licence file.
        /// </summary>
        /// <value>The licence file.</value>
        public static string LicenceFile { get; set; } = Path.Combine(HttpContext.Current.Server.MapPath("~/"), "EvvaRex.lic");
        /// <summary>
        /// Gets or sets the evvarex services.
        /// </summary>
        /// <value>The evvarex services.</value>
        public static string EvvaRexServices { get; set; } = System.Web.Configuration.WebConfigurationManager.AppSettings["EvvaRexServiceReference"];

        /// <summary>
        /// Gets the database.
        /// </summary>
        /// <param name="creds">The credentials.</param>
        /// <param name="reload">if set to <c>true</c> [reload].</param>
        /// <returns>Task&lt;EvvaRex.Modelos.Transaccional.EvvaRexEntities&gt;.</returns>
        public async static Task<EvvaRexEntities> GetDb(string creds, bool reload = false)
        {
            // The mapper is set up before the credentials are mapped below.
            AutoMapperInit.Init();
            // The certificate is cached in a static property, so only the first call per
            // application domain reads the licence file.
            if (LicencingCertificateCopy == null)
                await LoadCertificate();
            var Cred = GetUserCredentials(creds);
            // This dereferences the cached certificate, so it relies on LoadCertificate having set
            // it.
            await TestCertificate();
            // A null certificate gives the caller a null context, not an exception.
            if (LicencingCertificateCopy == null) return null;
            // A new user name or password forces a reload; the same credentials reuse the existing
            // factory state.
            if (Credentials.usuario == null || Credentials.usuario != Cred.Usuario || Credentials.password != Cred.Password)
                reload = true;
            var cx = Credentials.DbFactory(LicencingCertificateCopy.ConnectionString, AutoMapperInit.Mapper.Map<EvvaRex.Modelos.Shared.UserCredentials>(Cred), reload);
            // Company parameters are refreshed only after a reload, so they match the database
            // just opened.
            if (reload) await ParametrosEmpresa.Refresh();
            return cx;
        }
        /// <summary>
        /// Tests the certificate.
        /// </summary>
        private static async Task TestCertificate()
        {

            // An expired certificate deletes the licence file, so LoadCertificate has to fetch a
            // new one from the licensing server.
            if (LicencingCertificateCopy.FechaExpira <= DateTime.Now)
            {
                File.Delete(LicenceFile);
                await LoadCertificate();
            }
        }

        /// <summary>
        /// Loads the certificate.
        /// </summary>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        private static async Task<bool> LoadCertificate()
        {
            // With a licence file present, it is decoded locally and the server is not contacted.
            if (File.Exists(LicenceFile))
            {
                GetLicencePack(GetCustomerInfo());
                return true;
            }

            // The customer file text is sent to the server as is; GetCustomerInfo decodes the same
            // file from Base64 JSON.
            var CustInfo = File.ReadAllText(CustInfoFile);

            var lic = await GetLicencingManagerClient().GetCertificateAsync(CustInfo, true);
            File.WriteAllText(LicenceFile, lic);
            // The recursive call now finds the file just written and decodes it. If the write
            // fails it throws rather than looping.
            await LoadCertificate();
            return true;
        }

        /// <summary>
        /// Gets the customer information.
        /// </summary>
        /// <returns>LicencingCustomerInfo.</returns>
        private static LicencingCustomerInfo GetCustomerInfo()
        {
            // The customer file holds Base64 text of UTF-8 JSON.
            var CustInfo = Convert.FromBase64String(File.ReadAllText(CustInfoFile));
            var aux = Encoding.UTF8.GetString(CustInfo);
            
            return JsonConvert.DeserializeObject<LicencingCustomerInfo>(aux);
        }

        /// <summary>
        /// Gets the licence pack.
        /// </summary>
        /// <param name="licencingCustomerInfo">The licencing customer information.</param>
        private static void GetLicencePack(LicencingCustomerInfo licencingCustomerInfo)
        {
            try
            {
                // The licence file is Base64 of zipped JSON; the owner key inside is zipped and
                // Base64 as well.
                var licencingCertificatePack = JsonConvert.DeserializeObject<LicencingCertificatePack>(Zipper.Unzip(Convert.FromBase64String(File.ReadAllText(LicenceFile))));
                var rPK = Zipper.Unzip(Convert.FromBase64String(licencingCertificatePack.OwnerKey));
                // The certificate is decrypted with the customer key and the unzipped owner key.
                LicencingCertificateCopy = JsonConvert.DeserializeObject<LicencingCertificate>(AesCryptHelper.DeCrypt(licencingCertificatePack.LicencingCertificate, licencingCustomerInfo.CryptKey, rPK));
            }
            catch (Exception e)
            {
                // On failure the cache holds an empty certificate with the error recorded, not
                // null, so GetDb goes on to use it.
                LicencingCertificateCopy = new LicencingCertificate { EstadoValidar = new EstadoProceso() };
                LicencingCertificateCopy.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.SOA_NoSePudoOBtenerLicencia, e);
            }
        }

        /// <summary>
        /// Gets the user credentials.
        /// </summary>
        /// <param name="creds">The cred.</param>
        /// <returns>UserCredentials.</returns>
        public static EvvaRex.Modelos.Shared.UserCredentials GetUserCredentials(string creds)
        {
            return JsonConvert.DeserializeObject<EvvaRex.Modelos.Shared.UserCredentials>(creds);
        }

        /// <summary>
        /// Gets the licencing manager client.
        /// </summary>
        /// <returns>LicencingManagerClient.</returns>
        public static LicencingManagerClient GetLicencingManagerClient()
        {
            return new LicencingManagerClient
            {
                Endpoint =
                {
                    Address = new EndpointAddress(new Uri($"{EvvaRexServices}"))
                }
            };
        }

    }
}
