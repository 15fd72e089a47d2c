using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The checks of an acquirer's event before it is recorded: a claim (Reclamo) goes to DIAN
        /// only with its reason, a tag selected in the capture that the notification's rejection
        /// command asks for.
        /// </summary>
        static Task ValidateAsync(EvvaRex_FACE_EventosPorDocumento existe, EventoFacturaElectronica evento, IValidable vld, CapturarEtiquetaInfo etiquetaInfo)
        {
            vld.EstadoValidar.HandleError(evento == EventoFacturaElectronica.Reclamo && !(etiquetaInfo?.HayEtiquetasSelecciondas() ?? false),
                Errors.FACE_NoSeleccionasteMotivoRechazo);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The event of this type recorded for the document, recorded now (with the next number of
        /// the RADIAN document type and pushed to the send queue) when there is none yet; its date
        /// moves to now while DIAN has not approved it.
        /// </summary>
        static async Task<EvvaRex_FACE_EventosPorDocumento> Get(string idDoc, EventoFacturaElectronica evento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var estado = new EventoPorDocumentoState
                {
                    existe = await dpCx.Select<EvvaRex_FACE_EventosPorDocumento>().Where(x => x.StrIdDocumentoBase == idDoc && x.IdEvento == (int)evento).FirstOrDefaultAsync(),
                    eventoContext = new EventoPorDocumentoContext
                    {
                        dpCx = dpCx,
                        parameters = new EventoPorDocumentoParameters { idDoc = idDoc, evento = evento, context = context, vld = new Validable() }
                    }
                };
                bool nuevo = estado.existe == null;
                var registrado = await estado.CrearEventoAsync();
                if (!nuevo) await estado.ActualizarFechaEventoAsync();
                return registrado;
            }
        }
    }
}
