/*
 * Reads document detail rows, production materials and third-party reference codes from database
 * views. Each method runs its query on a clone of the supplied context inside a using block, so
 * the clone is disposed when the method returns. Detail lookups filter by either document id or
 * transaction id. The last method writes its result onto the detail object it is given. Exceptions
 * are rethrown unchanged to the caller.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Transactions;
using WooCommerceNET.WooCommerce.v3;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Chooses its filter from idTransaccion, and only one filter is ever applied. Example:
        /// ("A1", 0) returns the rows whose StrIdDocumento is "A1", while ("A1", 15) returns the
        /// rows whose NumIdTransaccion is 15 and ignores "A1".
        /// </summary>
        public static async Task<List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>> GetDocsDetalles(string idDoc, decimal idTransaccion, DapperContext context, bool eliminados = false)
        {
            try
            {
                using (DapperContext newContext = context.Clone() ) 
                {
                    // Zero means no transaction was given, so the document id becomes the filter.
                    if(idTransaccion == 0)
                    {
                        return await newContext.Select<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>().Where(x => x.StrIdDocumento == idDoc).ToListAsync();

                    }
                    else
                    {
                        return await newContext.Select<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>().Where(x => x.NumIdTransaccion == idTransaccion).ToListAsync();

                    }



                }


            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same filter choice as GetDocsDetalles, but reads from the view of deleted
        /// detail rows.
        /// </summary>
        public static async Task<List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados >> GetDocsDetallesEliminados(string idDoc, decimal idTransaccion, DapperContext context, bool eliminados = false)
        {
            try
            {
                using (DapperContext newContext = context.Clone() )
                {
                    if (idTransaccion == 0)
                    {
                        return await newContext.Select<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados>().Where(x => x.StrIdDocumento == idDoc).ToListAsync();

                    }
                    else
                    {
                        return await newContext.Select<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados>().Where(x => x.NumIdTransaccion == idTransaccion).ToListAsync();

                    }



                }


            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Obtiene los materiales de un item
        /// </summary>
        public static async Task<List<Merlin_vw_Produccion_FT_Materiales_Producir>> GetMaterialesProducir(decimal idItem, DapperContext context, bool descatalogados = true)
             {
            try
            {

                List<Merlin_vw_Produccion_FT_Materiales_Producir> listaMateriales;
                using (DapperContext contextmat = context.Clone() )
                {
                    // Applies the no-lock option to the query before the filter is added.
                    var tabla = contextmat.Select<Merlin_vw_Produccion_FT_Materiales_Producir>().WithNoLock(); ;
                    // Matches materials by their parent concept. An item with no materials yields
                    // an empty list.
                    listaMateriales = await tabla.Where(x => x.NumIdConceptoPadre == idItem).ToListAsync();

                }
                return listaMateriales;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the detail's UPCCode from the equivalent reference stored for its concept and
        /// third party. When the concept is not positive or no third party is set, the detail is
        /// left unchanged.
        /// </summary>
        public static async Task ArrimarReferenciaEquivalente(EngineDocument doc, IDetalleMovimiento Idet) 
        {
            try
            {
                if(Idet.NumIdConcepto > 0 && Idet.NumIdTercero != null)
                {
                    using (DapperContext newContext = doc.Context.Clone() )
                    {

                        // Det points to the same object as Idet, so the assignment below changes
                        // the caller's detail.
                        var Det = Idet;
                        // Takes the first matching code. When nothing matches, the default null
                        // replaces any previous UPCCode.
                        Det.UPCCode = await newContext.Select<EvvaRex_ReferenciasEquivalentesPorTercero>(s=>s.UPCCode).WithNoLock().Where(x => x.NumIdConcepto == Idet.NumIdConcepto && x.NumIdTercero == Idet.NumIdTercero).FirstOrDefaultAsync<string>();
                    }
                }


            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
