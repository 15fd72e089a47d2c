/*
 * Keeps a process-wide static copy of a multi-customer licence certificate and builds per-customer
 * database contexts from it. Customer info ("CustiInfo") is fetched from the customer service
 * using the identification and activation code kept in the HKCU registry. The licence
 * ("LicencingInfo") is then downloaded, stored in the registry and decoded with that customer
 * info's crypt key and token into an owner licence plus one licence per customer.
 * GetServiceContext re-checks or reloads that certificate before building a DapperContext from the
 * customer's connection string. All state is static, and blanking "LicencingInfo" forces a fresh
 * download. Load failures are mostly recorded in Log rather than thrown.
 */
using Newtonsoft.Json;
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CustomerCare;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using HttpCtx = System.Web.HttpContext;
using System.Threading.Tasks;

namespace EvvaRex.WebApi.Service
{
    public class Infraestructure
    {
        /// <summary>
        /// Only sets the static Mode, so each new instance changes the mode seen by every caller in
        /// the process.
        /// </summary>
        public Infraestructure(InfraestructureMode mode)
        {
            Mode = mode;
        }
		/// <summary>
		/// Passed to every registry read and write; Inicializar sets it to null and nothing shown
		/// assigns another value.
		/// </summary>
		private static string CustomRegistryPath { get; set; }
        /// <summary>
        /// In Local mode, LoadCertificate switches ServicesFactory to the owner licence's local
        /// URL.
        /// </summary>
        public static InfraestructureMode Mode { get; set; }
        /// <summary>
        /// Copia de certificado y licencia
        /// </summary>
        protected static LicencingCertificateMulti LicencingCertificateCopy { get; set; }

        /// <summary>
        /// Replaces the cached certificate without touching the registry; it is used until
        /// TestCertificate finds it missing its OwnerLic or expired.
        /// </summary>
        public static void SetLicenceCertCopy(LicencingCertificateMulti lic)
        {
            LicencingCertificateCopy = lic;
        }

        /// <summary>
        /// Requires a loaded certificate; returns the customer ids in the order the licence pack
        /// listed them.
        /// </summary>
        public static List<string> GetCustomers()
        {
            return LicencingCertificateCopy.CustomersLics.Select(s => s.CustomerId).ToList();
        }

        /// <summary>
        /// Matches the customer id exactly, whereas GetLicByCustomerId trims both sides; with no
        /// match, FirstOrDefault yields null and reading ConnectionString throws.
        /// </summary>
        private static string GetConnectionIdByCustomerId(string customerId) => LicencingCertificateCopy.CustomersLics.Where(x => x.CustomerId == customerId).FirstOrDefault().ConnectionString;
        private static LicencingCertificate GetLicByCustomerId(string customerId) => LicencingCertificateCopy.CustomersLics.Where(x => x.CustomerId.Trim() == customerId.Trim()).FirstOrDefault();

        /// <summary>
        /// Parses the customer's cleaned connection string and returns only its catalog, e.g. "Data
        /// Source=srv;Initial Catalog=db" gives "db"; GetServerName returns "srv" the same way.
        /// </summary>
        public static string GetDatabaseName(string customerId)
        {
            SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(Cx.CleanStringConnection(GetConnectionIdByCustomerId(customerId)));
            return conn.InitialCatalog;
        }
        public static string GetServerName(string customerId)
        {
            SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(Cx.CleanStringConnection(GetConnectionIdByCustomerId(customerId)));
            return conn.DataSource;
        }
        /// <summary>
        /// A missing cache, or an owner licence without UpdateUser, means the licence is unusable.
        /// The cache is dropped and the stored licence blanked, so TestCertificate downloads it
        /// again before the credentials are built.
        /// </summary>
        public static async Task<UserCredentials> LoadWorkerCredentials(string customerId)
        {
            if (LicencingCertificateCopy == null || LicencingCertificateCopy.OwnerLic?.UpdateUser == null)
            {
                LicencingCertificateCopy = null;
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "LicencingInfo", string.Empty, CustomRegistryPath);
                await TestCertificate();
            }
            LicencingCertificate lic = GetLicByCustomerId(customerId);
            UserCredentials cred = new(lic.UpdateUser, lic.UpdatePassword, lic.ServerToken, Environment.MachineName) { CustomerId = customerId };
            // Crypt runs after every field is set, so the token and machine name are included in
            // what gets encrypted.
            cred.Crypt();
            return cred;
        }
        public static string GetUpdateUser(string customerId) => GetLicByCustomerId(customerId).UpdateUser;
        public static string GetUpdatePassword(string customerId) => GetLicByCustomerId(customerId).UpdatePassword;
        
