using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>Queues of the integration service that receives documents for DIAN (FACEFuncs_Base.PAQueueAsync).</summary>
    public enum TipoQueue
    {
        ProcesosNomina = 0,
    }

    /// <summary>Kinds of answer a document send records (ProcesarRespuesta).</summary>
    public enum TipoInconsistenciaFactura
    {
        RepuestaSendEvenArib = 0,
    }

    /// <summary>A document as the integration service receives it: its queue row's identity and files.</summary>
    public interface ISolicitud
    {
        string StrIdDocumento { get; }
        string UUID { get; }
        string NombreArchivoXML { get; }
        string NombreArchivoZip { get; }
        string XmlDocument { get; }
        string SetPruebasId { get; }
    }

    /// <summary>The queue row seen as a request of the integration service.</summary>
    public class SolicitudCola : ISolicitud
    {
        public SolicitudCola(EvvaRex_FACE_SendQueue queue)
        {
            StrIdDocumento = queue.StrIdDocumento;
            UUID = queue.UUID;
            NombreArchivoXML = queue.NombreArchivoXML;
            NombreArchivoZip = queue.NombreArchivoZip;
            XmlDocument = queue.XmlDocument;
            SetPruebasId = queue.SetPruebasId;
        }
        public string StrIdDocumento { get; }
        public string UUID { get; }
        public string NombreArchivoXML { get; }
        public string NombreArchivoZip { get; }
        public string XmlDocument { get; }
        public string SetPruebasId { get; }
    }

    /// <summary>A payroll document sent through the integration service with the software's id and pin.</summary>
    public class SolicitudNomina
    {
        public string idSofNom { get; set; }
        public string pinSofNom { get; set; }
        public ISolicitud DocumentoElectronico { get; set; }
    }

    /// <summary>The integration service's answer: its code ("00" accepted) and message.</summary>
    public class RespuestaCola
    {
        public string CodigoRespuesta { get; set; }
        public string MensajeRespuesta { get; set; }
    }

    /// <summary>The software id and pin a company sends its documents with.</summary>
    public class ClavesSoftwareEvenFac
    {
        public string Software { get; set; }
        public string Pin { get; set; }

        /// <summary>The company's software id and pin (the payroll ones when nomina is set, as FaceFuncs.GetSoftwareSecurityCodeAsync).</summary>
        public static ClavesSoftwareEvenFac Get(FACE_InfoEmpresa empresa, bool nomina)
            => new ClavesSoftwareEvenFac { Software = empresa.FACE_IdDelSoftware?.Trim(), Pin = empresa.FACE_SoftwarePin?.Trim() };
    }

    /// <summary>Client of one queue of the integration service, at the address the setting names.</summary>
    public class ColaIntegracionClient : IDisposable
    {
        private readonly HttpClient _http;
        private readonly int _tipoQueue;
        private readonly string _integrador;

        public ColaIntegracionClient(string url, int tipoQueue, string integrador)
        {
            _http = new HttpClient { BaseAddress = new Uri(url.TrimEnd('/') + "/") };
            _tipoQueue = tipoQueue;
            _integrador = integrador;
        }

        /// <summary>Posts the documents to the queue and reads the service's answer.</summary>
        public async Task<RespuestaCola> RecibirFacturasAsync(SolicitudNomina solicitud)
        {
            var cuerpo = JsonConvert.SerializeObject(new { TipoQueue = _tipoQueue, Integrador = _integrador, Solicitud = solicitud });
            using var respuesta = await _http.PostAsync("RecibirFacturas", new StringContent(cuerpo, Encoding.UTF8, "application/json"));
            var texto = await respuesta.Content.ReadAsStringAsync();
            if (!respuesta.IsSuccessStatusCode)
                return new RespuestaCola { CodigoRespuesta = ((int)respuesta.StatusCode).ToString(CultureInfo.InvariantCulture), MensajeRespuesta = texto };
            return JsonConvert.DeserializeObject<RespuestaCola>(texto);
        }

        public void Dispose() => _http.Dispose();
    }

    /// <summary>Sending through the queues of the integration service.</summary>
    public static class FACEFuncs_Base
    {
        /// <summary>This program's name as an integrator of the service.</summary>
        public const string EvvaRex_INT = "EvvaRex_INT";

        /// <summary>
        /// Runs accion with a client of the queue at the address of the setting parmUrl and returns the
        /// code it gives; without an address the notification goes to error and nothing is sent (null).
        /// </summary>
        public static async Task<string> PAQueueAsync(int tipoQueue, string integrador, string parmUrl, DapperContext context, EstadoProceso estado, NotificationInfo notification, Func<ColaIntegracionClient, Task<int>> accion)
        {
            var url = await Cache.GetParmAsync<string>(parmUrl, context, false, true);
            if (string.IsNullOrWhiteSpace(url))
            {
                estado?.AddInconsistencia(nameof(PAQueueAsync), parmUrl);
                if (notification != null)
                    await LocalNotificationFuncs.SaveChangesAsync(notification.ChangeToError($"{parmUrl}?"));
                return null;
            }
            using var svc = new ColaIntegracionClient(url, tipoQueue, integrador);
            return (await accion(svc)).ToString(CultureInfo.InvariantCulture);
        }
    }

    public static partial class FaceFuncs
    {
        /// <summary>The queue row seen as T (ISolicitud: the request of the integration service).</summary>
        public static T As<T>(this EvvaRex_FACE_SendQueue queue) where T : class
            => queue == null ? null : (new SolicitudCola(queue) as T ?? throw new InvalidCastException(typeof(T).Name));

        public static T ThrowIfDataNull<T>(this T data) where T : class
            => data ?? throw new ArgumentNullException(typeof(T).Name);

        /// <summary>The number of a service code ("00" → 0); a code that is no number gives -1.</summary>
        public static int ToInt(this string codigo)
            => int.TryParse(codigo?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : -1;

        /// <summary>Reloads a document's queue row and stamps the start of this send attempt on it.</summary>
        public static async Task<EvvaRex_FACE_SendQueue> UpdateQueueInfoAsync(this DapperContext context, string idDocumento, TimeCounter timer = null)
        {
            var queue = (await context.QueryAsync<EvvaRex_FACE_SendQueue>(
                $"select * from {EvvaRex_FACE_SendQueue.TableName} where StrIdDocumento = @StrIdDocumento",
                new { StrIdDocumento = idDocumento })).FirstOrDefault();
            if (queue == null) return null;
            queue.FechaEnviado = timer?.StartDate ?? DateTime.Now;
            await context.RunAsync(
                $"update {EvvaRex_FACE_SendQueue.TableName} set FechaEnviado = @FechaEnviado where StrIdDocumento = @StrIdDocumento",
                new { queue.FechaEnviado, queue.StrIdDocumento });
            return queue;
        }

        /// <summary>
        /// Records the integration service's answer for the document: the message in its queue row, the row
        /// marked sent (accepted when a status code 0 is given), and the notification ended, or in error with
        /// the message when the status code is another.
        /// </summary>
        public static async Task ProcesarRespuesta(this string mensaje, string idDocumento, EvvaRex_FACE_SendQueue queue, DapperContext context, EstadoProceso estado, NotificationInfo notification, int tipoInconsistencia, TimeCounter timer, int? statusCode)
        {
            queue.Response = mensaje;
            queue.Enviado = true;
            if (statusCode.HasValue) queue.Aprobado = statusCode == 0;
            await context.RunAsync(
                $"update {EvvaRex_FACE_SendQueue.TableName} set Response = @Response, Enviado = @Enviado, Aprobado = @Aprobado where StrIdDocumento = @StrIdDocumento",
                new { queue.Response, queue.Enviado, queue.Aprobado, StrIdDocumento = idDocumento });
            estado?.AddInconsistencia(idDocumento, mensaje, TipoInconsistencia.Info);
            if (notification != null)
            {
                var texto = $"{idDocumento}: {mensaje} {timer?.ElapsedTimeSeconds()}";
                await LocalNotificationFuncs.SaveChangesAsync(statusCode.HasValue && statusCode != 0 ? notification.ChangeToError(texto) : notification.ChangeToEnded(texto));
            }
        }
    }
}
