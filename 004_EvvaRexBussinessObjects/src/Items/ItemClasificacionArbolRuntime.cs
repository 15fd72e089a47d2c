using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// The item classification tree as the tax resolution reads it: the tax links of each product
    /// line and the taxes they name. CreateChangedRuntimeAsync reads it again from the database
    /// (after the links changed) and keeps the one in use; RestoreAsync puts that one back.
    /// </summary>
    public static class ItemClasificacionArbolRuntime
    {
        private static readonly object bloqueo = new object();
        private static readonly Stack<(Dictionary<decimal, List<Merlin_ConceptosFacturacion_ImpuestosxLinea>>, Dictionary<decimal, Merlin_ConceptosFacturacion>)> anteriores
            = new Stack<(Dictionary<decimal, List<Merlin_ConceptosFacturacion_ImpuestosxLinea>>, Dictionary<decimal, Merlin_ConceptosFacturacion>)>();

        /// <summary>
        /// Tax links by product line; null while no runtime was created.
        /// </summary>
        public static Dictionary<decimal, List<Merlin_ConceptosFacturacion_ImpuestosxLinea>> ImpuestosPorLinea { get; private set; }

        /// <summary>
        /// The taxes the links name, by their concept id; null while no runtime was created.
        /// </summary>
        public static Dictionary<decimal, Merlin_ConceptosFacturacion> Impuestos { get; private set; }

        public static async Task CreateChangedRuntimeAsync(DapperContext context)
        {
            // Read through the caller's context, so links changed in its transaction are seen.
            var links = await context.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>().ToListAsync();
            var impuestos = await context.Select<Merlin_ConceptosFacturacion>().Where(x => x.BitEsImpuesto == true).ToListAsync();
            lock (bloqueo)
            {
                anteriores.Push((ImpuestosPorLinea, Impuestos));
                ImpuestosPorLinea = links.GroupBy(l => l.NumIdLineaProducto).ToDictionary(g => g.Key, g => g.ToList());
                Impuestos = impuestos.GroupBy(i => i.NumIdConcepto).ToDictionary(g => g.Key, g => g.First());
            }
        }

        public static Task RestoreAsync(DapperContext context)
        {
            lock (bloqueo)
            {
                if (anteriores.Count > 0)
                    (ImpuestosPorLinea, Impuestos) = anteriores.Pop();
            }
            return Task.CompletedTask;
        }
    }
}
