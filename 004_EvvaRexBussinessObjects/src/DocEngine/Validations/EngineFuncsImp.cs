/*
 * Computes per-line quantities: the billable quantity subtracts gift units, and the tax base uses
 * it only when a cached parameter turns off tax on gifts, otherwise the full quantity.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using System.Threading.Tasks;
namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static class EngineFuncsImp
    {
        public static decimal CantidadFacturable(EngineDocument doc, IDetalleMovimiento det)
        {
            // For example, 10 units with 2 given free yield 8.
            return det.NumCantidad - det.NumCantidadObsequio;
        }

        public static async Task<decimal> CantidadBaseCalculoImpuesto(EngineDocument doc, IDetalleMovimiento det)
        {
            // False is passed as the parameter's default.
            return await CacheHelper.GetParm<bool>("BitNoCalcularImpuestosSobreObsequios", doc.Context, false) ? CantidadFacturable(doc, det) : det.NumCantidad;
        }
    }
}
