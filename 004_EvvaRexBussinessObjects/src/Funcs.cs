/*
 * Holds static helpers for a desktop client: rounding amounts to a step or to a currency's
 * decimals, currency, payment method, site and geographic lookups, WebView temp folders and
 * runtime install, reflection helpers, and the load, activation and saving of per-user settings.
 * The settings path shares static state: LoadModel fills Settings, SetServicesFactoryValues copies
 * it into ServicesFactory, and InitActivation confirms the licence before the settings checks read
 * a company parameter. Most database helpers query through a clone of the caller's DapperContext
 * that they dispose themselves. GetLock takes a SQL Server application lock so that one session at
 * a time owns a billing cycle.
 */
using DocumentFormat.OpenXml.EMMA;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using EvvaRex.BussinessObjects.Settings;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// Rounds valor to a multiple of factor by dividing, rounding to a whole number and
        /// multiplying back. For example, 1234.56 with factor 50 gives 24.6912, so Round gives
        /// 1250, Ceiling 1250 and Floor 1200. Math.Round on decimal rounds midpoints to even, so
        /// 125 with factor 50 gives 2.5, which rounds to 2, so the result is 100, not 150.
        /// </summary>
        public static decimal Redondear(decimal valor, decimal factor, MetodoRedondeo metodo)
        {
            // A zero factor would make the division throw, so valor is returned unchanged; a
            // MetodoRedondeo value not handled below also leaves it unchanged.
            if (factor != 0)
            {
                switch (metodo)
                {
                    case MetodoRedondeo.Round:
                        valor = Math.Round(valor / factor, 0) * factor;
                        break;
                    case MetodoRedondeo.Ceiling:
                        valor = Math.Ceiling(valor / factor) * factor;
                        break;
                    case MetodoRedondeo.Floor:
                        valor = Math.Floor(valor / factor) * factor;
                        break;
                    default:
                        break;
                }
            }

            return valor;
        }

        public static async Task<decimal> RedondearAMonedaLocal(decimal valor, DapperContext context)
        {
            // The local currency id is the cached company parameter "IntIdMoneda"; the rounding
            // itself is delegated, so both paths apply the same currency rules.
            int monLocal = await Cache.GetParmAsync<int>("IntIdMoneda", context);

            return await RedondearAMoneda(valor, monLocal, context);
        }

        public static async Task<decimal> RedondearAMoneda(decimal valor, int moneda, DapperContext context)
        {
            // Queries run on a clone created and disposed here, so the caller's context is not
            // disposed by this method.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var monedaInfo = await Cache.GetAsync<Merlin_Monedas>(moneda, dpCx);

                // The id must resolve to a cached currency. Math.Round accepts only 0 to 28 places
                // and rounds midpoints to even, so 10.125 with 2 places gives 10.12.
                int plazasDecimales = monedaInfo.IntPlazasDecimales;

                valor = Math.Round(valor, plazasDecimales);

                return valor;
            }
        }

        /// <summary>
        /// Static list of every folder handed out this process, kept so DeleteWebViewSessionFolders
        /// can remove them later; created lazily on first use.
        /// </summary>
        static List<string>? SessionFolders { get; set; }

        public static string GetWebViewSessionFolder()
        {
            SessionFolders = SessionFolders ?? new List<string>();

            // A fresh GUID per call gives each WebView session its own folder under the temp path,
            // so two sessions never share one.
            string subcarpeta = Guid.NewGuid().ToString();

            // Crea la ruta al directorio especial
            string directorio = Path.Combine(Path.GetTempPath(),
                "EvvaRex",
                "Temporal",
                "WebView",
                subcarpeta);

            // Si no existe la carpeta, créala
            Directory.CreateDirectory(directorio);

            // The path is recorded before it is returned, so even a folder whose session fails can
            // still be cleaned up.
            SessionFolders.Add(directorio);

            return directorio;
        }

        public static void DeleteWebViewSessionFolders()
        {
            if (SessionFolders != null)
            {
                // Each folder is deleted recursively; an exception from one, such as a file still
                // in use, is ignored so the rest are still tried. The list is not emptied, and
                // Directory.Exists skips folders already removed on a later call.
                foreach (string s in SessionFolders)
                {
                    if (Directory.Exists(s))
                    {
                        try
                        {
                            Directory.Delete(s, true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        public static void PlaySound(string uri)
        {
            EvvaRex.BussinessObjects.PlatformObjects.SoundPlayer.PlaySound(uri);
        }

        /// <summary>
        /// Returns true only when the WebView2 runtime is already installed. Otherwise it downloads
        /// the installer into a temp .exe, opens it and returns false, so the caller must treat the
        /// WebView as unavailable for now and check again later.
        /// </summary>
        public static bool CheckAndInstallWebView()
        {
            var webViewHandle = PlatformObjects.WebViewHandler.GetWebView2Version();
            var infoInstall = new InstallInfo(webViewHandle);

            if (infoInstall.InstallType() == InstallType.NotInstalled)
            {
                string URL = "https://go.microsoft.com/fwlink/p/?LinkId=2124703";

                using (WebClient client = new WebClient())
                {
                    string fileName = EvvaRex.BussinessObjects.FilesBO.FileHelper.TemporalFile("MicrosoftEdgeWebview2Setup", "exe").LocalPath;

                    // A failed download throws from DownloadFile and no installer is opened.
                    client.DownloadFile(URL, fileName);

                    EvvaRex.BussinessObjects.FilesBO.FileHelper.OpenFile(fileName);
                }

                return false;
            }

            return true;
        }

        public static async Task<Merlin_Monedas?> GetMonedaLocalAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The parameter is read through the caller's context and the currency through the
                // clone; null when no currency has that id.
                int monLocal = await Cache.GetParmAsync<int>("IntIdMoneda", context);
                return await Cache.GetAsync<Merlin_Monedas>(monLocal, dpCx);
            }
        }

        public static async Task<Merlin_MediosPago?> GetMedioDepago(int idMedio, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // FirstOrDefaultAsync yields null when no payment method has this id.
                return await dpCx.Select<Merlin_MediosPago>().Where<Merlin_MediosPago>(x => x.IntIdmedioPago == idMedio).FirstOrDefaultAsync<Merlin_MediosPago>();
            }
        }

        /// <summary>
        /// Lists the names of the public instance properties of the query's element type, dropping
        /// any whose declared type is in ExcludedTypes or whose name is in ExcludedFields.
        /// </summary>
        public static List<string> GetEntityFieldsNames(IQueryable entity, FieldsToExportConfiguration configuration)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // ElementType gives the row type even for a non-generic IQueryable, so no element has
            // to be read.
            Type type = entity.ElementType;

            List<string> campos = type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Where(x => !configuration.ExcludedTypes.Contains(x.PropertyType) && !configuration.ExcludedFields.Contains(x.Name))
                .Select(s => s.Name).ToList();

            return campos;
        }

        public static async Task<EvvaRex_Sedes?> GetSedeByIdAsync(int idSede, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Null when no site has this id.
                return await dpCx.Select<EvvaRex_Sedes>().Where<EvvaRex_Sedes>(x => x.Id == idSede).FirstOrDefaultAsync<EvvaRex_Sedes>();
            }
        }

        /// <summary>
        /// Only "A" maps to 1; any other code, null included, maps to 2. The reverse below maps 1
        /// to "A" and any other id to "C".
        /// </summary>
        public static int CodigoTipoCuentaBancariaToId(string codigo)
        {
            return codigo == "A" ? 1 : 2;
        }

        public static string IdTipoCuentaBancariaToCodigo(int id)
        {
            return id == 1 ? "A" : "C";
        }

        /// <summary>
        /// Returns whether the country of a level-3 geographic code has an identification tag. The
        /// view row is looked up by its level-3 code and the country is rebuilt from its trimmed
        /// level-1 code, because the tag is kept on the country.
        /// </summary>
        public static async Task<bool> PaisEtiquetadoPorCodigo(IValidable vld, string codigoGeo, NotificationInfo? notification, DapperContext context)
        {
            using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(context))
            {
                var geoNiveles = await dpCx.Select<Merlin_vw_GeoUbicaciones_tres_Niveles>()
                    .Where<Merlin_vw_GeoUbicaciones_tres_Niveles>(x => x.StrCodigoGeoNivel3 == codigoGeo).FirstOrDefaultAsync();

                Merlin_Geo_Ubicaciones geo = new Merlin_Geo_Ubicaciones { StrCodigoGeo = geoNiveles.StrCodigoGeoNivel1.Trim() };

                var tag = await geo.GetTagByGroup(EvvaRexTagsGroups.Identificacion_pais, dpCx);

                // Validation runs only when the tag is missing and a notification is given: its
                // findings are merged into vld under Datos_generales and, when there are any,
                // saved to the notification. Without a notification vld is left untouched. The
                // return value depends on the tag alone, not on these findings.
                if (tag == null && notification != null)
                {
                    var estado = await geo.ValidarEtiquetas(dpCx, new List<EvvaRexTagsGroups> { EvvaRexTagsGroups.Identificacion_pais });

                    vld.EstadoValidar.JoinSimple(estado, GrupoInconsistencias.Datos_generales);

                    if (estado.TieneInconsistencias && notification != null)
                    {
                        await notification.AddInconsistences(estado).SaveChangesAsync();
                    }
                }

                return tag != null;
            }
        }

        /// <summary>
        /// Same pattern as the country check, for the currency-code tag of a currency found by id;
        /// the result is true only when that tag exists.
        /// </summary>
        public static async Task<bool> MonedaEtiquetadaPorCodigo(IValidable vld, int idMoneda, NotificationInfo? notification, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var moneda = await dpCx.Select<Merlin_Monedas>().Where<Merlin_Monedas>(x => x.IntIdMoneda == idMoneda).FirstOrDefaultAsync();

                var tag = await moneda.GetTagByGroup(EvvaRexTagsGroups.Codigos_moneda, dpCx);

                if (tag == null && notification != null)
                {
                    var estado = await moneda.ValidarEtiquetas(dpCx, new List<EvvaRexTagsGroups> { EvvaRexTagsGroups.Codigos_moneda });

                    vld.EstadoValidar.JoinSimple(estado, GrupoInconsistencias.Datos_generales);

                    if (estado.TieneInconsistencias && notification != null)
                    {
                        await notification.AddInconsistences(estado).SaveChangesAsync();
                    }
                }

                return tag != null;
            }
        }

        /// <summary>
        /// Builds the country, department and city codes for a level-3 geographic code, or null
        /// when its country has no identification tag.
        /// </summary>
        public static async Task<InfoGeo?> GetInfoGeo(string codigoGeo, DapperContext context)
        {
            using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(context))
            {
                var geoNiveles = await dpCx.Select<Merlin_vw_GeoUbicaciones_tres_Niveles>()
                    .Where<Merlin_vw_GeoUbicaciones_tres_Niveles>(x => x.StrCodigoGeoNivel3 == codigoGeo).FirstOrDefaultAsync();

                Merlin_Geo_Ubicaciones geo = new Merlin_Geo_Ubicaciones { StrCodigoGeo = geoNiveles.StrCodigoGeoNivel1.Trim() };

                var tag = await geo.GetTagByGroup(EvvaRexTagsGroups.Identificacion_pais, dpCx);

                if (tag != null)
                {
                    // Department and city are the level-2 and level-3 codes with the country code
                    // removed. With level 1 "AA ", level 2 "AA12" and level 3 "AA12345", the
                    // result is "12" and "12345". Replace removes every occurrence, not just a
                    // leading one. Idioma is always "es".
                    return new InfoGeo
                    {
                        Pais = tag.Codigo,
                        Departamento = geoNiveles.StrCodigoGeoNivel2.Replace(geoNiveles.StrCodigoGeoNivel1.Trim(), "").Trim(),
                        MunicipioCiudad = geoNiveles.StrCodigoGeoNivel3.Replace(geoNiveles.StrCodigoGeoNivel1.Trim(), "").Trim(),
                        Idioma = "es"
                    };
                }

                return null;
            }
        }

        /// <summary>
        /// Downloads one image of a shop product (ECommerceFuncs.DownloadImages) and returns its
        /// content as Base64. A failed request throws; the caller records it on the product.
        /// </summary>
        public static async Task<string> DownloadImageToBase64(Domilink.EcommerceProduct product, string url, string nombre)
        {
            // A new HttpClient per call is disposed once the body is read. The whole body is
            // buffered before encoding, and Base64 grows it by about a third, so 3000 bytes become
            // 4000 characters.
            using (var client = new System.Net.Http.HttpClient())
                return Convert.ToBase64String(await client.GetByteArrayAsync(url));
        }

        public static async Task AbrirDocumento(string idDoc, string guid, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Queues the document-engine task with the guid first and the document id second,
                // and spreads it to other sessions through DifundirAOtrasSessiones.Si.
                await TaskFuncs.PutTaskAsync("ADMINISTRATIVO_NewEngineDocument", new string[] { guid, idDoc }, dpCx, DifundirAOtrasSessiones.Si);
            }
        }

        public static async Task<List<Merlin_parametrosEmpresa_Flex>> GetParametrosEmpresa_FlexAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Reads the whole table with no filter.
                return await dpCx.Select<Merlin_parametrosEmpresa_Flex>().ToListAsync();
            }
        }

        /// <summary>
        /// Looks the property up on the runtime type of obj rather than on T, so properties of
        /// derived types are found. A null obj, a missing or non-public property and a write-only
        /// property all return null, as does a property whose value is null.
        /// </summary>
        public static object? GetValueByPropertyName<T>(T obj, string fieldName)
        {
            if (obj != null)
            {
                Type currentType = obj.GetType();
                System.Reflection.PropertyInfo? propertyInfo = currentType.GetProperty(fieldName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (null != propertyInfo && propertyInfo.CanRead)
                {
                    return propertyInfo.GetValue(obj, null);
                }
            }

            return null;
        }

        /// <summary>
        /// Backing field; writes go through Settings so the shared MySettings.Settings is assigned
        /// at the same time.
        /// </summary>
        static SettingsModel? _Settings;
        static SettingsModel? Settings
        {
            get
            {
                return _Settings;
            }
            set
            {
                EvvaRex.Modelos.Shared.MySettings.Settings = value;
                _Settings = value;
            }
        }

        /// <summary>
        /// Credentials used by the settings checks to load the stored settings, with InitialUser
        /// also serving as the fallback connection name.
        /// </summary>
        public static string? InitialUser { get; set; }
        public static string? InitialPassword { get; set; }
        public static bool UserLoged { get; set; }

        /// <summary>
        /// Answers whether the stored settings can be used: they must load, pass activation, and
        /// give a non-blank "StrNit" company parameter. Any exception, a licence failure included,
        /// yields false.
        /// </summary>
        public static bool SettingsCanBeUsed(string connectionName)
        {
            UserLoged = false;
            connectionName = connectionName ?? InitialUser;
            bool canBe = true;
            // LoadModel assigns Settings only when stored data exists, so when there is none a
            // Settings loaded earlier stays in place.
            LoadModel(new UserCredentials { Usuario = InitialUser, Password = InitialPassword, MachineName = Environment.MachineName });

            try
            {
                Cx.Settings = Settings;

                if (Settings == null)
                    canBe = false;
                else
                {
                    InitActivation();
                    string test = CacheInfo.Cache.GetParm<string>("StrNit", Cx.Default());
                    canBe = !test.IsNullOrEmptyOrWhiteSpace();
                    // Reached only after activation and the parameter read succeed, so UserLoged
                    // becomes true here even when the parameter is blank and the result is false.
                    UserLoged = true;
                }
            }
            catch (Exception x)
            {
                canBe = false;
            }

            return canBe;
        }

        /// <summary>
        /// Async form of the settings check that also registers the subscriber, loads the
        /// workstation configuration and, unless testMode, fetches the user info. A failure in any
        /// of these steps is added to vld, logged, and makes the result false.
        /// </summary>
        public static async Task<bool> SettingsCanBeUSedAsync(this IValidable vld, string connectionName, bool testMode = false)
        {
            UserLoged = false;
            connectionName = connectionName ?? InitialUser;
            bool canBe = true;
            LoadModel(new UserCredentials { Usuario = InitialUser, Password = InitialPassword, MachineName = Environment.MachineName });

            try
            {
                Cx.Settings = Settings;

                if (Settings == null)
                    canBe = false;
                else
                {
                    // The synchronous part sets the licence address and throws when it is missing,
                    // before the licence service is called.
                    InitActivationCore();
                    await InitActivationCoreAsync();

                    using (DapperContext dpCx = Cx.Default())
                    {
                        string test = await CacheInfo.Cache.GetParmAsync<string>("StrNit", Cx.Default());
                        // canBe is computed before the registration steps, but an exception in
                        // them still turns it to false in the catch.
                        canBe = !test.IsNullOrEmptyOrWhiteSpace();
                        await RegistrarSuscriptor(Cx.Default());
                        await LoadWorkStationConfig(Cx.Default());

                        if (!testMode)
                        {
                            MySettings.UserInfo = await ApiFuncs.WellCome(vld, dpCx.Credentials);
                        }

                        UserLoged = true;
                    }
                }
            }
            catch (Exception x)
            {
                vld.EstadoValidar.AddInconsistencia(x);
                Modelos.Shared.Code.Log.Add(x);
                canBe = false;
            }

            return canBe;
        }

        /// <summary>
        /// Points platform settings at a named test connection, makes its user and password the
        /// initial credentials, and runs the full settings check outside test mode. The check's
        /// result is discarded; the returned Settings is whatever that load produced.
        /// </summary>
        public static async Task<SettingsModel> GetTestSettings(this IValidable vld, string connectionName)
        {
            EvvaRex.BussinessObjects.PlatformObjects.Settings.DummiTest = connectionName;
            var connection = EvvaRex.BussinessObjects.PlatformObjects.Settings.GetConnection(connectionName);

            InitialUser = connection.Usuario;
            InitialPassword = connection.Password;

            await SettingsCanBeUSedAsync(vld, connection.Usuario, false);

            UserCredentials credentials = new UserCredentials { Usuario = connection.Usuario, Password = connection.Password, MachineName = System.Environment.MachineName, ServiceToken = Cx.Settings.CustomerToken, AppMode = Cx.Settings.EndpointInfo.AppModeId };
            string cred = credentials.Crypt();

            return Settings;
        }

        /// <summary>
        /// Loads settings for the given user from the platform store, but only when both the
        /// settings blob and the "MultiCliente" registry value are non-blank; SaveSettings writes
        /// that value, so only saved settings are accepted. The blob is zipped Base64 JSON.
        /// </summary>
        static void LoadModel(UserCredentials creds)
        {
            string encodedString = EvvaRex.BussinessObjects.PlatformObjects.Settings.GetUserSettings(creds.Usuario);
            string encodedString2 = EvvaRex.BussinessObjects.PlatformObjects.Settings.GetUserRegistry(creds.Usuario, "MultiCliente");

            if (!encodedString.IsNullOrEmptyOrWhiteSpace() && !encodedString2.IsNullOrEmptyOrWhiteSpace())
            {
                Settings = JsonConvert.DeserializeObject<SettingsModel>(encodedString.UnzipBase64String());
                // The licence address is always overwritten from HttpsServicesReference, so a
                // stored value never wins.
                Settings.LicencingServiceUrl = HttpsServicesReference.Licencing;
                creds.ServiceToken = Settings.CustomerToken;
                creds.AppMode = Settings.EndpointInfo.AppModeId;
                SetServicesFactoryValues();
                creds.Crypt();
            }
        }

        /// <summary>
        /// Loads the settings once per process; later calls return the same static instance.
        /// </summary>
        public static SettingsModel GetSettings(DapperContext context)
        {
            if (Settings == null)
                LoadModel(context);

            return Settings;
        }

        /// <summary>
        /// Unlike the credential overload, this one needs no "MultiCliente" value and falls back to
        /// default settings when nothing is stored, so Settings is never left null here.
        /// </summary>
        static void LoadModel(DapperContext context)
        {
            string serializedObject = EvvaRex.BussinessObjects.PlatformObjects.Settings.GetUserSettings(context.UserName);

            if (serializedObject.IsNullOrEmptyOrWhiteSpace())
                CreateSettings();
            else
                Settings = JsonConvert.DeserializeObject<SettingsModel>(serializedObject.UnzipBase64String());

            SetServicesFactoryValues();
            UserCredentials(context);
        }

        /// <summary>
        /// Default settings keep the device unauthorized, local mode off and the endpoint inactive,
        /// with an expiry equal to the creation time. EndpointInfo is set so later reads of
        /// AppModeId and MachineName have an object to use.
        /// </summary>
        static void CreateSettings()
        {
            Settings = new SettingsModel
            {
                LicencingServiceUrl = HttpsServicesReference.Licencing,
                CustomerId = "999999999",
                NombreDelCliente = string.Empty,
                CustomerToken = "TestToken",
                EndPointToken = string.Empty,
                LocalModeAllowed = false,
                ServiceLocalUrl = string.Empty,
                LocalHostUrl = string.Empty,
                CloudServicesUrl = string.Empty,
                DispositivoAutorizado = false,
                LocalMode = false,
                PrinterId = null,
                FechaExpira = DateTime.Now,
                EndpointInfo = new EvvaRex_SoaEndPoints
                {
                    IsActive = false,
                    MachineName = Environment.MachineName
                }
            };
        }

        /// <summary>
        /// Copies the connection-related settings into the static ServicesFactory. It must run
        /// again after any of these settings change, which is why activation and loading call it.
        /// </summary>
        static void SetServicesFactoryValues()
        {
            ServicesFactory.CloudServicesUrl = Settings.CloudServicesUrl;
            ServicesFactory.LocalServiceUrl = Settings.ServiceLocalUrl;
            ServicesFactory.LicencingServiceUrl = Settings.LicencingServiceUrl;
            ServicesFactory.LocalMode = Settings.LocalMode;
            ServicesFactory.LocalModeAllowed = Settings.LocalModeAllowed;
            ServicesFactory.DeviceGuid = Settings.EndPointToken;

            // A missing EndpointInfo gives the default EvvaRexTags value instead of a cast from
            // AppModeId.
            if (Settings.EndpointInfo != null)
                ServicesFactory.AppMode = (EvvaRexTags)Settings.EndpointInfo.AppModeId;
            else
                ServicesFactory.AppMode = default(EvvaRexTags);
        }

        /// <summary>
        /// Builds encrypted credentials from the context's user and password plus the current
        /// settings, then hands Settings to Cx so new contexts see it.
        /// </summary>
        static void UserCredentials(DapperContext context)
        {
            UserCredentials creds = new UserCredentials { Usuario = context.UserName, Password = context.Password, MachineName = Environment.MachineName, ServiceToken = Settings.CustomerToken, AppMode = Settings.EndpointInfo.AppModeId };
            creds.Crypt();
            Cx.Settings = Settings;
        }

        public static void SaveSettings(DapperContext context)
        {
            // The machine name is refreshed before saving, so the stored settings always name the
            // machine that wrote them.
            Settings.EndpointInfo.MachineName = Environment.MachineName;
            // Reference loops are ignored so a back-reference inside the settings graph does not
            // stop serialization.
            string json = JsonConvert.SerializeObject(Settings, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            EvvaRex.BussinessObjects.PlatformObjects.Settings.SetUserSettings(context.UserName, json.ZipToBase64String());
            // This registry value is what LoadModel(UserCredentials) requires, so settings become
            // loadable by credentials only after a save.
            EvvaRex.BussinessObjects.PlatformObjects.Settings.SetUserRegistry(context.UserName, "MultiCliente", "1");
            UserCredentials(context);
        }

        public static async Task<EstadoProceso> ChangeEndPointNameAsync()
        {
            EstadoProceso estado = new EstadoProceso();

            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
                try
                {
                    // The endpoint info is sent as zipped JSON with the first 16 characters of
                    // ASHWID and of the device token passed to ToZJson. A value shorter than 16
                    // characters throws here and ends up as an inconsistency in the catch.
                    var model = new ApiGenericModel(string.Empty).Add(ApiParm.HASH, Settings.EndpointInfo.EndPointToken).Add(ApiParm.Model, Settings.EndpointInfo.ToZJson(true, Settings.EndpointInfo.ASHWID.Substring(0, 16), Settings.EndPointToken.Substring(0, 16)));
                    string respuesta = await svc.ChangeEndPointNameAsync(model.ToZJson(false));
                    EvvaRexSoaResult? result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());

                    // The reply is unzipped Base64 JSON, and its validation state is merged only
                    // when Result is a string.
                    if (result.Result is string resultS)
                        estado.JoinSimple(result.EstadoValidar);
                }
                catch (Exception x)
                {
                    estado.AddInconsistencia(string.Empty, "FuncsActivation.ChangeEndPointNameAsync()", x, TipoInconsistencia.Error, GrupoInconsistencias.Datos_generales);
                }
            }

            return estado;
        }

        /// <summary>
        /// Activation steps run before the loaded settings are used: the device's subscription is
        /// confirmed with the licence service (HttpsServicesReference.Licencing, setting
        /// EVVAREX_LICENCING_URL). Each step throws when the service cannot confirm it, so the
        /// settings checks that call them answer false.
        /// </summary>
        static void InitActivation()
        {
            InitActivationCore();
            // GetAwaiter().GetResult blocks until the licence call finishes and rethrows its
            // exception as is rather than wrapped in an AggregateException.
            InitActivationCoreAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Points the service factory at the licence service; without its address there is no
        /// activation.
        /// </summary>
        static void InitActivationCore()
        {
            // The address is assigned before the check, so a blank
            // HttpsServicesReference.Licencing always throws.
            Settings.LicencingServiceUrl = HttpsServicesReference.Licencing;
            if (Settings.LicencingServiceUrl.IsNullOrEmptyOrWhiteSpace())
                throw new EvvaRexException("Licencia: no hay servicio de licencias configurado (EVVAREX_LICENCING_URL)");
            SetServicesFactoryValues();
        }

        /// <summary>
        /// Asks the licence service for this device's certificate and copies it into Settings.
        /// A rejected pack, an unauthorized device, an expired certificate or a failed call throws.
        /// </summary>
        static async Task InitActivationCoreAsync()
        {
            // The customer id, token and hardware id go as Base64 of UTF-8 JSON; ASHWID is null
            // when there is no EndpointInfo.
            LicencingDeviceInfo info = new LicencingDeviceInfo { Identificacion = Settings.CustomerId, TokenEmpresa = Settings.CustomerToken, Ashwid = Settings.EndpointInfo?.ASHWID };
            string licInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(info)));

            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
                string certificatePackZ = await svc.CheckSuscriptionStateAsync(Zipper.ToZJson(new LicencingModel { CustomerInfo = licInfo }));
                // The reply is Base64 of zipped JSON, and the certificate inside the pack is a
                // JSON string of its own, so it takes two deserializations.
                LicencingCertificatePack certificatePack = JsonConvert.DeserializeObject<LicencingCertificatePack>(Zipper.Unzip(Convert.FromBase64String(certificatePackZ)));
                LicencingDeviceCertificate cert = JsonConvert.DeserializeObject<LicencingDeviceCertificate>(certificatePack.LicencingCertificate);

                if (certificatePack.EstadoValidar.TieneInconsistencias)
                    throw new EvvaRexException("Licencia: " + certificatePack.EstadoValidar);
                // Expiry is compared with local time, so a certificate that expires at any moment
                // before now is rejected.
                if (cert == null || !cert.ClienteAutorizado || cert.FechaExpira < DateTime.Now)
                    throw new EvvaRexException("Licencia: el dispositivo no está autorizado o la suscripción expiró");

                // Settings change only after both checks pass, and SetServicesFactoryValues then
                // passes the new device token on as ServicesFactory.DeviceGuid.
                Settings.NombreDelCliente = cert.NombreDelCliente;
                Settings.EndPointToken = cert.DeviceToken;
                Settings.DispositivoAutorizado = cert.ClienteAutorizado;
                Settings.FechaExpira = cert.FechaExpira;
                SetServicesFactoryValues();
            }
        }

        /// <summary>
        /// Takes the billing cycle for this session with SQL Server's exclusive application lock
        /// (held until the session ends), so only one station sends a cycle's documents. False when
        /// another session holds it; no wait.
        /// </summary>
        public static async Task<bool> GetLock(Merlin_Ciclos ciclo, DapperContext context)
        {
            // The resource name is the type name plus the cycle key, so cycle 42 locks
            // "Merlin_Ciclos:42". The lock belongs to the context's database session.
            int resultado = await context.QueryFirstOrDefaultAsync<int>(
                "declare @r int; exec @r = sp_getapplock @Resource = @recurso, @LockMode = 'Exclusive', @LockOwner = 'Session', @LockTimeout = 0; select @r;",
                new { recurso = $"{nameof(Merlin_Ciclos)}:{ciclo.NumClaveCiclo}" });
            // sp_getapplock returns 0 or 1 when granted and a negative code on timeout, cancel,
            // deadlock or error, so any negative code means the lock was not taken.
            return resultado >= 0;
        }
    }
}