        public static string GetCloudServicesUrl(string customerId) => GetLicByCustomerId(customerId).ServiceCloudUrl;
        public static string GetLocalServiceUrl(string customerId) => GetLicByCustomerId(customerId).ServiceLocalUrl;

        // Obtener contexto principal
        public static async Task<DapperContext> GetServiceContext(string creds)
        {
            // An empty or whitespace credential string is rejected before any licence work
            // happens.
            if (creds.IsNullOrEmptyOrWhiteSpace()) throw new EvvaRexException(Errors.GENERAL_UsuarioSinCredenciales.Descripcion);
            UserCredentials cred = GetUserCredentials(creds);
            return await GetServiceContext(cred);
        }
        public static async Task<DapperContext> GetServiceContext(UserCredentials cred)
        {            
            // Returns null rather than throwing when no certificate could be loaded, so callers
            // must check for null. The connection string used already carries
            // TrustServerCertificate.
            return await CheckLicence(cred) == true ? Cx.DapperCxFromUserCreds(cred, GetLicByCustomerId(cred.CustomerId).ConnectionString) : null;
        }

        /// <summary>
        /// Loads the certificate if absent, then lets TestCertificate reload it if it is broken or
        /// expired. It then writes the customer's ServerToken into the passed credentials and
        /// re-encrypts them, so the caller's object is changed. The result reports only whether a
        /// cached certificate exists.
        /// </summary>
        private static async Task<bool> CheckLicence(UserCredentials creds)
        {
            if (LicencingCertificateCopy == null) await LoadCertificate();
            await TestCertificate();
            if (LicencingCertificateCopy != null)
            {               
                creds.ServiceToken = LicencingCertificateCopy.CustomersLics.Where(x => x.CustomerId.Trim() == creds.CustomerId.Trim()).FirstOrDefault().ServerToken;
                creds.Crypt();
            }
            return LicencingCertificateCopy != null;
        }

        
        /// <summary>
        /// Si al certifiacdo se le venció, recarga la licencia
        /// </summary>
        public static async Task TestCertificate()
        {
            try
            {
                if (LicencingCertificateCopy == null || LicencingCertificateCopy.OwnerLic == null)
                {
                    // Discards a copy without OwnerLic, such as the error copy GetLicencePack
                    // leaves behind. Inicializar only loads again when the cache is null.
                    if (LicencingCertificateCopy != null && LicencingCertificateCopy.OwnerLic == null) LicencingCertificateCopy = null;
                    await Inicializar(true);
                }

                // Expiry is compared with local time. Blanking the stored licence makes the
                // following load fetch a new one, because GetLicencePack downloads whenever the
                // stored value is blank.
                if (LicencingCertificateCopy.OwnerLic.FechaExpira <= DateTime.Now)
                {
                    RegistryHelper.SetRegistry(RegistryPath.HKCU, "LicencingInfo", string.Empty, CustomRegistryPath);
                    await LoadCertificate();
                }
            }
            catch(Exception e)
            {
                // Any failure, including a certificate still null after initialization returned
                // early, is rethrown carrying the accumulated Log text.
                throw new Exception("TestCertificate()\n" + Log.ToString(), e);
            }
            
        }

