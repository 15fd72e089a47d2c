/*
 * Issues licences to client devices and servers. CheckSuscriptionSatate takes a Base64 JSON device
 * description and validates the customer by identification and token. It then finds the device
 * endpoint, or registers it if the customer's licence count allows, and builds a plain JSON device
 * certificate. GetCertificate validates a server token and builds a certificate holding an expiry
 * and a connection string, AES-encrypted with the customer's crypt token and the owner key. Both
 * entry points finish in BuildCertificatePack, and any failure travels back as inconsistencies in
 * the pack's EstadoValidar rather than as a missing certificate.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Soa.Models.Server;
using System;
using System.Data.Entity;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Recursos.Lenguaje;
using System.Text;
using EvvaRex.Tools;
using EvvaRex_SoaCustomer = EvvaRex.Soa.Models.Server.EvvaRex_SoaCustomer;
using EvvaRex_SoaEndPoints = EvvaRex.Soa.Models.Server.EvvaRex_SoaEndPoints;
using ConfiguracionApp = EvvaRex.Modelos.Shared.Base.PConfiguracionApp;

namespace EvvaRex.Soa.Licencing
{
    public class LicencingManager : ILicencingManager
    {
        public async Task<string> CheckSuscriptionSatate(string customerInfo)
        {
            new EstadoProceso();
            // The argument must be Base64 of UTF-8 JSON; malformed Base64 or JSON throws here,
            // outside any try, so the exception reaches the caller instead of going into the pack.
            var customerInfoDecoded = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(customerInfo));
            var info = JsonConvert.DeserializeObject<global::EvvaRex.Modelos.Shared.LicencingDeviceInfo>(customerInfoDecoded);

            // GetCustomer records inactivity, a token mismatch, an unknown identification or a
            // database failure as inconsistencies, so the check below covers all of them.
            EvvaRex_SoaCustomer customer = await GetCustomer(info.Identificacion, info.TokenEmpresa);

            var certificatePack = new LicencingCertificatePack();

            if (!customer.EstadoValidar.TieneInconsistencias)
            {
                // The pack carries the zipped, Base64 form of the owner key, not the raw setting.
                certificatePack.OwnerKey = await GetOwnerKey();
                // This call can insert a new endpoint row when the device is unknown and a licence
                // is free.
                EvvaRex_SoaEndPoints device = await GetEndPoint(customer.CustomerId, info.Ashwid);
                if (!device.EstadoValidar.TieneInconsistencias)
                {
                    // The setting is converted with Convert.ToInt32, so a value of 30 makes the
                    // certificate expire 30 minutes after the server's local DateTime.Now.
                    int minutes = Convert.ToInt32(await SettingsHandler.GetSettingValue(SettingsConstants.MinutosRenovarLicenciaApp));

                    LicencingDeviceCertificate cert = new LicencingDeviceCertificate()
                    {
                        FechaExpira = DateTime.Now.AddMinutes(minutes),
                        CloudServicesUrl = (string)await SettingsHandler.GetSettingValue(SettingsConstants.CloudServicesUrl),
                        LocalServicesUrl = customer.LocalServicesUrl,
                        OwnerKey = await GetOwnerKey(),
                        CryptToken = customer.CryptToken,
                        MustCrypt = customer.MustCrypt,
                        DeviceToken = device.EndPointToken,
                        NombreDelCliente = customer.Name,
                        ClienteAutorizado = customer.IsActive,
                        EstadoValidar = new EstadoProceso(),
                        LocalModeAllowed = customer.LocalModeAllowed
                    };
                    // The device certificate stays plain JSON; it is zipped and Base64-encoded
                    // only as part of the whole pack.
                    certificatePack.LicencingCertificate = BuildDeviceCertificateString(cert);
                }
                else
                {
                    // On a device failure the certificate still carries the client name, and the
                    // device's inconsistencies are copied into the pack.
                    certificatePack.LicencingCertificate = BuildDeviceCertificateString(new LicencingDeviceCertificate() { NombreDelCliente = customer.Name });
                    certificatePack.EstadoValidar.JoinSimple(device.EstadoValidar);
                }
            }
            else
            {
                // A rejected customer gets the same name-only certificate, with the customer's
                // inconsistencies copied into the pack.
                certificatePack.LicencingCertificate = BuildDeviceCertificateString(new LicencingDeviceCertificate() { NombreDelCliente = customer.Name });
                certificatePack.EstadoValidar.JoinSimple(customer.EstadoValidar);
            }

            return BuildCertificatePack(certificatePack);
        }

        /// <summary>
        /// Returns the endpoint for this customer and ASHWID. An existing but inactive endpoint is
        /// flagged as inactive. An unknown device is registered only while the number of active
        /// endpoints is below CantidadClientes; inactive endpoints do not count. For example, with
        /// CantidadClientes 5 and 4 active endpoints the device is added, but with 5 active it gets
        /// SOA_SinLicencias.
        /// </summary>
        private async Task<EvvaRex_SoaEndPoints> GetEndPoint(decimal customerId, string deviceId)
        {
            using (var db = new EvvaRex_SOA_CustomersEntities())
            {
                EvvaRex_SoaEndPoints endpoint = await db.EvvaRex_SoaEndPoints.FirstOrDefaultAsync(x => x.CustomerId == customerId && x.ASHWID == deviceId);
                if (endpoint != null)
                {
                    endpoint.EstadoValidar = new EstadoProceso();
                    if (!endpoint.IsActive)
                        endpoint.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_DispositivoInactivo);
                }
                else
                {
                    // The customer row is read without a null check; this method is reached only
                    // after GetCustomer found the customer.
                    EvvaRex_SoaCustomer customer = await db.EvvaRex_SoaCustomer.FirstOrDefaultAsync(x => x.CustomerId == customerId);
                    int licencias = customer.CantidadClientes;
                    int qty = await db.EvvaRex_SoaEndPoints.CountAsync(x => x.CustomerId == customerId && x.IsActive == true);
                    if (qty < licencias)
                    {
                        try
                        {
                            // The new row is inserted through a second context, marked Added, with
                            // a fresh GUID as its device token.
                            using (var db2 = new EvvaRex_SOA_CustomersEntities())
                            {
                                endpoint = new EvvaRex_SoaEndPoints()
                                {
                                    CustomerId = customerId,
                                    EndPointName = $"{customer.Name}",
                                    EndPointToken = Guid.NewGuid().ToString(),
                                    IsActive = true,
                                    ASHWID = deviceId
                                };
                                db2.Entry(endpoint).State = EntityState.Added;
                                await db2.SaveChangesAsync();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed insert yields an empty endpoint carrying the exception, so
                            // the caller takes its failure branch.
                            endpoint = new EvvaRex_SoaEndPoints();
                            endpoint.EstadoValidar = new EstadoProceso();
                            endpoint.EstadoValidar.AddInconsistencia("", "", ex);
                        }
                    }
                    else
                    {
                        endpoint = new EvvaRex_SoaEndPoints();
                        endpoint.EstadoValidar = new EstadoProceso();
                        endpoint.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_SinLicencias);
                    }
                }
                return endpoint;
            }
        }

        /// <summary>
        /// Validates a server by Identification and Token decoded from Base64 JSON. The customer
        /// must be active and its ServerToken must match; both failures share one combined message.
        /// An unknown identification yields SOA_SuscripcionNoExiste.
        /// </summary>
        public async Task<string> GetCertificate(string custIdInfo, bool localMode)
        {

            LicencingCertificatePack pack = new LicencingCertificatePack();
            using (var db = new EvvaRex_SOA_CustomersEntities())
            {
                string customerDataDecoded = Encoding.UTF8.GetString(Convert.FromBase64String(custIdInfo));
                var custData = JsonConvert.DeserializeObject<LicencingCustomerInfo>(customerDataDecoded);
                EvvaRex_SoaCustomer customer = await db.EvvaRex_SoaCustomer.Where(x => x.Identification == custData.Identificacion).FirstOrDefaultAsync();
                if (customer != null)
                {
                    if (customer.IsActive && custData.Token == customer.ServerToken)
                    {
                        pack.OwnerKey = await GetOwnerKey();
                        // The certificate JSON is encrypted with the customer's CryptToken and the
                        // raw OwnerKey setting, while pack.OwnerKey holds the zipped Base64 form.
                        pack.LicencingCertificate = AesCryptHelper.Crypt(await BuildCertificate(customer, localMode), customer.CryptToken, (string)await SettingsHandler.GetSettingValue(SettingsConstants.OwnerKey));
                    }
                    else
                    {
                        pack.EstadoValidar.AddInconsistencia(Labels.SOA_Service, $"{Errores.SOA_SuscripcionInactiva} o {Errores.SOA_TokenEmpresaNoValido} ");
                    }
                }
                else
                {
                    pack.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_SuscripcionNoExiste);
                }
                return BuildCertificatePack(pack);
            }
        }

        /// <summary>
        /// Serializes the pack to JSON, ignoring reference loops, then zips it and encodes it as
        /// Base64. If serializing or zipping throws, the exception is added to the pack and one
        /// retry is made; a second failure propagates.
        /// </summary>
        private string BuildCertificatePack(LicencingCertificatePack pack)
        {
            byte[] encodedPack = null;
            try
            {
                encodedPack = Zipper.Zip(JsonConvert.SerializeObject(pack, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));
            }
            catch (Exception Exception)
            {
                pack.EstadoValidar.AddInconsistencia("", "", Exception);
                encodedPack = Zipper.Zip(JsonConvert.SerializeObject(pack, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));
            }
            return Convert.ToBase64String(encodedPack);
        }

        /// <summary>
        /// Looks up the customer by Identification. The inactive and wrong-token checks are
        /// independent, so both inconsistencies can appear together. An unknown identification
        /// returns a fresh customer flagged SOA_SuscripcionNoExiste, which the caller still reads
        /// for its name.
        /// </summary>
        private async Task<EvvaRex_SoaCustomer> GetCustomer(string identification, string token)
        {
            EvvaRex_SoaCustomer customer = new EvvaRex_SoaCustomer();
            using (var db = new EvvaRex_SOA_CustomersEntities())
            {
                try
                {
                    customer = await db.EvvaRex_SoaCustomer.Where(x => x.Identification == identification).FirstOrDefaultAsync();

                    if (customer != null)
                    {
                        if (!customer.IsActive)
                        {
                            customer.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_SuscripcionInactiva);
                        }

                        if (token != customer.ServerToken)
                        {
                            customer.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_TokenEmpresaNoValido);
                        }
                    }
                    else
                    {
                        customer = new EvvaRex_SoaCustomer();
                        customer.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_SuscripcionNoExiste);
                    }
                    return customer;
                }
                catch (Exception e)
                {
                    // The validation state is replaced, so only the failure to obtain the licence
                    // is reported.
                    customer.EstadoValidar = new EstadoProceso();
                    customer.EstadoValidar.AddInconsistencia(Labels.SOA_Service, Errores.SOA_NoSePudoOBtenerLicencia, e);
                }

                return customer;
            }
        }

        private string BuildDeviceCertificateString(LicencingDeviceCertificate certificate)
        {
            return JsonConvert.SerializeObject(certificate, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }

        /// <summary>
        /// Builds the server certificate JSON. The minutes setting is unboxed with a (decimal)
        /// cast, so a stored value of any other type throws InvalidCastException here, unlike the
        /// Convert.ToInt32 used for the app setting.
        /// </summary>
        private async Task<string> BuildCertificate(EvvaRex_SoaCustomer customer, bool localMode)
        {
            var minutes = (double)(decimal)await SettingsHandler.GetSettingValue(SettingsConstants.MinutosRenovarLicenciaServicioLocal);
            var deviceCertificate = new LicencingCertificate()
            {
                FechaExpira = DateTime.Now.AddMinutes(minutes),
                ConnectionString = ConnectionString(customer, localMode)
            };

            return JsonConvert.SerializeObject(deviceCertificate, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }

        /// <summary>
        /// Fills the ServerName and DbName placeholders of the customer's connection string
        /// template. Local server and catalog are used only when the customer allows local mode and
        /// the caller asked for it; otherwise the cloud Server and Catalog are used.
        /// </summary>
        private string ConnectionString(EvvaRex_SoaCustomer customer, bool localMode)
        {
            var connectionString = customer.ServerConnectionString;
            if (customer.LocalModeAllowed & localMode)
            {
                connectionString = connectionString.Replace(ConfiguracionApp.ServerName, customer.LocalServer);
                connectionString = connectionString.Replace(ConfiguracionApp.DbName, customer.LocalCatalog);
            }
            else
            {
                connectionString = connectionString.Replace(ConfiguracionApp.ServerName, customer.Server);
                connectionString = connectionString.Replace(ConfiguracionApp.DbName, customer.Catalog);
            }
            return connectionString;
        }

        /// <summary>
        /// Reads the OwnerKey setting as a string, zips it and returns it Base64-encoded.
        /// </summary>
        private async Task<string> GetOwnerKey()
        {
            return Convert.ToBase64String(Zipper.Zip((string)await SettingsHandler.GetSettingValue(SettingsConstants.OwnerKey)));
        }
    }
}
