using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// A withholding returned on a note cannot pass what the base document withheld with the same concept
        /// (the withheld value of its line); a concept the base document did not withhold is not capped here.
        /// </summary>
        static async Task VerificarValorDevolucionRetencion_Calc(EngineDocument doc, IDetalleMovimiento detalle)
        {
            var retenido = await GetMovimientoBase(doc, detalle);
            detalle.HandleError(retenido != null && detalle.NumValor > retenido.NumValor, Errors.DOCUMENTO_NoPuedesDevolverMasDeLoRetenido);
        }
    }
}
