using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// Chooses the tax of an item among the taxes linked to its product line, by how close each
    /// tax sits to the item in the classification tree (concept, group, class).
    /// </summary>
    public static class ItemsFuncs
    {
        /// <summary>
        /// Distance from a tax to the endpoint of the tree (the concept, its group and class): 0
        /// when the tax is the concept itself, 1 when it is in the same group, 2 in the same class,
        /// 3 elsewhere; a missing tax is farthest.
        /// </summary>
        public static int DistanciaImpuestoMotorEndpointEscope(Merlin_ConceptosFacturacion impuesto, decimal idConcepto, decimal idClase, decimal? idGrupo)
        {
            if (impuesto == null) return int.MaxValue;
            if (idConcepto != 0 && impuesto.NumIdConcepto == idConcepto) return 0;
            if (idGrupo != null && impuesto.NumIdgrupoProducto == idGrupo) return 1;
            if (impuesto.NumIdclaseProducto == idClase) return 2;
            return 3;
        }

        /// <summary>
        /// Orders two candidates by their distance: below zero when the first is better (closer).
        /// </summary>
        public static int GetBestImpuestoCandidate(int distanciaA, int distanciaB) => distanciaA.CompareTo(distanciaB);

        /// <summary>
        /// The tax of the item among those linked to its product line: the closest one
        /// (DistanciaImpuestoMotorEndpointEscope), the lower id on a tie; null when the line has
        /// none. Reads the runtime in use (ItemClasificacionArbolRuntime), else the database.
        /// </summary>
        public static async Task<decimal?> ResolverImpuestoEscopeParaItemAsync(decimal idConcepto, decimal idLinea, decimal idClase, decimal? idGrupo, DapperContext context)
        {
            List<Merlin_ConceptosFacturacion_ImpuestosxLinea> links = null;
            if (ItemClasificacionArbolRuntime.ImpuestosPorLinea is { } porLinea)
                porLinea.TryGetValue(idLinea, out links);
            else
                links = await context.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>()
                    .Where(idLinea, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdLineaProducto))
                    .ToListAsync();

            if (links == null || links.Count == 0) return null;
            return links
                .Select(l => l.NumIdConcepto_Impuesto)
                .Distinct()
                .Select(id => (id, distancia: DistanciaImpuestoMotorEndpointEscope(BaseImpuesto.GetById<Merlin_ConceptosFacturacion>(id, context), idConcepto, idClase, idGrupo)))
                .OrderBy(c => c.distancia)
                .ThenBy(c => c.id)
                .First().id;
        }
    }
}
