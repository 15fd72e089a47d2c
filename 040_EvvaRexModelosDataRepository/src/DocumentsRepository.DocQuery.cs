/*
 * Builds an Entity Framework 6 query for document header rows whose StrIdDocumento matches a given
 * id, choosing which related data to eager-load from the origin that DocumentsRepositoryHelper
 * derives from that id. Each known origin loads a different set of line collections and lookups,
 * and can also keep only headers that have a line with a given concept. The result is an
 * unexecuted IQueryable that the caller composes further or enumerates while the context is still
 * alive. An undetermined origin throws instead of returning a query.
 */
#region Usings

using AutoMapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity;
using System.Linq;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Transactions;

#endregion Usings

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        /// <summary>
        /// Returns a deferred query: no database round trip happens here. IdItem above zero adds a
        /// line-concept condition. AsNoTracking chooses whether the loaded entities are attached to
        /// the context.
        /// </summary>
        private static IQueryable<Merlin_MovimientoDocumentosFacturacion_Enc> GetDocQuery(string DocId, decimal IdItem, EvvaRexEntities context, bool AsNoTracking)
        {
            // The origin is derived from the document id alone, so the same DocId always selects
            // the same branch below.
            var origen = DocumentsRepositoryHelper.AsignarOrigenMov(DocId);
            IQueryable<Merlin_MovimientoDocumentosFacturacion_Enc> p_LstIQ_contenedorMovimientosEnc;
            // With AsNoTracking the returned entities are not tracked by the context, so changes
            // made to them are not saved by SaveChanges on this context.
            if (AsNoTracking)
                p_LstIQ_contenedorMovimientosEnc = context.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking();
            else
                p_LstIQ_contenedorMovimientosEnc = context.Merlin_MovimientoDocumentosFacturacion_Enc;

            // Each case replaces the query with one that adds Include paths and a Where. Any other
            // origin value reaches the default branch and returns the base set with no Include and
            // no filter.
            switch (origen)
            {
                case OrigenDelMovimiento.Novedades:
                    // Zero or negative IdItem means no line filter. For example, IdItem 15 keeps
                    // the header only if one of its Merlin_Movimientos_Novedades rows has
                    // NumIdConcepto 15. IdItem 0 keeps it whatever its lines are.
                    if (IdItem > 0)
                    {
                        // Include with Select loads a nested navigation for every element of the
                        // collection. The Any in the Where filters headers only, so a matching
                        // header still comes back with all of its lines loaded, not just the
                        // matching one.
                        p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc
                        .Include(x => x.Merlin_ParametrosEmpresa_CentrosDeCosto)
                        .Include(x => x.Merlin_Movimientos_Novedades.Select(i => i.Merlin_Movimientos_Novedades_Impuestos))
                        .Include(x => x.Merlin_Movimientos_Novedades.Select(i => i.Merlin_INV_Bodegas))
                        .Include(x => x.Merlin_Movimientos_Novedades.Select(u => u.Merlin_UnidadesDeMedida))
                        .Include(x => x.Merlin_Movimientos_Novedades)
                        .Include(i => i.Merlin_MonedaTransaccion)
                        .Include(i => i.Merlin_ProyectosDelCliente)
                        .Include(i => i.Merlin_ListasPrecios)
                        .Include(i => i.Merlin_ConceptosTransaccionales)
                        .Include(i => i.Merlin_Contratos_Vendedor)
                        .Include(i => i.Merlin_TiposDocumentos)
                        .Include(i => i.Merlin_Contratos)
                        .Include(i => i.Merlin_ContratosShipTo)
                        .Include(i => i.Merlin_Modulos.Merlin_ParametrosEmpresa_x_Modulo.Select(p => p.Merlin_ParametrosEmpresa))
                        .Where(x => x.StrIdDocumento == DocId
                            && x.Merlin_Movimientos_Novedades.Any(it => it.NumIdConcepto == IdItem));
                    }
                    else
                    {
                        // Same eager-load set as the filtered branch above, so callers get the
                        // same object graph whether or not IdItem is given.
                        p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc.Include(x => x.Merlin_ParametrosEmpresa_CentrosDeCosto)
                        .Include(x => x.Merlin_Movimientos_Novedades.Select(i => i.Merlin_Movimientos_Novedades_Impuestos))
                        .Include(x => x.Merlin_Movimientos_Novedades.Select(i => i.Merlin_INV_Bodegas))
                        .Include(x => x.Merlin_Movimientos_Novedades.Select(u => u.Merlin_UnidadesDeMedida))
                        .Include(x => x.Merlin_Movimientos_Novedades)
                        .Include(i => i.Merlin_MonedaTransaccion)
                        .Include(i => i.Merlin_ProyectosDelCliente)
                        .Include(i => i.Merlin_ListasPrecios)
                        .Include(i => i.Merlin_ConceptosTransaccionales)
                        .Include(i => i.Merlin_Contratos_Vendedor)
                        .Include(i => i.Merlin_TiposDocumentos)
                        .Include(i => i.Merlin_Contratos)
                        .Include(i => i.Merlin_ContratosShipTo)
                        .Include(i => i.Merlin_Modulos.Merlin_ParametrosEmpresa_x_Modulo.Select(p => p.Merlin_ParametrosEmpresa))
                        .Where(x => x.StrIdDocumento == DocId);
                    }
                    break;

                case OrigenDelMovimiento.Inventarios:
                    // Unlike the other cases, the Include paths here are applied once before
                    // branching. The Where added afterwards composes onto the same query, so the
                    // result matches doing both together.
                    p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc
                        .Include(x => x.Merlin_ParametrosEmpresa_CentrosDeCosto)
                        .Include(x => x.Merlin_Movimientos_Otros)
                        .Include(x => x.Merlin_Movimientos.Select(i => i.Merlin_INV_Bodegas))
                        .Include(x => x.Merlin_Movimientos.Select(i => i.Merlin_INV_Bodegas_Para))
                        .Include(x => x.Merlin_Movimientos.Select(i => i.Merlin_Movimientos_Impuestos))
                        .Include(x => x.Merlin_Movimientos.Select(u => u.Merlin_UnidadesDeMedida))
                        .Include(x => x.Merlin_Movimientos.Select(s => s.Merlin_Tercero_Detalle))
                        .Include(x => x.Merlin_Movimientos)
                        .Include(s => s.Merlin_MonedaTransaccion)
                        .Include(s => s.Merlin_ProyectosDelCliente)
                        .Include(s => s.Merlin_ConceptosTransaccionales)
                        .Include(s => s.Merlin_TiposDocumentos)
                        .Include(s => s.Merlin_Contratos)
                        .Include(s => s.Merlin_ContratosShipTo)
                        .Include(i => i.Merlin_Modulos.Merlin_ParametrosEmpresa_x_Modulo.Select(p => p.Merlin_ParametrosEmpresa));

                    // The concept condition here tests Merlin_Movimientos, the same collection
                    // whose nested navigations are eager-loaded above.
                    if (IdItem > 0)
                    {
                        // The headers kept are those with id DocId and at least one
                        // Merlin_Movimientos row whose NumIdConcepto equals IdItem.
                        p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc
                        .Where(x => x.StrIdDocumento == DocId && x.Merlin_Movimientos.Any(it => it.NumIdConcepto == IdItem));
                    }
                    else
                    {
                        p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc.Where(x => x.StrIdDocumento == DocId);
                    }
                    break;

                case OrigenDelMovimiento.Vtapedidos:
                    if (IdItem > 0)
                    {
                        // Lines in this case are reached through the single
                        // Merlin_MovimientoDocumentos_Pedidos_Enc reference on the header rather
                        // than a collection on the header itself. Includes and the concept test
                        // both go through that reference.
                        p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc
                        .Include(x => x.Merlin_ParametrosEmpresa_CentrosDeCosto)
                        .Include(x => x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Select(i => i.Merlin_Movimientos_Pedidos_Impuestos))
                        .Include(x => x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Select(u => u.Merlin_UnidadesDeMedida))
                        .Include(x => x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos)
                        .Include(i => i.Merlin_MonedaTransaccion)
                        .Include(i => i.Merlin_ListasPrecios)
                        .Include(i => i.Merlin_ConceptosTransaccionales)
                        .Include(i => i.Merlin_TiposDocumentos)
                        .Include(i => i.Merlin_Contratos)
                        .Include(i => i.Merlin_ContratosShipTo)
                        .Include(i => i.Merlin_Modulos.Merlin_ParametrosEmpresa_x_Modulo.Select(p => p.Merlin_ParametrosEmpresa))
                        .Where(x => x.StrIdDocumento == DocId
                            && x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Any(it => it.NumIdConcepto == IdItem));
                    }
                    else
                    {
                        // Same includes as the filtered branch, restricted only by document id.
                        p_LstIQ_contenedorMovimientosEnc = p_LstIQ_contenedorMovimientosEnc.Include(x => x.Merlin_ParametrosEmpresa_CentrosDeCosto)
                        .Include(x => x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Select(i => i.Merlin_Movimientos_Pedidos_Impuestos))
                        .Include(x => x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Select(u => u.Merlin_UnidadesDeMedida))
                        .Include(x => x.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos)
                        .Include(i => i.Merlin_MonedaTransaccion)
                        .Include(i => i.Merlin_ListasPrecios)
                        .Include(i => i.Merlin_ConceptosTransaccionales)
                        .Include(i => i.Merlin_TiposDocumentos)
                        .Include(i => i.Merlin_Contratos)
                        .Include(i => i.Merlin_ContratosShipTo)
                        .Include(i => i.Merlin_Modulos.Merlin_ParametrosEmpresa_x_Modulo.Select(p => p.Merlin_ParametrosEmpresa))
                        .Where(x => x.StrIdDocumento == DocId);
                    }
                    break;

                case OrigenDelMovimiento.SINDEFINIR:
                    // The error message is built from a localized resource format with DocId
                    // inserted, so the caller can see which id could not be classified.
                    throw new EvvaRexException(string.Format(Errores.REPOSITORY_NoSePudoDeterminarElOrigenDelDocumento, DocId));

                default:
                    break;
            }

            // Enumerating the result after the context is disposed fails, because the query runs
            // against that context.
            return p_LstIQ_contenedorMovimientosEnc;
        }
    }
}
