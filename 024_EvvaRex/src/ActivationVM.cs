/*
 * Keeps this device's licensing settings: it loads them through RegistryHelper under
 * Credentials.usuario as Base64 compressed JSON, or builds defaults, then pushes URLs and modes
 * into the static ServicesFactory and registers user credentials. VerificarSuscripcion asks the
 * customer-care service for a certificate pack when the stored expiry has passed or a direct check
 * is requested, copies the certificate into Settings and saves it back. Two commands, both bound
 * to Escape, force a verification or release the license, and a released license closes the
 * application. Endpoint name or machine name changes are sent to the server AES-encrypted.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvvaRex.Common.API;
using EvvaRex.Common.API.CustomerCare;
using EvvaRex.Common.Proccess;
using EvvaRex.Infraestructure;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Windows.Security.Cryptography;
using Windows.Storage.Streams;
using Windows.System.Profile;
using ServicesFactory = EvvaRex.Modelos.Shared.Api.ServicesFactory;

namespace EvvaRex;

public class ActivationVM : BaseModel
{
    #region Propiedades

    private SettingsModel _Settings;
    public SettingsModel Settings { get => _Settings; set => SetProperty(ref _Settings, value); }

    /// <summary>
    /// Backing field for VerificandoSuscripcion, which keeps VerificarSuscripcion from running
    /// twice at once.
    /// </summary>
    private bool _VerificandoSuscripcion;
    #endregion Propiedades

    #region Constructor
    /// <summary>
    /// LoadModel must run first because it assigns Settings, and the handlers below read Settings
    /// and EndpointInfo.
    /// </summary>
    public ActivationVM()
    {
        LoadModel();
        DelegateCommands();
        Settings.PropertyChanged += Settings_PropertyChanged;
        Settings.EndpointInfo.PropertyChanged += EndpointInfo_PropertyChanged;
        // This runs after the EndpointInfo handler is attached, so filling a missing machine name
        // can raise EndpointInfo_PropertyChanged.
        Settings.EndpointInfo.MachineName = Settings.EndpointInfo.MachineName ?? Environment.MachineName;
    }

    private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        RefreshCommands();
    }

    /// <summary>
    /// The handler is async void, so every exception is caught inside and recorded in
    /// EstadoValidar. It acts only on EndPointName or MachineName changes, and only when EndPointId
    /// is nonzero.
    /// </summary>
    private async void EndpointInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var isRdSession = SystemParameters.IsRemoteSession;
        if (new[] { "EndPointName", "MachineName" }.Contains(e.PropertyName) &&
            Settings.EndpointInfo.EndPointId != 0)
        {
            var localResultObject = false;
            var svc = ServicesFactory.GetCustCareService();
            try
            {
                var json = JsonConvert.SerializeObject(Settings.EndpointInfo);
                // The first 16 characters of the ASHWID and of the settings' endpoint token are
                // the two key arguments. Both strings must be at least 16 characters long, or
                // Substring throws into the catch.
                string crypted = AesCryptHelper.Crypt(json, Settings.EndpointInfo.ASHWID.Substring(0, 16), Settings.EndPointToken.Substring(0, 16));
                var respuesta = await svc.ChangeEndPointNameAsync(Settings.EndpointInfo.EndPointToken, crypted);
                // The reply is a Base64 compressed JSON EvvaRexSoaResult. Its Result is read as a
                // boolean only when it arrives as a string.
                var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                object resultObject = result.Result;
                if (resultObject is string resultS)
                    localResultObject = JsonConvert.DeserializeObject<Boolean>(resultS);
            }
            catch (Exception ex)
            { EstadoValidar.AddInconsistencia("", "ObjectName.ObjectProcces()", ex); }
        }
    }
    #endregion Constructor

    ///<summary>Especifica en el método VerificarSuscripcion, si va a forzar la verificación contra el servidor </summary>
    public bool ValidacionDirecta { get; set; }
    public bool VerificandoSuscripcion { get => _VerificandoSuscripcion; set => SetProperty(ref _VerificandoSuscripcion, value); }

    #region Commands
    private void DelegateCommands()
    {
        // Both commands are registered with Key.Escape.
        VerificarCommand = new DelegateCommand(ExecuteVerificar, CanExecuteVerificar, Key.Escape);
        EliminarSuscripcionCommand = new DelegateCommand(ExecuteEliminarSuscripcion, CanExecuteEliminarSuscripcion, Key.Escape);
    }

    /// <summary>
    /// Runs on every Settings property change so bound controls re-query CanExecute.
    /// </summary>
    private void RefreshCommands()
    {
        VerificarCommand?.RaiseCanExecuteChanged();
        EliminarSuscripcionCommand?.RaiseCanExecuteChanged();
    }

    public DelegateCommand VerificarCommand { get; set; }

    public bool CanExecuteVerificar(object p)
    {
        return true;
    }

    /// <summary>
    /// Sets ValidacionDirecta for the duration of the call so VerificarSuscripcion skips its
    /// expiry-date check and always contacts the server.
    /// </summary>
    public async void ExecuteVerificar(object p)
    {
        ValidacionDirecta = true;
        await VerificarSuscripcion();
        ValidacionDirecta = false;
    }

    public DelegateCommand EliminarSuscripcionCommand { get; set; }

    public bool CanExecuteEliminarSuscripcion(object p)
    {
        return true;
    }

    public async void ExecuteEliminarSuscripcion(object p)
    {
        await EliminarLicencia();
    }

    /// <summary>
    /// Asks the server to release this device's license. Only a string result that parses to true
    /// marks the device unauthorized, sets the expiry to now, saves and shuts the application down.
    /// A false or non-string result changes nothing, and exceptions are recorded in EstadoValidar.
    /// </summary>
    private async Task EliminarLicencia()
    {
        var localResultObject = false;
        var svc = ServicesFactory.GetCustCareService();
        try
        {
            var json = JsonConvert.SerializeObject(Settings.EndpointInfo);
            string crypted = AesCryptHelper.Crypt(json, Settings.EndpointInfo.ASHWID.Substring(0, 16), Settings.EndPointToken.Substring(0, 16));
            string parameters = string.Empty;
            var respuesta = await svc.ReleaseLicenceAsync(Settings.EndPointToken, crypted);
            var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
            object resultObject = result.Result;
            if (resultObject is string resultS)
            {
                localResultObject = JsonConvert.DeserializeObject<Boolean>(resultS);
                if (localResultObject)
                {
                    Settings.DispositivoAutorizado = false;
                    Settings.FechaExpira = DateTime.Now;
                    SaveSettings();
                    Application.Current.Shutdown();
                }
            }
        }
        catch (Exception ex)
        { EstadoValidar.AddInconsistencia("", "ActivationVM.ExecuteReleaseLicence()", ex); }
    }


    #endregion Commands

    private void LoadModel()
    {
        var appSettings = RegistryHelper.GetUserSettings(Credentials.usuario);
        // An empty or whitespace registry value gives default settings. Otherwise the value is
        // unzipped from Base64 and deserialized.
        Settings = appSettings.IsNullOrEmptyOrWhiteSpace() ? CreateSettings() : JsonConvert.DeserializeObject<SettingsModel>(Zipper.UnzipBase64String(appSettings));

        // Both calls read Settings, so they must follow its assignment. This is the only place
        // ServicesFactory receives the settings' URLs and modes.
        SetServicesFactoryValues();
        UserCredentials();
    }

    /// <summary>
    /// Does nothing but save when a check is already running or no licensing URL is set. The server
    /// is contacted only when FechaExpira is in the past or ValidacionDirecta is true. For example,
    /// an expiry of yesterday triggers the call, while next week with no direct request only merges
    /// Settings.EstadoValidar and saves.
    /// </summary>
    public async Task VerificarSuscripcion()
    {
        EstadoValidar.Clean();
        if (VerificandoSuscripcion == false && ServicesFactory.LicencingServiceUrl != null)
        {
            VerificandoSuscripcion = true;
            Settings.EstadoValidar.Clean();
            if (Settings.FechaExpira < DateTime.Now || ValidacionDirecta == true)
            {
                var svc = ServicesFactory.GetCustCareService();
                try
                {
                    string licInfo = GetLicInfo();

                    // GetLicInfo gives Base64 JSON. The reply is a Base64 compressed JSON pack
                    // whose LicencingCertificate field is itself a JSON string.
                    var certificatePackZ = await svc.CheckSuscriptionStateAsync(new LicencingModel { CustomerInfo = licInfo });
                    var certificatePackS = Zipper.Unzip(System.Convert.FromBase64String(certificatePackZ));
                    var certificatePack = JsonConvert.DeserializeObject<LicencingCertificatePack>(certificatePackS);
                    // The certificate is parsed before the error check because both branches read
                    // NombreDelCliente from it.
                    var cert = JsonConvert.DeserializeObject<LicencingDeviceCertificate>(certificatePack.LicencingCertificate);
                    if (certificatePack.EstadoValidar.TieneInconsistencias == false)
                    {
                        Settings.ServiceLocalUrl = cert.LocalServicesUrl;
                        Settings.NombreDelCliente = cert.NombreDelCliente;
                        Settings.EndPointToken = cert.DeviceToken;
                        Settings.DispositivoAutorizado = cert.ClienteAutorizado;
                        Settings.CloudServicesUrl = cert.CloudServicesUrl;
                        Settings.LocalModeAllowed = cert.LocalModeAllowed;
                        Settings.FechaExpira = cert.FechaExpira;
                        // Replaces the EndpointInfo instance; the constructor's PropertyChanged
                        // subscription stays on the previous object.
                        Settings.EndpointInfo = cert.EndPointInfo;
                        // LocalMode chooses between the certificate's local and remote server and
                        // database names.
                        if (Settings.LocalMode)
                        {
                            Settings.LocalServer = cert.LocalServer;
                            Settings.DatabaseName = cert.DatabaseName;
                            Settings.DatabaseNameFiles = cert.DatabaseNameFiles;
                        }
                        else
                        {
                            Settings.LocalServer = cert.RemoteServer;
                            Settings.DatabaseName = cert.RemoteDatabaseName;
                            Settings.DatabaseNameFiles = cert.RemoteDatabaseNameFiles;
                        }
                        // When the certificate forbids local mode, LocalMode is cleared after the
                        // server fields above were chosen.
                        if (cert.LocalModeAllowed == false) Settings.LocalMode = false;
                    }
                    else
                    {
                        // Pack errors go into both the settings' and this model's EstadoValidar
                        // before the certificate is reset and saved.
                        Settings.EstadoValidar.Clean();
                        Settings.EstadoValidar.Join(certificatePack);
                        EstadoValidar.Join(certificatePack);
                        Settings.NombreDelCliente = cert.NombreDelCliente;
                        ResetCertificate();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as network or parsing, also resets the certificate, so the
                    // device ends unauthorized.
                    ResetCertificate();
                    EstadoValidar.AddInconsistencia("", "ActivationVM.VerificarSuscripcion()", ex);
                }
            }
            EstadoValidar.JoinSimple(Settings.EstadoValidar);
            VerificandoSuscripcion = false;
        }
        // Runs even when the guard skipped verification, so the registry always gets the current
        // Settings.
        SaveSettings();
    }

    private SettingsModel CreateSettings()
    {
        // FechaExpira is set to the current time, so it is already in the past on the first
        // VerificarSuscripcion and a server check follows.
        SettingsModel setting = new SettingsModel
        {
            LicencingServiceUrl = HttpsServicesReference.Licencing,
            CustomerId = "999999999",
            NombreDelCliente = string.Empty,
            CustomerToken = "TestToken",
            EndPointToken = string.Empty,
            LocalModeAllowed = false,
            ServiceLocalUrl = string.Empty,
            CloudServicesUrl = string.Empty,
            DispositivoAutorizado = false,
            LocalMode = false,
            PrinterId = null,
            FechaExpira = DateTime.Now,
            EndpointInfo = new() { IsActive = false, MachineName = Environment.MachineName },
        };
        return setting;
    }

    private void SetServicesFactoryValues()
    {
        ServicesFactory.CloudServicesUrl = Settings.CloudServicesUrl;
        ServicesFactory.LocalServiceUrl = Settings.ServiceLocalUrl;
        ServicesFactory.LicencingServiceUrl = Settings.LicencingServiceUrl;
        ServicesFactory.LocalMode = Settings.LocalMode;
        ServicesFactory.LocalModeAllowed = Settings.LocalModeAllowed;
        ServicesFactory.DeviceGuid = Settings.EndPointToken;
        // With no EndpointInfo, AppMode falls back to EvvaRexTags.Local.
        if (Settings.EndpointInfo != null) ServicesFactory.AppMode = (EvvaRexTags)Settings.EndpointInfo.AppModeId;
        else ServicesFactory.AppMode = EvvaRexTags.Local;
    }

    private void SaveSettings()
    {
        // MachineName is refreshed before each save, so stored settings always carry the current
        // computer name.
        Settings.EndpointInfo.MachineName = Environment.MachineName;
        // Reference loops are skipped instead of throwing. The JSON is compressed to Base64 and
        // written under the current user, then credentials are rebuilt from the saved state.
        string json = JsonConvert.SerializeObject(Settings, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        RegistryHelper.SetUserSettings(Credentials.usuario, Zipper.ZipToBase64String(json));
        UserCredentials();
    }

    /// <summary>
    /// Reads Settings.EndpointInfo.AppModeId, so EndpointInfo must be non-null whenever this runs.
    /// The credentials are encrypted before being handed to Cx together with Settings.
    /// </summary>
    private void UserCredentials()
    {
        UserCredentials userCredentials = new UserCredentials
        {
            Usuario = Credentials.usuario,
            Password = Credentials.password,
            MachineName = Environment.MachineName,

            ServiceToken = Settings.CustomerToken,
            AppMode = Settings.EndpointInfo.AppModeId,
            CustomerId = Settings.CustomerId
        };
        userCredentials.Crypt();
        Cx.Settings = Settings;
        Cx.SetDefaultUserCredentials(userCredentials);
    }

    #region Extensiones

    /// <summary>
    /// Sends the customer id, customer token and hardware id as JSON, then encodes its UTF-8 bytes
    /// as Base64 without compression or encryption.
    /// </summary>
    public string GetLicInfo()
    {
        LicencingDeviceInfo ldi = new LicencingDeviceInfo
        {
            Identificacion = Settings.CustomerId,
            TokenEmpresa = Settings.CustomerToken,
            Ashwid = GetAshwid(),
        };
        var jsonLdi = JsonConvert.SerializeObject(ldi, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonLdi));
    }

    static bool IsWindows10()
    {
        // Reads the ProductName value under the HKLM Windows NT CurrentVersion key; only a
        // "Windows 10" prefix counts.
        var reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
        var productName = (string)reg.GetValue("ProductName");
        bool result = productName.StartsWith("Windows 10");
        return result;
    }

    public string GetAshwid(bool forceMo = false)
    {
        // forceMo or a non-Windows 10 system uses FingerPrint.Value(); Windows 10 uses the
        // publisher-scoped system id.
        return forceMo ? FingerPrint.Value() : IsWindows10() ? GetAshwidW10() : FingerPrint.Value();
    }

    private string GetAshwidW10()
    {
        string result;
        // GetSystemIdForPublisher returns an id buffer that GetBytes turns into Base64 text.
        var info = SystemIdentification.GetSystemIdForPublisher();
        result = GetBytes(info.Id);
        return result;
    }

    /// <summary>
    /// Clears the local URL, device token and authorization, then saves. FechaExpira stays as it
    /// was.
    /// </summary>
    private void ResetCertificate()
    {
        Settings.ServiceLocalUrl = string.Empty;
        Settings.EndPointToken = string.Empty;
        Settings.DispositivoAutorizado = false;
        SaveSettings();
    }

    public string GetBytes(IBuffer buffer)
    {
        // Copies the WinRT buffer into a managed array before Base64 encoding.
        CryptographicBuffer.CopyToByteArray(buffer, out byte[] bytes);
        return Convert.ToBase64String(bytes);
    }

    #endregion Extensiones
}
