/*
 * Sends electronic-invoicing packages to the DIAN SOAP service and records the replies on queue
 * and test-set entities. Every public call gets a client from GetWcfClient. It records
 * connectivity and certificate problems in a passed EstadoProceso, chooses the endpoint from the
 * company's environment tag and attaches a static certificate that CheckCertificate loads once and
 * reloads after expiry. Most callers then skip the service call when problems were recorded. The
 * upload methods read the zip named by NombreArchivoZip from a configured folder and write
 * exceptions to the entity's StatusLog. SendTestSetAsync stores the returned ZipKey as TrackId,
 * which GetSetPruebaStatus later uses to query the result.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica.DianFaceService;
using System.Security.Cryptography.X509Certificates;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using Errores = EvvaRex.Recursos.Lenguaje.Errores;

namespace EvvaRex.FacturaElectronica
{
    public class FaceSoapHelper
    {
        public FaceSoapHelper(DapperContext context)
        {
            Context = context;
        }

        DapperContext Context { get; set; }

        public EstadoProceso EstadoValidar { get; set; }

        /// <summary>
        /// Static, so every instance shares it; CheckCertificate replaces it when it is null or
        /// past NotAfter, and GetWcfClient attaches it to each new client.
        /// </summary>
        static X509Certificate2 Certificate2 { get; set; }

        public async Task<EstadoProceso> GetExchangeEmails()
        {
            var estado = new EstadoProceso();
            using (var cl = await GetWcfClient(estado))
            {
                if (!estado.TieneInconsistencias)
                {
                    var response = await cl.GetExchangeEmailsAsync();
                }
            }
            return estado;
        }

        /// <summary>
        /// Either trackId or the queue entry's TrackId selects the zip to query; set may be null,
        /// in which case only the returned estado reports the outcome.
        /// </summary>
        public async Task<EstadoProceso> GetSetPruebaStatus(EvvaRex_FACE_SendQueue set, DapperContext context, string trackId = null)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var cl = await GetWcfClient(estado))
                {
                    if (!estado.TieneInconsistencias)
                    {
                        // set.TrackId is used only when trackId is null and set is present.
                        var response = await cl.GetStatusZipAsync(trackId ?? set?.TrackId);
                        if (set != null)
                        {
                            // Approval and detail come from the first response entry only; an
                            // empty response makes First throw, which the catch below turns into
                            // an inconsistency.
                            set.Aprobado = response.First().IsValid;
                            set.Detalle = response.First().StatusDescription + ": " + response.First().StatusMessage;
                            set.StatusLog = LoggerHelper.WriteToLog(set.StatusLog, set.TrackId, DateTime.Now, response);
                            foreach (var dianResponse in response)
                            {
                                // Each response entry is processed, not just the first, so
                                // per-document status codes are recorded for the whole zip. Without
                                // a queue entry only the set's status below is reported.
                                string statusCode = await FaceFuncs.ProcesarDianResponse(set, estado, context, new TimeCounter(), dianResponse, null);
                            }
                        }

                        // The two calls receive opposite conditions on the first entry's IsValid:
                        // error text when it is invalid, an Informacion entry when it is valid.
                        estado.HandleError(!response.First().IsValid, Errors.FACE_ErrorEnviandoSetDePruebas, new object[] { response.First().StatusDescription ?? "" });
                        estado.HandleError(response.First().IsValid, Errors.FACE_SetAprobado, new object[] { response.First().StatusDescription }, TipoInconsistencia.Informacion);
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler reads set only when it is present.
                if (set != null)
                    LoggerHelper.WriteToLog(set.StatusLog, set.TrackId, DateTime.Now, ex);
                // Exceptions are not rethrown; they become inconsistencies in the returned estado.
                estado.AddInconsistencia("", "FaceSoapHelper.GetStatusZip()", ex);
            }
            return estado;
        }

        public async Task<EstadoProceso> GetXmlByDocumentKey(EvvaRex_FACE_SendQueue request)
        {
            var estado = new EstadoProceso();
            using (var cl = await GetWcfClient(estado))
            {
                if (!estado.TieneInconsistencias)
                {
                    var response = await cl.GetXmlByDocumentKeyAsync(request.UUID);
                }
            }
            return estado;
        }

        public async Task<EstadoProceso> SendBillAsync(EvvaRex_FACE_SendQueue request)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var cl = await GetWcfClient(estado))
                {
                    if (!estado.TieneInconsistencias)
                    {
                        // The whole zip is read from the RutaFisicaCloudDrive folder combined with
                        // NombreArchivoZip; a missing file throws and is caught below.
                        var ruta = Path.Combine(await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", Context), request.NombreArchivoZip);
                        var response = await cl.SendBillAsyncAsync(request.NombreArchivoZip, File.ReadAllBytes(ruta));
                        // Only the reply is logged here; unlike SendBillSync, no approval flag is
                        // taken from it.
                        request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, response);
                    }
                }
            }
            catch (Exception ex)
            {
                request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, ex);
                estado.AddInconsistencia("", "FaceSoapHelper.SendTestSetAsync()", ex);
            }
            return estado;
        }

        public async Task<EstadoProceso> SendBillAttachmentAsync(EvvaRex_FACE_SendQueue request)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var cl = await GetWcfClient(estado))
                {
                    if (!estado.TieneInconsistencias)
                    {
                        var ruta = Path.Combine(await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", Context), request.NombreArchivoZip);
                        var response = await cl.SendBillAttachmentAsyncAsync(request.NombreArchivoZip, File.ReadAllBytes(ruta));
                    }
                }
            }
            catch (Exception ex)
            {
                request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, ex);
                estado.AddInconsistencia("", "FaceSoapHelper.SendBillAttachmentAsync()", ex);
            }
            return estado;
        }

        public async Task<EstadoProceso> SendBillSync(EvvaRex_FACE_SendQueue request)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var cl = await GetWcfClient(estado))
                {
                    if (!estado.TieneInconsistencias)
                    {
                        // Unlike the other upload methods, this one takes the folder from
                        // FaceFuncs.GetCloudDrivePath instead of the cached parameter.
                        var ruta = Path.Combine(await FaceFuncs.GetCloudDrivePath(Context), request.NombreArchivoZip);
                        var response = await cl.SendBillSyncAsync(request.NombreArchivoZip, File.ReadAllBytes(ruta));
                        request.Aprobado = response.IsValid;
                        request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, response);
                        // A null XmlBase64Bytes yields an empty Response string rather than an
                        // exception.
                        request.Response = Encoding.UTF8.GetString(response.XmlBase64Bytes ?? Array.Empty<byte>());
                        if (!response.IsValid)
                        {
                            // Each DIAN error message becomes its own Error inconsistency; a null
                            // list adds none, so an invalid reply can leave estado without errors
                            // and only Aprobado false marking it.
                            foreach (var message in response.ErrorMessage ?? Array.Empty<string>())
                            {
                                estado.AddInconsistencia("", message, TipoInconsistencia.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, ex);
                estado.AddInconsistencia("", "FaceSoapHelper.SendTestSetAsync()", ex);
            }
            return estado;
        }

        public async Task<EstadoProceso> SendEventUpdateStatus(EvvaRex_FACE_SendQueue request)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var cl = await GetWcfClient(estado))
                {
                    if (!estado.TieneInconsistencias)
                    {
                        var ruta = Path.Combine(await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", Context), request.NombreArchivoZip);
                        // Only the zip bytes are sent; the file name serves just to locate the
                        // file.
                        var response = await cl.SendEventUpdateStatusAsync(File.ReadAllBytes(ruta));
                    }
                }
            }
            catch (Exception ex)
            {
                request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, ex);
                estado.AddInconsistencia("", "FaceSoapHelper.SendEventUpdateStatus()", ex);
            }
            return estado;
        }

        public async Task<EstadoProceso> SendTestSetAsync(EvvaRex_FACE_SendQueue request, EvvaRex_FACE_SetPruebas setPruebas)
        {
            var estado = new EstadoProceso();
            try
            {
                using (var cl = await GetWcfClient(estado))
                {
                    var ruta = Path.Combine(await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", Context), request.NombreArchivoZip);
                    var response = await
                        cl.SendTestSetAsyncAsync(request.NombreArchivoZip, File.ReadAllBytes(ruta), request.SetPruebasId);
                    // The reply is logged on both entities, keyed by the set id plus the document
                    // id on the set and by SetPruebasId on the request.
                    setPruebas.StatusLog = LoggerHelper.WriteToLog(setPruebas.StatusLog, setPruebas.Id + "(" + request.StrIdDocumento + ")", DateTime.Now, response);
                    setPruebas.Status = 1;
                    setPruebas.Enviado = true;
                    request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.SetPruebasId, DateTime.Now, response);
                    // The ZipKey is stored as TrackId on both entities; GetSetPruebaStatus uses it
                    // to query the zip's status.
                    request.TrackId = response.ZipKey;
                    setPruebas.TrackId = response.ZipKey;
                }
            }
            catch (Exception ex)
            {
                request.StatusLog = LoggerHelper.WriteToLog(request.StatusLog, request.StrIdDocumento, DateTime.Now, ex);
                setPruebas.StatusLog = LoggerHelper.WriteToLog(setPruebas.StatusLog, setPruebas.Id, DateTime.Now, ex);
                estado.AddInconsistencia("", "FaceSoapHelper.SendTestSetAsync()", ex);
            }
            return estado;
        }

        /// <summary>
        /// Builds a new client on each call, which the caller disposes through using. Problems
        /// found here are only recorded in estado and the client is still returned, so callers
        /// check estado before calling the service.
        /// </summary>
        private async Task<WcfDianCustomerServicesClient> GetWcfClient(EstadoProceso estado)
        {
            // A failed ping is recorded as no internet connection, stamped with the current time;
            // the rest of the setup still runs.
            var ping = new Ping();
            var pingReply = ping.Send("www.google.com.mx");
            if (pingReply.Status != System.Net.NetworkInformation.IPStatus.Success)
                estado.AddInconsistencia("", Recursos.Lenguaje.Errores.GENERAL_NoInternetConnection + " " + DateTime.Now);
            estado.JoinSimple(await CheckCertificate());

            // Cached company info supplies IntIdEmpresa for the environment tag lookup below.
            InfoEmpresa infoE = await Cache.GetAsync<InfoEmpresa>("", Context);

            var merlin_ParametrosEmpresa = new EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa
            {
                IntIdEmpresa = infoE.IntIdEmpresa,
            };

            string baseAddress;

            // When the company's EMPRESA_AMBIENTE tag has IdTag 11585, the FACE_UrlServiceEndPoint
            // address is used; any other tag selects FACE_UrlServiceHabEndPoint.
            if ((await merlin_ParametrosEmpresa.GetTagByGroup(EvvaRexTagsGroups.EMPRESA_AMBIENTE, Context)).IdTag == 11585)
                baseAddress = await Cache.GetParmAsync<string>("FACE_UrlServiceEndPoint", Context);
            else
                baseAddress = await Cache.GetParmAsync<string>("FACE_UrlServiceHabEndPoint", Context);

            var cl = new WcfDianCustomerServicesClient("WSHttpBinding_IWcfDianCustomerServices", baseAddress);
            // May be null when CheckCertificate could not load the certificate; estado then
            // carries the reason.
            cl.ClientCredentials.ClientCertificate.Certificate = Certificate2;
            return cl;
        }


        private async Task<EstadoProceso> CheckCertificate()
        {
            var estado = new EstadoProceso();
            // Reloads only when no certificate is held or the held one has reached NotAfter;
            // otherwise it returns an empty EstadoProceso and keeps the current certificate.
            if (Certificate2 == null || Certificate2.NotAfter <= DateTime.Now)
            {
                var certPath = await Cache.GetParmAsync<string>("FACE_RutaCertificado", Context);
                var certPwd = await Cache.GetParmAsync<string>("FACE_ClaveCertificado", Context);
                // Both parameters are checked before loading, so a missing path and a missing
                // password are reported together.
                if (certPath == null)
                    estado.AddInconsistencia("", Errores.FACE_CertificadoNoencontrado + ": " + certPath);
                if (certPwd == null)
                    estado.AddInconsistencia("", Errores.FACE_CertificadoClaveNoConfigurada ?? "");
                X509Certificate2 cert = null;

                if (!estado.TieneInconsistencias)
                {
                    cert = new X509Certificate2(
                        certPath,
                        certPwd,
                        X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);

                    // An expired file is still assigned to Certificate2 with an error recorded, so
                    // the next call finds it expired and tries to load it again.
                    if (cert.NotAfter <= DateTime.Now)
                        estado.AddInconsistencia("", $"{Errores.FACE_CertificadoExpirado} ({cert.NotAfter})");
                }
                else
                {
                    // With missing configuration the cache is cleared and Certificate2 becomes
                    // null, so the next call attempts the load again.
                    Cache.CleanCache(Context);
                }

                Certificate2 = cert;

            }
            return estado;
        }

        /// <summary>
        /// The numbering ranges DIAN holds for the company (its NIT) and its software
        /// (FACE_IdDelSoftware). Returns null, with the problems in EstadoValidar, when the client
        /// could not be built.
        /// </summary>
        public async Task<NumberRangeResponseList> GetNumberingRange()
        {
            EstadoValidar = new EstadoProceso();
            using (var cl = await GetWcfClient(EstadoValidar))
            {
                // Returning inside the using block still disposes the client.
                if (EstadoValidar.TieneInconsistencias) return null;
                // Trim is applied directly, so a missing StrNit or FACE_IdDelSoftware parameter
                // throws instead of being recorded in EstadoValidar.
                var nit = (await Cache.GetParmAsync<string>("StrNit", Context)).Trim();
                var software = (await Cache.GetParmAsync<string>("FACE_IdDelSoftware", Context)).Trim();
                // The NIT is passed as both of the first two arguments.
                return await cl.GetNumberingRangeAsync(nit, nit, software);
            }
        }
    }
}
