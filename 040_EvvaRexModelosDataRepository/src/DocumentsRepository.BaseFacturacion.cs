/*
 * Reads billing data for building new invoice lines, mostly with raw SQL run through Dapper on a
 * connection made from the Entity Framework context, plus a few Entity Framework queries. Invoice
 * lines come from two sources: price-list concepts, or existing orders, transactions or updates
 * that are copied with their taxes. The copied lines take a new document id and re-point to the
 * source through reference fields. Most SQL parameters come from an
 * AuxiliarBaseConsultaFacturacion, so the GetAux methods are meant to build that object before the
 * base queries run. Overloads without a context open their own and dispose it after the awaited
 * query completes.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using static EvvaRex.Modelos.Transaccional.Credentials;
using System;
using EvvaRex.BussinessObjects.DataRepository;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;
using System.Data;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Helpers;
using Dapper;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        /// <summary>
        /// Builds one credit line per price-list row for the requested concepts, then applies the
        /// quantities asked for. Failures are rethrown wrapped, unlike the document-based variant,
        /// which returns null.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionItemAsync(List<ItemFacturacion> idItems, int idListaPrecios, AuxiliarBaseConsultaFacturacion auxiliar, EvvaRexEntities context)
        {
            List<Merlin_Movimientos> mov = new List<Merlin_Movimientos>();

            // The connection belongs to this call and is disposed when the using block ends, after
            // the query has been awaited.
            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                try
                {
                    // Values the price list can't supply are fixed constants or come from
                    // auxiliar: amount 0, quantity 1, 'C' as the credit/debit flag. The document
                    // id fills both the document and cross-reference columns. The concept ids and
                    // list id are written into the WHERE text, not passed as parameters.
                    var command = @"SELECT  
  Cast(dbo.gep('IntIdEmpresa') as int ) AS IntIdEmpresa,  
  @NumIdContrato AS NumIdContrato,  
  @StrIdDocumento AS StrIdDocumento,  
  @StrIdDocumento AS StrIdDocumentoCruce,  
  L.NumIdPrecio,  
  0 AS NumValorFacturacion,  
  I.NumIdConcepto, 
  1 AS NumCantidad,  
  L.IntIdLista,  
  0 AS NumValor,  
  'C' AS StrIdCr_Db,  
  I.StrDescripcionConcepto AS StrObservacionConcepto,  
  @IntIdModulo AS IntIdModulo,  
  0 AS IntTipoRegistro, 
  @StrUsuarioGenera AS StrUsuarioGenera,  
  @DatFechaGenera AS DatFechaGenera,  
  NULL AS StrIdDocumentoReferencia,  
  NULL AS NumIdTransaccionReferencia,  
  I.IntIdUM,  
  '' AS StrListaCiclos,  
  0 AS IntDiasEnServicio, 
  0 AS NumPorcentajeDescuento,  
  0 AS NumValorMonedaTrans,  
  @IntIdMovimientoInv AS IntIdMovimientoInv,  
  Ld.NumValorFacturacion AS NumValorFacturacionDigitado,  
  @NumIdTerceroVendedor AS NumIdTerceroVendedor, 
  @IntIdConceptoTransaccional AS IntIdConceptoTransaccional  
FROM Merlin_ConceptosFacturacion AS I INNER JOIN merlin_ListaPreciosDetalle_Activa AS L ON I.NumIdConcepto = L.NumIdConcepto  
  INNER JOIN Merlin_ListaPreciosdetalle AS Ld ON L.NumIdPrecio = Ld.NumIdPrecio  
" +
                        $"WHERE(I.NumIdConcepto in ({EvvaRex.Modelos.Shared.Helpers.ListHelper.NumberListToString(idItems.Select(s => s.IdItem).ToList(), false, ",")})) AND(L.IntIdLista = {idListaPrecios}) ";

                    // Dapper matches each @ name in the SQL to the property of the same name on
                    // auxiliar.
                    mov = (await dpCx.QueryAsync<Merlin_Movimientos>(command, auxiliar, null, null, null)).ToList();

                    // The SQL returns quantity 1, which is replaced here by the Cantidad of the
                    // first ItemFacturacion with the same id. With items {IdItem 7, Cantidad 3}
                    // and {IdItem 7, Cantidad 5}, every row for concept 7 gets 3. A row whose
                    // concept has no matching item would throw here, but the WHERE clause only
                    // returns requested concepts.
                    mov.ForEach(m =>
                    { m.NumCantidad = idItems.Where(x => x.IdItem == m.NumIdConcepto).FirstOrDefault().Cantidad; });

                }
                catch (Exception ex)
                {
                    EstadoProceso estado = new EstadoProceso();
                    estado.AddInconsistencia("", "", ex, TipoInconsistencia.Excepcion, GrupoInconsistencias.FacturacionNueva);
                    // The method name goes in the message and the original error is kept as the
                    // inner exception.
                    throw new Exception($"{nameof(DocumentsRepository)}.{nameof(GetBaseFacturacionItemAsync)}()", ex);
                }

                return mov;
            }
        }


        /// <summary>
        /// Filters source rows by transaction id. An empty list returns null, not an empty list, so
        /// callers must check for null.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionFromDocsAsync(List<decimal> transIds, OrigenDelMovimiento origen, AuxiliarBaseConsultaFacturacion auxiliar, EvvaRexEntities context)
        {
            if (transIds.Count() == 0) return null;
            var tmpDocIds = EvvaRex.Modelos.Shared.Helpers.ListHelper.NumberListToString(transIds, false, ",");
            var whereClause = $"   where NumIdTransaccion in ({tmpDocIds}) \n";
            return await GetBaseFacturacionFromDocsAsync(whereClause, origen, auxiliar, context);
        }


        /// <summary>
        /// Filters source rows by document id. An empty list returns null.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionFromDocsAsync(List<string> docIds, OrigenDelMovimiento origen, AuxiliarBaseConsultaFacturacion auxiliar, EvvaRexEntities context)
        {
            if (docIds.Count() == 0) return null;
            // Doubling single quotes keeps each id inside its SQL string literal, so AB'1 becomes
            // AB''1. Null ids pass through as null.
            var tmpDocIds = EvvaRex.Modelos.Shared.Helpers.ListHelper.StringListToString(docIds.Select(d => d?.Replace("'", "''")).ToList(), true, "'", ",");
            var whereClause = $"   where StrIdDocumento in ({tmpDocIds}) \n";
            return await GetBaseFacturacionFromDocsAsync(whereClause, origen, auxiliar, context);
        }



        /// <summary>
        /// Runs the same filter against a movement table and its tax table, then attaches the taxes
        /// to the copied lines. Any error is recorded on auxiliar and null is returned.
        /// </summary>
        private static async Task<List<Merlin_Movimientos>> GetBaseFacturacionFromDocsAsync(string whereClause, OrigenDelMovimiento origen, AuxiliarBaseConsultaFacturacion auxiliar, EvvaRexEntities context)
        {

            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                try
                {
                    // Each origin maps to its movement table and matching tax table. An origin
                    // outside the three cases leaves both names empty, so the SQL fails and ends
                    // in the catch.
                    var tblOrigen = string.Empty;
                    var tblOrigenImp = string.Empty;
                    switch (origen)
                    {
                        case OrigenDelMovimiento.Pedidos: tblOrigen = "Merlin_Movimientos_Pedidos"; tblOrigenImp = "Merlin_Movimientos_Pedidos_Impuestos"; break;
                        case OrigenDelMovimiento.Transaccion: tblOrigen = "Merlin_Movimientos"; tblOrigenImp = "Merlin_Movimientos_Impuestos"; break;
                        case OrigenDelMovimiento.Novedades: tblOrigen = "Merlin_Movimientos_Novedades"; tblOrigenImp = "Merlin_Movimientos_Novedades_Impuestos"; break;
                    }

                    // Copies amounts, quantities, discounts and price data from the source rows.
                    // The document, contract, module, user, date, cost, warehouse and inventory
                    // fields come from auxiliar. The source document and transaction ids move into
                    // the Referencia columns.
                    var command = $@"   select 
         cast(dbo.gep('IntIdEmpresa') as int ) as IntIdEmpresa
       , @NumIdContrato as NumIdContrato 
       , @StrIdDocumento as StrIdDocumento 
       , @StrIdDocumento as StrIdDocumentoCruce 
        , NumIdPrecio 
       , NumValorFacturacion 
       , NumIdConcepto 
        , NumCantidad 
       , NumCantidadObsequio 
       , IntIdLista 
       , NumValor 
       , 'C' as StrIdCr_Db 
        , StrObservacionConcepto   
        , @IntIdModulo IntIdModulo 
       , 0 as IntTipoRegistro 
       , @StrUsuarioGenera as StrUsuarioGenera 
       , @DatFechaGenera DatFechaGenera 
       , StrIdDocumento as StrIdDocumentoReferencia 
       , NumIdTransaccion as NumIdTransaccionReferencia 
       , IntIdUM 
       , '' StrListaCiclos 
       , 0 IntDiasEnServicio 
       , NumPorcentajeDescuento 
        , NumValorDescuentoComercial 
        , NumValorMonedaTrans 
       , @NumCostoUnitaro as NumCostoUnitaro 
       , @NumCostoTotal as NumCostoTotal 
       , @IntIdBodega as IntIdBodega 
       , @IntIdMovimientoInv as IntIdMovimientoInv 
       , NumValorFacturacionDigitado 
       , NumIdTerceroVendedor 
       , @IntIdConceptoTransaccional as IntIdConceptoTransaccional 
       , IdProduccion as IdProduccionComanda 
       , RegistroConfirmado   
    from {tblOrigen} 
   {whereClause} 
";

                    List<Merlin_Movimientos> mov = (await dpCx.QueryAsync<Merlin_Movimientos>(command, auxiliar, null, null, null)).ToList();

                    command = $@" 
select 
       NumIdTransaccion 
       , @StrIdDocumento StrIdDocumento 
       , NumIdConcepto 
       , NumIdConcepto_Impuesto 
       , NumValor 
       , NumTasa 
       , NumValorImpuesto 
       , ValorImpuestoMonedaLocal 
       , BaseImpuestoMonedaLocal 
   from {tblOrigenImp} 
   {whereClause} 
";

                    // Taxes still carry their source NumIdTransaccion at this point, which the
                    // matching loop below depends on. Their document id is set to the new one from
                    // auxiliar.
                    List<Merlin_Movimientos_Impuestos> imp = (await dpCx.QueryAsync<Merlin_Movimientos_Impuestos>(command, auxiliar, null, null, null)).ToList();

                    if (origen == OrigenDelMovimiento.Novedades) //por vida o muerte se debe pasar el IdProduccion pero cuando es por novedades, no se debe pasar el idproduccion, por cualquier relacion falsa.
                    {
                        // ToList copies only the list, so the change still reaches the same
                        // movement objects held in mov.
                        mov.ToList().ForEach(m =>
                        {
                            m.IdProduccionComanda = null;
                            m.IntIdMovimientoInv = null;
                            m.IntIdBodega = null;
                        });
                    }

                    // Each tax attaches to the first movement whose reference equals the tax's
                    // transaction id. For example, a tax with NumIdTransaccion 57 goes to the line
                    // copied from transaction 57. A tax with no matching line gives a null tmpMov
                    // and throws, which ends in the catch.
                    foreach (var i in imp)
                    {
                        var tmpMov = mov.Where(x => x.NumIdtransaccionreferencia == i.NumIdTransaccion).FirstOrDefault();
                        if (tmpMov.Merlin_Movimientos_Impuestos == null)
                            tmpMov.Merlin_Movimientos_Impuestos = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Impuestos>();
                        tmpMov.Merlin_Movimientos_Impuestos.Add(i);
                        // Zeroing must come after the match above, because the match reads this
                        // same id.
                        i.NumIdTransaccion = 0; //en el detaller el NumIdTransaccion se debe setear en cero..
                    }

                    // The copied rows drop the source transaction id, which remains available in
                    // NumIdTransaccionReferencia.
                    mov.ForEach(m => { m.NumIdTransaccion = 0; });
                    return mov;
                }
                catch (Exception ex)
                {
                    // The error is recorded on auxiliar.EstadoValidar instead of being thrown, so
                    // callers see null and must inspect that state.
                    auxiliar.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Excepcion, GrupoInconsistencias.FacturacionNueva);
                }

                return null;
            }
        }






        /// <summary>
        /// Builds the POS billing parameter object for a third party. It reads the module's
        /// inventory movement id and the flex parameter IntIdConceptoTransaccional_POS into SQL
        /// variables, then returns one row built from Merlin_ParametrosEmpresa. The tercero id
        /// becomes NumIdContrato.
        /// </summary>
        public static async Task<AuxiliarBaseConsultaFacturacion> GetAuxFacturarPosByIdTerceroAsync(decimal idTercero, Modules module, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                // idTercero, the module number and usuario are written straight into the SQL text.
                // The two variables stay NULL when no module or parameter row matches.
                var command = @"  declare @mIntIdMovimientoInv int  
      , @mIntIdConceptoTransaccionalPos int" +
                                $"  select @mIntIdMovimientoInv = IntIdMovimientoInv from Merlin_Modulos where intidmodulo = {(int)module}" +
                              "  select @mIntIdConceptoTransaccionalPos = NumValue from Merlin_parametrosEmpresa_Flex where StrNombreParametro = 'IntIdConceptoTransaccional_POS'" +
                              "  select IntIdEmpresa , " +
                                  $"      {idTercero} as NumIdContrato , " +
                                  $"      {(int)module} as IntIdModulo , " +
                              "      " + usuario + @" StrUsuarioGenera , 
      getdate() DatFechaGenera , 
      @mIntIdMovimientoInv as IntIdMovimientoInv , 
      @mIntIdConceptoTransaccionalPos as IntIdConceptoTransaccional
        from Merlin_ParametrosEmpresa ";
                // Only the first row is used, and the result is null when Merlin_ParametrosEmpresa
                // is empty.
                var auxiliar = (await dpCx.QueryAsync<AuxiliarBaseConsultaFacturacion>(command)).FirstOrDefault();
                return auxiliar;
            }
        }



        /// <summary>
        /// Same as the tercero version, but the contract and generating user come from an existing
        /// billing document header. The result is null when no header has that document id.
        /// </summary>
        public static async Task<AuxiliarBaseConsultaFacturacion> GetAuxFacturarPosByDocIdAsync(string idDoc, Modules module, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                var command = @"  declare @mIntIdMovimientoInv int  
      , @mIntIdConceptoTransaccionalPos int" +
                                $"  select @mIntIdMovimientoInv = IntIdMovimientoInv from Merlin_Modulos where intidmodulo = {(int)module}" +
                              "  select @mIntIdConceptoTransaccionalPos = NumValue from Merlin_parametrosEmpresa_Flex where StrNombreParametro = 'IntIdConceptoTransaccional_POS'" +
                              "  select IntIdEmpresa ,  " +
                              "      NumIdContrato , " +

                                  $"      {(int)module} as IntIdModulo , " +

                              "      StrUsuarioGenera , " +
                              "      getdate() DatFechaGenera , " +
                              "      @mIntIdMovimientoInv as IntIdMovimientoInv , " +
                              "      @mIntIdConceptoTransaccionalPos as IntIdConceptoTransaccional" +
                              "  from Merlin_MovimientoDocumentosFacturacion_Enc " +
                              " where StrIdDocumento = @StrIdDocumento";
                // The document id is passed as a Dapper parameter, not inlined.
                var auxiliar = (await dpCx.QueryAsync<AuxiliarBaseConsultaFacturacion>(command, new { StrIdDocumento = idDoc })).FirstOrDefault();
                return auxiliar;
            }
        }







        /// <summary>
        /// The context lives only for this call. The await inside the using matters: returning the
        /// task unawaited would dispose the context before the query runs.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetDetalleFacturasAsync(List<string> idDocs)
        {
            using (var context = Db)
            {
                return await GetDetalleFacturasAsync(idDocs, context);
            }
        }
        /// <summary>
        /// Loads saved lines for the given documents with their taxes eagerly included. Entity
        /// Framework turns Contains into an IN filter, and an empty list gives an empty result.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetDetalleFacturasAsync(List<string> idDocs, EvvaRexEntities context)
        {
            return await context.Merlin_Movimientos
                                .Include(i => i.Merlin_Movimientos_Impuestos)
                                .Where(x => idDocs.Contains(x.StrIdDocumento))
                               .ToListAsync();
        }


        public static async Task<List<IDetalleMovimiento>> GetTransaccionAsync(OrigenDelMovimiento origen, decimal[] idTransaccion)
        {
            using (var context = Db)
            {
                return await GetTransaccionAsync(origen, idTransaccion, context);
            }
        }




        /// <summary>
        /// Loads movements with their taxes from the table that matches the origin, and returns
        /// them through the shared IDetalleMovimiento interface. Any other origin returns null.
        /// </summary>
        public static async Task<List<IDetalleMovimiento>> GetTransaccionAsync(OrigenDelMovimiento origen, decimal[] idTransaccion, EvvaRexEntities context)
        {
            switch (origen)
            {
                case OrigenDelMovimiento.Transaccion:
                    var mov = await context.Merlin_Movimientos
                                .Include(i => i.Merlin_Movimientos_Impuestos)
                                .Where(x => idTransaccion.Contains(x.NumIdTransaccion))
                               .ToListAsync();

                    return new List<IDetalleMovimiento>(mov);

                case OrigenDelMovimiento.Pedidos:
                    var movp = await context.Merlin_Movimientos_Pedidos
                              .Include(i => i.Merlin_Movimientos_Pedidos_Impuestos)
                              .Where(x => idTransaccion.Contains(x.NumIdTransaccion))
                             .ToListAsync();

                    return new List<IDetalleMovimiento>(movp);

                case OrigenDelMovimiento.Novedades:
                    var movN = await context.Merlin_Movimientos_Novedades
                              .Include(i => i.Merlin_Movimientos_Novedades_Impuestos)
                              .Where(x => idTransaccion.Contains(x.NumIdTransaccion))
                             .ToListAsync();

                    return new List<IDetalleMovimiento>(movN);

                default: return null;
            }
        }



        /// <summary>
        /// Runs two dependent queries: the price row first, then the taxes for that price's concept
        /// within the given module.
        /// </summary>
        public static async Task<ParametrosCalculoImpuestos> GetParametrosCalculoImpuestos(decimal idPrecio, Modules modulo, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                ParametrosCalculoImpuestos parametros = new ParametrosCalculoImpuestos();

                var command = @"select NumValorFacturacion, BitImpuestosIncluidos , NumIdConcepto 
  from Merlin_ListaPreciosdetalle 
where NumIdPrecio = @NumIdPrecio";
                // Precio is null when no price row has this id, and the next query would then fail
                // reading its NumIdConcepto.
                parametros.Precio = (await dpCx.QueryAsync<ParametrosPrecio>(command, new { NumIdPrecio = idPrecio })).FirstOrDefault();


                command = @"select NumTasaImpuesto , StrTipoBase , NumIdConcepto_Impuesto 
   from Merlin_vw_Impuestos_x_ConceptoModulo 
  where IntIdModulo = @IntIdModulo and NumIdConcepto = @NumIdConcepto ";
                // Only the concept from the first price row is used, paired with the module
                // number.
                parametros.Impuestos = (await dpCx.QueryAsync<ParametrosPrecioImpuesto>(command, new { IntIdModulo = (int)modulo, parametros.Precio.NumIdConcepto })).ToList();

                return parametros;
            }
        }


        /// <summary>
        /// Finds the contract behind a billing document. The query maps its id, name and
        /// payment-term days onto the Key, DisplayField and AditionalField of the search result,
        /// and returns null when the document has no header.
        /// </summary>
        public static async Task<SearchResultsB> GetInfoTerceroByDocIdAsync(string idDocumento, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                var cmd = @"select NumIdContrato [Key] 
       , StrNombreUsuario DisplayField 
       , IntPlazoPagodias AditionalField 
  from Merlin_Contratos 
where NumIdContrato in (select NumIdContrato 
                              from Merlin_MovimientoDocumentosFacturacion_Enc 
                              where StrIdDocumento = @StrIdDocumento)";
                var result = (await dpCx.QueryAsync<SearchResultsB>(cmd, new { StrIdDocumento = idDocumento })).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// Returns the resolution linked to the document type whose resolution is marked active, or
        /// null if there is none. With several active ones, the query sets no order, so any one of
        /// them may come back.
        /// </summary>
        public static async Task<int?> GetResolucionFacturacionByIdTipoDocAsync(int idTipoDocumento)
        {
            int? idResolucion;
            // The context comes from DbNoDetectChanges and is disposed once the awaited query
            // returns.
            using (var context = DbNoDetectChanges)
            {
                idResolucion = await context.Merlin_TiposDocumentos_Resoluciones_x_Documento
                            .Where(x => x.IntIdDocumento == idTipoDocumento && x.Merlin_TiposDocumentos_Resoluciones.BitActiva == true)
                           .Select(s => s.IntIdResolucion)
                           .FirstOrDefaultAsync();
            }
            return idResolucion;
        }

        /// <summary>
        /// Synchronous form that opens its own context and passes it to the overload that takes
        /// one.
        /// </summary>
        public static int? GetResolucionFacturacionByIdTipoDoc(int idTipoDocumento)
        {
            using (var context = DbNoDetectChanges)
            {
                return GetResolucionFacturacionByIdTipoDoc(idTipoDocumento, context);
            }
        }
    }
}
