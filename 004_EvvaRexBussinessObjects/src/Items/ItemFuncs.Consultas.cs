/*
 * Read-only lookups for items: billing concepts, fixed assets, supplier-equivalent references and
 * product-line groups. Every method clones the given DapperContext, runs a Select/Where query on
 * that clone and disposes the clone in a finally block, so it is released even when the query
 * throws. GetIdConceptoAsync also writes its outcome back into the parameter object it receives.
 * GetActivoByIdActivoAsync passes the loaded asset to MakeActivoFijoManipulableAsync on the same
 * clone before the clone is disposed.
 */
using AutoMapper;
using Dapper;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.VariantTypes;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using System.ComponentModel.Design;
using EvvaRex.Tools;
using EvvaRex.Modelos.Shared.Transaccional;
using WooCommerceNET.WooCommerce.v3;
using EvvaRex.BussinessObjects.Inventario;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        public static async Task<Merlin_ConceptosFacturacion> GetConceptoByIdItemAsync(decimal idItem, DapperContext context)
        {
            var clone = EvvaRex.Tools.Dapper.Cx.Clone(context);

            try
            {
                var result = await EvvaRex.Tools.Dapper.QueryExtensions
                    .ToListAsync<Merlin_ConceptosFacturacion>(
                        EvvaRex.Tools.Dapper.QueryExtensions.Where<Merlin_ConceptosFacturacion>(
                            EvvaRex.Tools.Dapper.QueryExtensions.Select<Merlin_ConceptosFacturacion>(clone),
                            x => x.NumIdConcepto == idItem),
                        null,
                        null);

                // The null arguments give no ordering, so if several rows share the id, which one
                // comes first is left to the query; the result is null when no row matches.
                return result.FirstOrDefault();
            }
            finally
            {
                clone?.Dispose();
            }
        }

        /// <summary>
        /// Filters on NumIdConcepto, so idItem is matched against the concept id, and every asset
        /// tied to that concept is returned.
        /// </summary>
        public static async Task<List<Merlin_AF_ActivosFijos>> GetActivoByIdItemAsync(decimal idItem, DapperContext context)
        {
            var clone = EvvaRex.Tools.Dapper.Cx.Clone(context);

            try
            {
                var result = await EvvaRex.Tools.Dapper.QueryExtensions
                    .ToListAsync<Merlin_AF_ActivosFijos>(
                        EvvaRex.Tools.Dapper.QueryExtensions.Where<Merlin_AF_ActivosFijos>(
                            EvvaRex.Tools.Dapper.QueryExtensions.Select<Merlin_AF_ActivosFijos>(clone),
                            x => x.NumIdConcepto == idItem),
                        null,
                        null);

                return result;
            }
            finally
            {
                clone?.Dispose();
            }
        }

        public static async Task<Merlin_AF_ActivosFijos> GetActivoByIdActivoAsync(decimal idActivo, DapperContext context, bool validateNow = true)
        {
            var clone = EvvaRex.Tools.Dapper.Cx.Clone(context);

            try
            {
                var result = await EvvaRex.Tools.Dapper.QueryExtensions
                    .FirstOrDefaultAsync<Merlin_AF_ActivosFijos>(
                        EvvaRex.Tools.Dapper.QueryExtensions.Where<Merlin_AF_ActivosFijos>(
                            EvvaRex.Tools.Dapper.QueryExtensions.Select<Merlin_AF_ActivosFijos>(clone),
                            x => x.NumIdActivo == idActivo),
                        null,
                        null);

                // This runs before the finally block so that it can still use the clone. It is
                // called even when no asset matched and result is null, and validateNow is passed
                // through unchanged.
                await MakeActivoFijoManipulableAsync(result, clone, validateNow);

                return result;
            }
            finally
            {
                clone?.Dispose();
            }
        }

        public static async Task<decimal> GetIdConceptoAsync(ItemEquivalenteParms parms, DapperContext context)
        {
            var clone = EvvaRex.Tools.Dapper.Cx.Clone(context);

            EvvaRex_ReferenciasEquivalentesPorTercero equivalente;
            try
            {
                // FoundKey is preset to the internal code, so when the first lookup succeeds it
                // already names the key that matched.
                parms.FoundKey = parms.CodigoInterno;
                // A null internal code skips the code lookup and goes straight to the description
                // fallback.
                if (parms.CodigoInterno is object)
                {
                    equivalente = await EvvaRex.Tools.Dapper.QueryExtensions
                        .FirstOrDefaultAsync<EvvaRex_ReferenciasEquivalentesPorTercero>(
                            EvvaRex.Tools.Dapper.QueryExtensions.Where<EvvaRex_ReferenciasEquivalentesPorTercero>(
                                EvvaRex.Tools.Dapper.QueryExtensions.WithNoLock(EvvaRex.Tools.Dapper.QueryExtensions.Select<EvvaRex_ReferenciasEquivalentesPorTercero>(clone)),
                                x => x.NumIdTercero == parms.IdProveedor && x.StrItemCodigoTercero == parms.CodigoInterno),
                            null,
                            null);
                }
                else
                    equivalente = null;

                // The description is checked against the same StrItemCodigoTercero column as the
                // code, scoped to the same supplier. For example, if the code finds no row but the
                // description does, FoundKey ends up holding the description.
                if (equivalente is null)
                {
                    parms.FoundKey = parms.Descripcion;
                    equivalente = await EvvaRex.Tools.Dapper.QueryExtensions
                        .FirstOrDefaultAsync<EvvaRex_ReferenciasEquivalentesPorTercero>(
                            EvvaRex.Tools.Dapper.QueryExtensions.Where<EvvaRex_ReferenciasEquivalentesPorTercero>(
                                EvvaRex.Tools.Dapper.QueryExtensions.WithNoLock(EvvaRex.Tools.Dapper.QueryExtensions.Select<EvvaRex_ReferenciasEquivalentesPorTercero>(clone)),
                                x => x.NumIdTercero == parms.IdProveedor && x.StrItemCodigoTercero == parms.Descripcion),
                            null,
                            null);
                }

                // 0 signals that there is no equivalent. In that case FoundKey still holds the
                // description from the fallback, so callers must check NumIdConcepto rather than
                // FoundKey.
                parms.NumIdConcepto = equivalente is object ? equivalente.NumIdConcepto : 0m;
                return parms.NumIdConcepto;
            }
            finally
            {
                if (clone is object)
                    clone.Dispose();
            }
        }

        /// <summary>
        /// Returns only the groups flagged BitIncluir_BR true for the given product line. Other
        /// lines, and unflagged groups of this line, are left out.
        /// </summary>
        public static async Task<List<Merlin_vw_BR_ConceptosFacturacion_Grupos>> GetGruposLineasBR(decimal idLinea, DapperContext context)
        {
            var clone = EvvaRex.Tools.Dapper.Cx.Clone(context);

            try
            {
                return await EvvaRex.Tools.Dapper.QueryExtensions
                    .ToListAsync<Merlin_vw_BR_ConceptosFacturacion_Grupos>(
                        EvvaRex.Tools.Dapper.QueryExtensions.Where<Merlin_vw_BR_ConceptosFacturacion_Grupos>(
                            EvvaRex.Tools.Dapper.QueryExtensions.Select<Merlin_vw_BR_ConceptosFacturacion_Grupos>(clone),
                            x => x.BitIncluir_BR == true && x.NumIdLineaProducto == idLinea),
                        null,
                        null);
            }
            finally
            {
                if (clone is object)
                    clone.Dispose();
            }
        }
    }
}