        /// <summary>
        /// A missing "RenewDate" counts as now, so the first call always renews. A renewal blanks
        /// the licence and sets the next date 8 days ahead, e.g. renewing on day 1 schedules day 9.
        /// It also clears Inicializado so initialization runs again.
        /// </summary>
        public static async Task RenewCertAsync()
        {            
            string renewDate = RegistryHelper.GetRegistry(RegistryPath.HKCU, "RenewDate", CustomRegistryPath);
            renewDate ??= DateTime.Now.ToAnsiPlain();
            DateTime date = renewDate.AnsiToDate();
            if (DateTime.Now >= date)
            {
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "LicencingInfo", "", CustomRegistryPath);
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "RenewDate", DateTime.Now.AddDays(8).ToAnsiPlain(), CustomRegistryPath);
                Inicializado = false;
                await LoadCertificate();
            }
        }
        /// <summary>
        /// Returns true only when a stored licence was found and its decoding was attempted. After
        /// a download through ObtenerLicencia it returns false, even though ObtenerLicencia itself
        /// calls back into LoadCertificate and fills the cache. Exceptions are logged, not thrown.
        /// </summary>
        private static async Task<bool> LoadCertificate()
        {
            bool retval = false;
            try
            {
                if (!Inicializado) await Inicializar(true);
                if (RegistryHelper.GetRegistry(RegistryPath.HKCU, "LicencingInfo", CustomRegistryPath) != null)
                {
                    LicencingCustomerInfo custInfo = GetCustomerInfo();
                    await GetLicencePack(custInfo);
                    retval = true;
                }
                else
                {
                    await ObtenerLicencia();
                }
                // Runs on every load, so the local URL follows whichever owner licence was decoded
                // last.
                if (Mode == InfraestructureMode.Local)
                {
                    ServicesFactory.LocalServiceUrl = LicencingCertificateCopy.OwnerLic.ServiceLocalUrl;
                    ServicesFactory.LocalModeAllowed = true;
                    ServicesFactory.LocalMode = true;
                }
            }
            catch (Exception e)
            {
                Log.AddInconsistencia("", "Infraestructure.LoadCertificate()", e);
            }
            
            return retval;            
        }
        /// <summary>
        /// Wipes the stored customer info and licence when either flag is unset or "0", then sets
        /// both flags to "1". This forces both to be fetched again once and not on later starts.
        /// </summary>
        private static void CheckServices2Migrated()
        {
            string s = RegistryHelper.GetRegistry(RegistryPath.HKCU, "Services2Migrated", CustomRegistryPath) ?? "0";
            string tmc = RegistryHelper.GetRegistry(RegistryPath.HKCU, "ModoMultiCliente");
            if (s == "0" || tmc.IsNullOrEmptyOrWhiteSpace() || tmc == "0")
            {                
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "CustiInfo", "", CustomRegistryPath);
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "LicencingInfo", "", CustomRegistryPath);
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "Services2Migrated", "1", CustomRegistryPath);
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "ModoMultiCliente", "1", CustomRegistryPath);
            }
            
        }
        /// <summary>
        /// Set to true before initialization does any work. The nested Inicializar call reached
        /// through LoadCertificate therefore returns at once, and a failed initialization is not
        /// retried until RenewCertAsync clears the flag.
        /// </summary>
        private static bool Inicializado { get; set; } = false;        
        /// <summary>
        /// Sends the stored customer info and its identification to the customer service in
        /// production mode and stores the returned licence. It then calls LoadCertificate, which
        /// now finds the licence and decodes it. Errors are only logged.
        /// </summary>
        private static async Task ObtenerLicencia()
        {
            string custInfo = RegistryHelper.GetRegistry(RegistryPath.HKCU, "CustiInfo", CustomRegistryPath);
            try
            {
                var customerInfo = Zipper.FromZJson<LicencingCustomerInfo>(custInfo);
                using (var svc = ServicesFactory.GetCustomerService())
                {                    
                    string s = Zipper.ToZJson(new LicencingModel { CustIdInfo = custInfo, Identificacion = customerInfo.Identificacion, LocalMode = true, Modo = Modelos.Shared.Api2.Modo.Production });
                    var lic = await svc.GetCertificateAsync(s);
                    RegistryHelper.SetRegistry(RegistryPath.HKCU, "LicencingInfo", lic, CustomRegistryPath);
                    
                    await LoadCertificate();
                }
            }
            catch(Exception e)
            {
                Log.AddInconsistencia("", "Infraestructure.ObtenerLicencia()", e);                
            }

        }

        /// <summary>
        /// If the first decode throws, the identical call runs again, so a second exception reaches
        /// the caller; LoadCertificate logs it.
        /// </summary>
        public static LicencingCustomerInfo GetCustomerInfo()
        {
            string s = RegistryHelper.GetRegistry(RegistryPath.HKCU, "CustiInfo", CustomRegistryPath);
            LicencingCustomerInfo lic;
            try
            {
                lic = Zipper.FromZJson<LicencingCustomerInfo>(s);
            }
            catch
            {
                lic = Zipper.FromZJson<LicencingCustomerInfo>(s);
            }
            return lic;
        }
        public static string GetEmailSettings(bool getEmail, DapperContext context)
        {
            string cust_id = context.Credentials.CustomerId;
            // true returns the customer's RegisteredMail, false its EmailSettings.
            return getEmail == true ? GetLicByCustomerId(cust_id).RegisteredMail : GetLicByCustomerId(cust_id).EmailSettings;
        }




        /// <summary>
        /// The customer's AdnLicencia JSON is a list of module activations. The module counts as
        /// licensed only if an entry for it exists with IsActive true. The answer is wrapped with a
        /// fresh GUID, so repeated responses are never identical.
        /// </summary>
        public static async Task<DummieObject> IsServiceLicenced(DapperContext context, DnaElements specializedModule)
        {            
            await TestCertificate();
            bool licenced = false;
            if(LicencingCertificateCopy != null)
            {
                List<ModuleActivationReponse> specialModules = JsonConvert.DeserializeObject<List<ModuleActivationReponse>>(GetLicByCustomerId(context.Credentials.CustomerId).AdnLicencia);
                var mod = specialModules.Where(x => x.DnaElement == specializedModule).FirstOrDefault();
                licenced = mod != null && mod.IsActive == true;
            }            
            return new DummieObject() { Dummie = Guid.NewGuid().ToString(), Object = licenced };
        }
        /// <summary>
        /// Any failure leaves a copy holding only a validation error and no OwnerLic;
        /// TestCertificate later discards that copy.
        /// </summary>
        private static async Task GetLicencePack(LicencingCustomerInfo custInfo)
        {
            try
            {
                string licB64 = RegistryHelper.GetRegistry(RegistryPath.HKCU, "LicencingInfo", CustomRegistryPath);
                if (licB64.IsNullOrEmptyOrWhiteSpace()) await ObtenerLicencia();
                // The cache is rebuilt here even if the nested LoadCertificate inside
                // ObtenerLicencia has already filled it. The registry is then read again to pick
                // up a licence just downloaded.
                LicencingCertificateCopy = new LicencingCertificateMulti { CustomersLics = [] };
                licB64 = RegistryHelper.GetRegistry(RegistryPath.HKCU, "LicencingInfo", CustomRegistryPath);
                
                LicencingCertificateMultiPack licPack = ResultPack.GetResult<LicencingCertificateMultiPack>(LicencingCertificateCopy, licB64, true, custInfo.CryptKey, custInfo.Token);
                LicencingCertificateCopy.OwnerLic = JsonConvert.DeserializeObject<LicencingCertificate>(licPack.ServerOwner.LicencingCertificate);
                // Owner and customer connection strings are fixed the same way before being
                // cached.
                LicencingCertificateCopy.OwnerLic.ConnectionString = FixTrustServerConnStr(LicencingCertificateCopy.OwnerLic.ConnectionString);
                foreach (LicencingCertificatePack pack in licPack.Customers)
                {
                    var custlic = JsonConvert.DeserializeObject<LicencingCertificate>(pack.LicencingCertificate);
                    custlic.ConnectionString = FixTrustServerConnStr(custlic.ConnectionString);
                    LicencingCertificateCopy.CustomersLics.Add(custlic);
                }
            }
            catch(Exception e)
            {
                LicencingCertificateCopy = new LicencingCertificateMulti { EstadoValidar = new EstadoProceso() };
                LicencingCertificateCopy.EstadoValidar.AddInconsistencia(Labels.ABH_Titulo, Errores.SOA_NoSePudoOBtenerLicencia, e);
                Log.AddInconsistencia("", "Infraestructure.GetLicencePack()", e);
            }
            
        }
        /// <summary>
        /// Shared log that every catch in this class appends to; TestCertificate copies its text
        /// into rethrown exceptions, and the shown code never clears it.
        /// </summary>
        public static EstadoProceso Log { get; set; } = new EstadoProceso();



        public static UserCredentials GetUserCredentials(string creds)
        {
            return Cx.GetCredentials(creds);
        }
        /// <summary>
        /// Runs the registry migration check first, then fetches customer info if none is stored.
        /// It loads the certificate only when checkCert is set, nothing is cached and customer info
        /// now exists.
        /// </summary>
        private static async Task Inicializar(bool checkCert)
        {
            if (Inicializado) return;
            try
            {
                Inicializado = true;
                CheckServices2Migrated();

                string path = string.Empty;
                if (Mode == InfraestructureMode.Local)
                    path = HttpCtx.Current == null ? AppDomain.CurrentDomain.BaseDirectory : HttpCtx.Current.Server.MapPath("~/");
                else
                    path = AppDomain.CurrentDomain.BaseDirectory;

                CustomRegistryPath = null;

                string custRegInfo = RegistryHelper.GetRegistry(RegistryPath.HKCU, "CustiInfo", CustomRegistryPath);
                if (string.IsNullOrEmpty(custRegInfo) || string.IsNullOrWhiteSpace(custRegInfo)) await GetCustInfo();
                if (LicencingCertificateCopy == null & checkCert && RegistryHelper.GetRegistry(RegistryPath.HKCU, "CustiInfo", CustomRegistryPath) != null) await LoadCertificate();                
            }
            catch(Exception e)
            {
                Log.AddInconsistencia("", "Infraestructure.Inicializar()", e);
            }
            

        }
        /// <summary>
        /// Sends the stored identification and activation code to the customer service. The decoded
        /// reply is stored as "CustiInfo" only when it is not null, so a failed request leaves the
        /// stored value unchanged.
        /// </summary>
        private static async Task GetCustInfo()
        {
            using (var svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    Validable val = new Validable();
                    string id = RegistryHelper.GetRegistry(RegistryPath.HKCU, "Identificacion", CustomRegistryPath) ?? null;
                    string code = RegistryHelper.GetRegistry(RegistryPath.HKCU, "ActivationCode", CustomRegistryPath) ?? null;
                    var s = Zipper.ToZJson(new LicencingModel { Identificacion = id, ActivationCode = code });
                    var custInfo = await svc.GetCustinfoByActivationCodeAsync(s);
                    var ret = ResultPack.GetResult<string>(val, custInfo);
                    if (ret != null) RegistryHelper.SetRegistry(RegistryPath.HKCU, "CustiInfo", ret, CustomRegistryPath);
                }
                catch (Exception e)
                {
                    Log.AddInconsistencia("", "Infraestructure.GetCustInfo()", e);                    
                }
            }
        }

        /// <summary>
        /// Blank input comes back unchanged. "Server=a" becomes
        /// "Server=a;TrustServerCertificate=True", and one already ending with that setting (any
        /// case) is kept as is, so repeated calls add nothing.
        /// </summary>
        internal static string FixTrustServerConnStr(string conn)
        {
            if (string.IsNullOrWhiteSpace(conn))
                return conn;

            conn = conn.TrimEnd();

            // A trailing quote is removed first and put back afterwards, so the added setting
            // lands inside the quotes.
            var quoted = conn.EndsWith("\"");
            if (quoted)
                conn = conn.Substring(0, conn.Length - 1);

            if (!conn.EndsWith(";TrustServerCertificate=True", StringComparison.OrdinalIgnoreCase))
                conn += ";TrustServerCertificate=True";

            if (quoted) conn += "\"";

            return conn;
        }
    }
}
