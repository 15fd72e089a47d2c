/*
 * Static helpers that read and write item-related rows through a Dapper context. One copies a
 * supplier's equivalence data onto the item parameters. One applies the tax-link deletions and
 * insertions for a concept, then calls SyncItemClasificacionImpuestosAfterLinksAsync. One walks
 * the production materials tree to detect cycles. One loads a fixed asset by id; it and the cycle
 * check work on a cloned context that is disposed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
	public static partial class ItemFuncs
    {
        /// <summary>
        /// Obtiene un registro en EvvaRex_ReferenciasEquivalentesPorTercero por idProveedor + idConcepto,
        /// y refresca los parámetros del item si se encuentra.
        /// </summary>
        public static async Task SyncEquivalenteAndRefreshItemParmsAsync(
        EvvaRex.Modelos.Shared.Items.ItemEquivalenteParms parms,
        EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            // Takes the first match for the supplier and concept pair; when none exists, parms is
            // left untouched.
            var equivalenteRow = await dpCx.Select<EvvaRex_ReferenciasEquivalentesPorTercero>()
                .Where(x =>
                    x.NumIdTercero == parms.IdProveedor &&
                    x.NumIdConcepto == parms.NumIdConcepto)
                .FirstOrDefaultAsync();

            if (equivalenteRow != null)
            {
                // All three fields are overwritten from the row, including with empty values the
                // row may hold.
                parms.CodigoEan = equivalenteRow.UPCCode;
                parms.CodigoInterno = equivalenteRow.StrItemCodigoTercero;
                parms.CantidadInterna = equivalenteRow.CantidadInterna;
            }
        }

        public static async Task SynReclasificarImpuestos(
        EvvaRex.Modelos.Shared.Plugins.ReclasificarItemsPlugin row, 
        EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion item,
            EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            {
                    // A null plugin row or an empty list returns before any database work, so the
                    // final sync call is skipped too.
                    if (row?.ReclasificarImpuestos == null || row.ReclasificarImpuestos.Count == 0) return;
                    
                    // Materialized once so both passes filter the same snapshot.
                    var modelo = row.ReclasificarImpuestos.ToList();
                // Deletes run before inserts, so an id marked for both ends up linked; operations
                // other than Delete and Insert are ignored.
                foreach (var imp in modelo.Where(x => x.Operacion == EvvaRex.Modelos.Shared.Enums.CrudOperation.Delete))
                {
                    // A fresh object carrying only the concept and tax ids is handed to
                    // DeleteAsync instead of a loaded row.
                    var RegImpuesto = new Merlin_Impuestos_x_Concepto
                    {
                        NumIdConcepto = row.NumIdConcepto,
                        NumIdConcepto_Impuesto = imp.IdImpuesto,
                        NumValorImpuesto = 0,
                    };
                    await dpCx.DeleteAsync<Merlin_Impuestos_x_Concepto>(RegImpuesto);

                }
                foreach (var imp in modelo.Where(x => x.Operacion == EvvaRex.Modelos.Shared.Enums.CrudOperation.Insert))
                {
                    // Checks for an existing link first so that it is neither duplicated nor has
                    // its stored value reset.
                    var RegImpuesto = await dpCx.Select<Merlin_Impuestos_x_Concepto>().WithNoLock()
                        .Where(
                            x =>
                            x.NumIdConcepto == row.NumIdConcepto &&
                            x.NumIdConcepto_Impuesto == imp.IdImpuesto)
                            .FirstOrDefaultAsync();
                    if (RegImpuesto==null)
                        {
                        RegImpuesto = new Merlin_Impuestos_x_Concepto
                        {
                            NumIdConcepto = row.NumIdConcepto,
                            NumIdConcepto_Impuesto = imp.IdImpuesto,
                            NumValorImpuesto = 0,
                        };
                        await dpCx.InsertAsync<Merlin_Impuestos_x_Concepto>(RegImpuesto);

                    }
            }
                // Runs once after both passes whenever the list was non-empty, even if no rows
                // changed; it receives item, not row.
                await SyncItemClasificacionImpuestosAfterLinksAsync(item, dpCx);

            }
            
        }
        /// <summary>
        /// Depth-first search down from childId through NumIdConceptoPadre to NumIdConcepto links,
        /// looking for parentId. Example: a row with parent A and child B exists; checking parent
        /// B, child A reaches that row from A, finds B, and returns true.
        /// </summary>
        static async Task<bool> HasCircularDependency(decimal parentId, decimal childId, EvvaRex.Tools.Dapper.DapperContext context, decimal? excludeRowId = null)
        {
            if (parentId == childId) return true;
            using var cx = EvvaRex.Tools.Dapper.Cx.Clone(context);
            var visited = new HashSet<decimal>();
            var stack = new Stack<(decimal node, int depth)>();
            stack.Push((childId, 0));
            while (stack.Count > 0)
            {
                var (currentNode, depth) = stack.Pop();
                // Branches deeper than 50 levels are skipped, so a cycle beyond that depth returns
                // false.
                if (depth > 50) continue;
                // Each node is expanded once, which keeps shared or already-cyclic branches from
                // looping.
                if (!visited.Add(currentNode)) continue;
                var childRows = await cx.Select<EvvaRex.Modelos.Shared.Transaccional.Merlin_Produccion_FT_Materiales>()
                    .Where(x => x.NumIdConceptoPadre == currentNode)
                    .ToListAsync();
                foreach (var row in childRows)
                {
                    // Lets an existing row being edited be left out of its own check.
                    if (excludeRowId.HasValue && row.Id == excludeRowId.Value) continue;
                    if (row.NumIdConcepto == parentId) return true;
                    stack.Push((row.NumIdConcepto, depth + 1));
                }
            }
            return false;
        }
        /// <summary>
        /// Returns null when no asset has that id.
        /// </summary>
        public static async Task<EvvaRex.Modelos.Shared.Transaccional.Merlin_AF_ActivosFijos> ObtenerActivoPorIdAsync(decimal idActivo, EvvaRex.Tools.Dapper.DapperContext context)
            {
            using (var cx = EvvaRex.Tools.Dapper.Cx.Clone(context))
                {
                var activo = await cx.Select<EvvaRex.Modelos.Shared.Transaccional.Merlin_AF_ActivosFijos>()
                    .Where(x => x.NumIdActivo == idActivo)
                        .FirstOrDefaultAsync();
                    return activo;
                }
            }
    }

}
