using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Extensions;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Activation steps run before the loaded settings are used: the device's subscription is
    /// confirmed with the licence service (HttpsServicesReference.Licencing, setting
    /// EVVAREX_LICENCING_URL). Each step throws when the service cannot confirm it, so the
    /// settings checks that call them answer false.
    /// </summary>
    public static partial class Funcs
    {
        static void InitActivation()
        {
            InitActivationCore();
            InitActivationCoreAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Points the service factory at the licence service; without its address there is no
        /// activation.
        /// </summary>
        static void InitActivationCore()
        {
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
            LicencingDeviceInfo info = new LicencingDeviceInfo { Identificacion = Settings.CustomerId, TokenEmpresa = Settings.CustomerToken, Ashwid = Settings.EndpointInfo?.ASHWID };
            string licInfo = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(info)));

            using (EvvaRexWebApiCustomerCare svc = ServicesFactory.GetCustomerService())
            {
                string certificatePackZ = await svc.CheckSuscriptionStateAsync(Zipper.ToZJson(new LicencingModel { CustomerInfo = licInfo }));
                LicencingCertificatePack certificatePack = JsonConvert.DeserializeObject<LicencingCertificatePack>(Zipper.Unzip(Convert.FromBase64String(certificatePackZ)));
                LicencingDeviceCertificate cert = JsonConvert.DeserializeObject<LicencingDeviceCertificate>(certificatePack.LicencingCertificate);

                if (certificatePack.EstadoValidar.TieneInconsistencias)
                    throw new EvvaRexException("Licencia: " + certificatePack.EstadoValidar);
                if (cert == null || !cert.ClienteAutorizado || cert.FechaExpira < DateTime.Now)
                    throw new EvvaRexException("Licencia: el dispositivo no está autorizado o la suscripción expiró");

                Settings.NombreDelCliente = cert.NombreDelCliente;
                Settings.EndPointToken = cert.DeviceToken;
                Settings.DispositivoAutorizado = cert.ClienteAutorizado;
                Settings.FechaExpira = cert.FechaExpira;
                SetServicesFactoryValues();
            }
        }
    }
}
