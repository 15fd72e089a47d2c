using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Outcome of a work step read from its validation state: it worked when the state holds no error.
    /// </summary>
    public class ErrorHandlerTaskResult
    {
        public bool worked { get; set; }
        public EstadoProceso Estado { get; set; }
    }

    public static partial class EngineFuncs
    {
        public static ErrorHandlerTaskResult GetWorkResult(this IValidable vld)
            => new ErrorHandlerTaskResult { worked = vld.EstadoValidar.IsValid, Estado = vld.EstadoValidar };

        /// <summary>
        /// Under resolution 085 the DIAN events (receipt, acceptance) apply to the electronic sales invoice,
        /// UBL invoice type code 01; other types (export, contingency, support documents) are not subject.
        /// </summary>
        public static bool EsFacturaSujetaResolucion085(EvvaRex_Tags tipoDoc) => tipoDoc?.Codigo?.Trim() == "01";

        /// <summary>
        /// Pays a cash (non-credit) document in full with the workstation's cash payment method: one cash
        /// movement for the document total. Credit documents get no cash movement.
        /// </summary>
        public static async Task AgregarInfoCaja(EngineDocument doc)
        {
            if (doc.Header.Merlin_ConceptosTransaccionales?.BitTransaccionCredito == true)
                return;
            var medios = await GetMediosPagoPosAsync(doc.Context);
            var efectivo = medios.FirstOrDefault(m => m.BitEfectivo) ?? medios.FirstOrDefault();
            if (efectivo == null)
                return;
            efectivo.NumValor = doc.Totals.ValorTotal;
            await GenerarMovimientoDeCaja(doc, new ObservableCollection<Merlin_MediosPago> { efectivo }, doc.Context, false);
        }
    }
}
