/*
 * Tests LicencingManager when its customer database cannot be reached. The subscription check
 * still answers with a package that denies the device, while GetCertificate throws.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Soa.Licencing;
using Newtonsoft.Json;
using Xunit;

namespace EvvaRex.Tests.Services
{
    public class LicencingServiceTests
    {
        [Fact]
        public async Task Licence_service_grants_nothing_without_its_customers_database()
        {
            // No EvvaRex_SOA_CustomersEntities connection string here: the service's customer lookup fails.
            var device = new LicencingDeviceInfo { Identificacion = "900123456", TokenEmpresa = "token", Ashwid = "device-1" };
            // The request travels as Base64 of the device info's JSON.
            var request = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(device)));

            var answer = await new LicencingManager().CheckSuscriptionSatate(request);

            // The answer is Base64 of zipped JSON; Zipper.Unzip returns the
            // LicencingCertificatePack text.
            var pack = JsonConvert.DeserializeObject<LicencingCertificatePack>(Zipper.Unzip(Convert.FromBase64String(answer)));
            Assert.Null(pack.OwnerKey);
            Assert.True(pack.EstadoValidar.TieneInconsistencias);
            // The certificate inside the package is itself a JSON string and must be parsed
            // separately.
            var certificate = JsonConvert.DeserializeObject<LicencingDeviceCertificate>(pack.LicencingCertificate);
            Assert.False(certificate.ClienteAutorizado);
            Assert.Null(certificate.DeviceToken);

            // The server certificate has no fallback: the call fails and nothing is returned.
            var customer = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new LicencingCustomerInfo { Identificacion = "900123456" })));
            await Assert.ThrowsAnyAsync<Exception>(() => new LicencingManager().GetCertificate(customer, false));
        }
    }
}
