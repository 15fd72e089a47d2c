using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// Reads a tax by its id: from the classification runtime in use (ItemClasificacionArbolRuntime),
    /// else from the cache.
    /// </summary>
    public static class BaseImpuesto
    {
        public static T GetById<T>(decimal id, DapperContext context)
        {
            if (ItemClasificacionArbolRuntime.Impuestos is { } impuestos
                && impuestos.TryGetValue(id, out Merlin_ConceptosFacturacion impuesto) && impuesto is T enRuntime)
                return enRuntime;
            return Cache.Get<T>(id, context);
        }
    }
}
