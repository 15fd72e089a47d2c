using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Seguridad;
using static EvvaRex.BussinessObjects.Seguridad.SeguFuncs;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>Tag of the company environment group that marks the DIAN production environment.</summary>
        private const int TagAmbienteProduccion = 11585;

        /// <summary>
        /// The company's DIAN environment: production when its environment tag is the production one,
        /// tests otherwise.
        /// </summary>
        public static async Task<Ambiente> GetAmbienteFacturacion(DapperContext context)
        {
            InfoEmpresa infoE = await Cache.GetAsync<InfoEmpresa>("", context);
            var parametros = new Merlin_ParametrosEmpresa { IntIdEmpresa = infoE.IntIdEmpresa };
            var tag = await parametros.GetTagByGroup(EvvaRexTagsGroups.EMPRESA_AMBIENTE, context);
            return tag?.IdTag == TagAmbienteProduccion ? Ambiente.Produccion : Ambiente.Pruebas;
        }

        /// <summary>
        /// A client of the DIAN web service for the environment (the company's when none is given): the
        /// address is the FACE_UrlServiceEndPoint parameter in production (Produccion, DianProd) and FACE_UrlServiceHabEndPoint
        /// otherwise, and messages are signed with the company's certificate. Returns null, with the
        /// reasons in estado, when the address or the certificate is missing.
        /// </summary>
        internal static async Task<WcfDianCustomerServicesClient> GetWcfClient(EstadoProceso estado, DapperContext context, Ambiente? ambiente = null)
        {
            Ambiente amb = ambiente ?? await GetAmbienteFacturacion(context);
            string parametro = amb == Ambiente.Produccion || amb == Ambiente.DianProd ? "FACE_UrlServiceEndPoint" : "FACE_UrlServiceHabEndPoint";
            string address = await Cache.GetParmAsync<string>(parametro, context);
            if (string.IsNullOrWhiteSpace(address)) estado.AddInconsistencia("", $"{nameof(FaceFuncs)}.{nameof(GetWcfClient)}(): {parametro}");
            X509Certificate2 certificate = await FirmaDigital.Get509Certificate2Async(estado, context);
            if (estado.TieneInconsistencias) return null;

            var client = new WcfDianCustomerServicesClient("WSHttpBinding_IWcfDianCustomerServices", address.Trim());
            client.ClientCredentials.ClientCertificate.Certificate = certificate;
            return client;
        }

        /// <summary>
        /// Checks the company's signing certificate: configured, found, with its private key and not
        /// expired.
        /// </summary>
        public static async Task<EstadoProceso> TestCertificate(DapperContext context)
        {
            var estado = new EstadoProceso();
            X509Certificate2 certificate = await FirmaDigital.Get509Certificate2Async(estado, context);
            if (certificate != null)
            {
                estado.HandleError(!certificate.HasPrivateKey, Errors.FACE_CertificadoClaveNoEncontrada);
                estado.HandleError(certificate.NotAfter <= DateTime.Now, Errors.FACE_CertificadoExpirado);
            }
            return estado;
        }

        /// <summary>
        /// Asks DIAN the status of each submission (TrackId) of a certification test set and records it
        /// on the set's queue entries.
        /// </summary>
        public static async Task GetStatusSetPruebas(string setId, EstadoProceso estado, DapperContext dpCx, NotificationInfo notification)
        {
            var set = (await FACERepository.GetTestSets(dpCx, setId)).FirstOrDefault();
            if (set == null)
            {
                estado.AddInconsistencia("", Errores.FACE_SetDePruebasNoEncontrado);
                return;
            }
            var enviados = (await dpCx.Select<EvvaRex_FACE_SendQueue>().Where(x => x.SetPruebasId == setId).ToListAsync())
                .Where(x => !string.IsNullOrWhiteSpace(x.TrackId))
                .GroupBy(x => x.TrackId.Trim())
                .Select(g => g.First())
                .ToList();
            var soap = new FaceSoapHelper(dpCx);
            foreach (var envio in enviados)
            {
                estado.JoinSimple(await soap.GetSetPruebaStatus(envio, dpCx));
                await dpCx.UpdateAsync(envio, envio.GetMemberNames(g => new { g.Aprobado, g.Detalle, g.StatusLog }));
            }
        }
    }
}
