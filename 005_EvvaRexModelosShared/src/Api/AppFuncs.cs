/*
 * Application-wide static state for device registration and licensing, backed by a local SQLite
 * database that the static constructor opens. LoadSettings must run first. It reads or creates the
 * single settings, registration and endpoint rows (id 1) and pushes service URLs and local-mode
 * flags into ServicesFactory. SaveInfoRegistro validates and stores the registration, then
 * VerificarRegistro sends device data to the licensing service, decodes the returned certificate
 * pack and hands it to OnProcessCertificate. OnProcessCertificate updates Settings and persists
 * them. EliminarRegistro releases the licence on the server. Failures are recorded in
 * EstadoValidar instead of being thrown.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;

namespace EvvaRex.Modelos.Shared.Api
{
    public static class AppFuncs
    {
        /// <summary>
        /// Runs once before the first member access. The database file lives in the local
        /// application data folder, and AppsDatabase blocks until its tables exist.
        /// </summary>
        static AppFuncs()
        {
            if (Database == null)
                Database = new AppsDatabase(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                         "EvvaRexAppsDB.db3"));
        }

        /// <summary>
        /// Null until LoadSettings runs. Outside callers read it through GetSettings.
        /// </summary>
        private static SettingsModel Settings
        {
            get;
            set;
        }
        public static AppsDatabase Database
        {
            get;
            set;
        }

        public static RegisterInfo InfoRegistro
        {
            get;
            set;
        }

        /// <summary>
        /// Requires LoadSettings to have run, since both InfoRegistro and Settings are
        /// dereferenced.
        /// </summary>
        public static EstadoProceso GetEstadoRegistro()
        {
            EstadoProceso result = new EstadoProceso();
            result.JoinSimple(InfoRegistro.EstadoValidar, GrupoInconsistencias.Todas);
            result.JoinSimple(Settings.EstadoValidar, GrupoInconsistencias.Todas);
            return result;
        }

        public static SettingsModel GetSettings()
        {
            return Settings;
        }

        /// <summary>
        /// Only the first call reads the database; later calls return at once because Settings is
        /// already set. Defaults created here with id 1 exist only in memory until a save writes
        /// them.
        /// </summary>
        public static async Task LoadSettings()
        {
            if (Settings == null)
            {
                SettingsModel set = await Database.Cx.Table<SettingsModel>().FirstOrDefaultAsync();
                if (set == null)
                {
                    set = new SettingsModel();
                    set.Id = 1;
                    set.NombreDelCliente = "Aún no te registras.";
                }
                Settings = set;
                RegisterInfo reginfo = await Database.Cx.Table<RegisterInfo>().FirstOrDefaultAsync();
                if (reginfo == null)
                {
                    reginfo = new RegisterInfo();
                    reginfo.ID = 1;
                }
                InfoRegistro = reginfo;

                set.EndpointInfo = await Database.Cx.Table<EvvaRex_SoaEndPoints>().FirstOrDefaultAsync();
                if(set.EndpointInfo == null)
                {
                    set.EndpointInfo = new EvvaRex_SoaEndPoints();
                    set.EndpointInfo.Id = 1;
                }
                // Must come after Settings and EndpointInfo are assigned, because it copies values
                // out of Settings.
                InitServicesFactory();
            }
        }

        private static void InitServicesFactory()
        {
            ServicesFactory.LicencingServiceUrl = Settings.LicencingServiceUrl;
            ServicesFactory.LocalServiceUrl = Settings.ServiceLocalUrl;
            ServicesFactory.CloudServicesUrl = Settings.CloudServicesUrl;
            ServicesFactory.LocalModeAllowed = Settings.LocalModeAllowed;
            ServicesFactory.LocalMode = Settings.LocalMode;
        }

        public static async Task SaveInfoRegistro()
        {
            // Validar
            InfoRegistro.EstadoValidar.HandleError(InfoRegistro.EmpresaId.IsNullOrEmptyOrWhiteSpace(), Errors.CUSTOMERCARE_IdentificacionRequerida);
            InfoRegistro.EstadoValidar.HandleError(InfoRegistro.TokenId.IsNullOrEmptyOrWhiteSpace(), Errors.CUSTOMERCARE_TokenRequerido);
            // Saving proceeds only when neither required-field check has left inconsistencies in
            // EstadoValidar.
            if (!InfoRegistro.EstadoValidar.TieneInconsistencias)
            {
                // Asignarle un id a este dispositivo
                InfoRegistro.DeviceId = InfoRegistro.DeviceId ?? InfoRegistro.EmpresaId + InfoRegistro.DeviceId + Guid.NewGuid().ToString();
                // Guardar
                RegisterInfo existe = await Database.Cx.Table<RegisterInfo>().Where(x => x.ID == 1).FirstOrDefaultAsync();
                if (existe == null)
                    await Database.Cx.InsertAsync(InfoRegistro);
                else
                    await Database.Cx.UpdateAsync(InfoRegistro);
                // Comprobar
                await VerificarRegistro(true);
            }
        }

        /// <summary>
        /// Set while a verification is running; a call that sees it true does nothing.
        /// </summary>
        public static bool VerificandoSuscripcion { get; set; }

        public static async Task VerificarRegistro(bool forzarValidacion = false)
        {
            // Skipped entirely when ServicesFactory has no licensing URL.
            if (!VerificandoSuscripcion && ServicesFactory.LicencingServiceUrl != null)
            {
                await LoadSettings();
                VerificandoSuscripcion = true;
                Settings.EndpointInfo = Settings.EndpointInfo ?? new EvvaRex_SoaEndPoints();
                Settings.EstadoValidar.Clean();
                // Si es hora de verificar la suscripción
                if (Settings.FechaExpira < DateTime.Now || forzarValidacion)
                {

                    using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
                    {
                        try
                        {
                            // The device info goes as base64 JSON inside a LicencingModel, which
                            // is then packed with ZJson.
                            string paquetDatosD = Zipper.ToZJson(new LicencingModel { CustomerInfo = GetInfoRegistroD() });
                            string certificatePackZ = await svc.CheckSuscriptionStateAsync(paquetDatosD);

                            // The reply is decoded in stages: base64 to compressed bytes, then
                            // unzipped JSON for the pack, then the certificate, which is itself a
                            // JSON string inside the pack.
                            string certificatePackS = Zipper.Unzip(Convert.FromBase64String(certificatePackZ));

                            LicencingCertificatePack certificatePack = JsonConvert.DeserializeObject<LicencingCertificatePack>(certificatePackS);

                            LicencingDeviceCertificate cert = JsonConvert.DeserializeObject<LicencingDeviceCertificate>(certificatePack.LicencingCertificate);

                            await OnProcessCertificate(certificatePack, cert);
                        }
                        catch (Exception ex)
                        {
                            // Network, decoding or deserialization failures are recorded here, so
                            // the busy flag below is still reset.
                            Settings.EstadoValidar.AddInconsistencia("", "AppFuncs.VerificarRegistro()", ex, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                        }
                    }
                }

                VerificandoSuscripcion = false;
            }
        }

        /// <summary>
        /// Settings row 1 decides insert versus update for both the settings and the endpoint rows
        /// together.
        /// </summary>
        private static async Task SaveSettingsToDb()
        {
            SettingsModel existe = await Database.Cx.Table<SettingsModel>().Where(x => x.Id == 1).FirstOrDefaultAsync();
            if (existe == null)
            {
                await Database.Cx.InsertAsync(Settings);
                await Database.Cx.InsertAsync(Settings.EndpointInfo);
            }
            else
            {
                await Database.Cx.UpdateAsync(Settings);
                await Database.Cx.UpdateAsync(Settings.EndpointInfo);

            }
        }

        /// <summary>
        /// Registration is judged by a local service URL being present; in this code that URL is
        /// assigned from an accepted certificate.
        /// </summary>
        public static bool Registrado()
        {
            return Settings != null && !Settings.ServiceLocalUrl.IsNullOrEmptyOrWhiteSpace();
        }

        public static async Task EliminarRegistro()
        {
            // Marks Settings busy for the call. Exceptions inside the try are caught, so the flag
            // is reset at the end.
            Settings.Ocupado= true;
            bool localResultObject = false;
            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    // Sends the endpoint token plus an encrypted ZJson copy of the endpoint info.
                    // The keys are the first 16 characters of ASHWID and EndPointToken; a shorter
                    // value makes Substring throw, which is caught and recorded below.
                    ApiGenericModel model = new ApiGenericModel(null).Add(ApiParm.EndPointId, Settings.EndpointInfo.EndPointToken)
                                                                                                      .Add(ApiParm.EndPoint, Zipper.ToZJson(Settings.EndpointInfo,
                                                                                                                                            crypt:true,
                                                                                                                                            privateKey: Settings.EndpointInfo.ASHWID.Substring(0, 16),
                                                                                                                                            publicKey: Settings.EndPointToken.Substring(0, 16)));
                    string respuesta = await svc.ReleaseLicenceAsync(model.ToZJson());
                    // The reply is base64 of compressed JSON. Its Result is expected as a string
                    // holding a JSON boolean.
                    EvvaRexSoaResult result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    if(result.Result is string resultS)
                    {
                        localResultObject = JsonConvert.DeserializeObject<bool>(resultS);
                        Settings.EstadoValidar.JoinSimple(result.EstadoValidar, GrupoInconsistencias.Todas);
                        // On success the device is marked unauthorized and expires now, so the
                        // next VerificarRegistro contacts the server. The services are then
                        // reconfigured and the change persisted.
                        if (localResultObject)
                        {
                            Settings.DispositivoAutorizado = false;
                            Settings.FechaExpira = DateTime.Now;
                            Settings.EstadoValidar.AddInconsistencia("", $"Se eliminó este dispositivo, ya no podrás usar la app en el", TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                            InitServicesFactory();
                            await SaveSettingsToDb();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Settings.EstadoValidar.AddInconsistencia("", "SettingsVM.ExecuteReleaseLicence()", ex, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                }
            }
            Settings.Ocupado = false;
        }

        #region Info Registro
        /// <summary>
        /// Serializes the company id, token and device id to JSON and returns it as base64 of the
        /// UTF-8 bytes.
        /// </summary>
        internal static string GetInfoRegistroD()
        {
            LicencingDeviceInfo aux = new LicencingDeviceInfo { Identificacion = InfoRegistro.EmpresaId, TokenEmpresa = InfoRegistro.TokenId, Ashwid = InfoRegistro.DeviceId };
            
            string json = JsonConvert.SerializeObject(aux, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }
        #endregion

        /// <summary>
        /// An accepted pack copies the certificate's URLs, token, authorization, expiry and
        /// endpoint info into Settings. A pack with inconsistencies replaces Settings with a fresh
        /// id-1 model carrying only the client name and the pack's inconsistencies. Both paths then
        /// reconfigure ServicesFactory and save.
        /// </summary>
        internal static async Task OnProcessCertificate(LicencingCertificatePack certificatePack, LicencingDeviceCertificate cert)
        {
            if (!certificatePack.EstadoValidar.TieneInconsistencias)
            {
                Settings.ServiceLocalUrl = cert.LocalServicesUrl;
                Settings.LocalHostUrl = cert.LocalHostUrl ?? string.Empty;
                Settings.NombreDelCliente = cert.NombreDelCliente;
                Settings.EndPointToken = cert.DeviceToken;
                Settings.DispositivoAutorizado = cert.ClienteAutorizado;
                Settings.CloudServicesUrl = cert.CloudServicesUrl;
                Settings.LocalModeAllowed = cert.LocalModeAllowed;
                Settings.FechaExpira = cert.FechaExpira;
                Settings.EndpointInfo = cert.EndPointInfo;
                // Local mode is switched off whenever the certificate does not allow it, even if
                // the user had it enabled.
                if (!cert.LocalModeAllowed)
                    Settings.LocalMode = false;
            }
            else
            {
                Settings.EstadoValidar.Clean();
                Settings = new SettingsModel {Id = 1, NombreDelCliente = cert.NombreDelCliente };
                Settings.EstadoValidar.Join(certificatePack);
            }
            InitServicesFactory();
            await SaveSettingsToDb();
        }
    }

    /// <summary>
    /// Opens the async connection with DateTime stored as ticks and blocks on Wait until each of
    /// the four tables exists.
    /// </summary>
    public class AppsDatabase
    {
        public readonly SQLite.SQLiteAsyncConnection Cx;
        public AppsDatabase(string path)
        {
            Cx = new SQLite.SQLiteAsyncConnection(path, storeDateTimeAsTicks:true);
            Cx.CreateTableAsync<EvvaRex_SoaEndPoints>().Wait();
            Cx.CreateTableAsync<SystemUser>().Wait();
            Cx.CreateTableAsync<RegisterInfo>().Wait();
            Cx.CreateTableAsync<SettingsModel>().Wait();
        }
    }

    /// <summary>
    /// Holds one search text and the text meant to replace it.
    /// </summary>
    public class CleanUpString
    {
        public CleanUpString(string searchFor, string replaceWith)
        {
            SearchFor=searchFor;
            ReplaceWith=replaceWith;
        }
        public string SearchFor { get; set; }
        public string ReplaceWith { get; set; }
    }
}
