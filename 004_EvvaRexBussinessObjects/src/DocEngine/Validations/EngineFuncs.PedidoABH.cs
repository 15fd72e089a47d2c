using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvvaRex.Modelos.Shared.Extensions;





using Docker.DotNet.Models;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;

using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using BO = EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Logging;
using System.Threading.Tasks;
using System.Net.NetworkInformation;


using Microsoft.Extensions.Logging;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Modelos.Shared.Printing;
using Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables = EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables;



namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Clase que utiliza el motor de documentos para resolver funciones especificas de los procesos
    /// con base en el tipo de documento
    /// </summary>
    public static partial class EngineFuncs
    {
        #region INTERFAZ DE PRODUCCION
        /// <summary>
        /// Obtiene y retorna un listado de registros de la tabla de componentes variables en la comanda, sobre la base de tabla podrian generarse coincidencias que ocasionen incobsistencias
        /// de los resultados, puesto que aqui se permite que para un mismo item y material aparescan registros ambigüos, 
        /// me refiero que, el registro facturacion exista y a la vez no, por tanto, los resultados se calculan en la capa sintactica de los resultados sql, de tal modo que los datos retornados semánticamente son correctos por este motivo
        /// el query base retorna variaciones de la misma entidad.
        /// </summary>
        /// <param name="idDocumento">Clave maestro del pedido de venta</param>
        /// <returns></returns>
        public static async Task<List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda>> GetComponentesVariablesComandaByDocAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {

                return await dpCx.Select<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesComanda>().Where(x => x.StrIdDocumento == idDocumento).ToListAsync();
            }
        }

        public static async Task<List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>> GetComponentesKitProduccionImprimiblesAsync(decimal idItem, DapperContext context)
        {
            string strImprimible = "S";
            using (var dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit>()
                        .Where(x => x.NumIdItem == idItem && x.BitActivo == true && x.StrImprimible == strImprimible)
                        .ToListAsync();
            }
        }

        /// <summary>
        /// Genera la comanda de un pedido
        /// </summary>
        /// <param name="idPedido">Clave maestro del pedido de venta</param>
        /// <param name="printVersion">Indica si la comanda es para cliente, planta o la que generó el cliente</param>
        /// <param name="context">Contexto de datos</param>
        /// <returns></returns>
        public static async Task<EstadoProceso> GenerarComandaAsync(string idPedido, PrintVersionOptions printVersion, DapperContext context, ComandaPrintDispatch dispatch = ComandaPrintDispatch.LocalSystem)
        {
            var estado = new EstadoProceso(idPedido);
            using (var dpCx = Cx.Clone(context))
            {
                await ConstruirComandaAsync(idPedido, printVersion, dpCx);

                switch (dispatch) {
                    case ComandaPrintDispatch.LocalSystem:
                        EvvaRexTasksForMerlinBO print = new EvvaRexTasksForMerlinBO();
                        await print.ImprimirComandaAsync(idPedido, printVersion, dpCx);

                        estado.JoinSimple(print.EstadoValidar);
                        break;

                    case ComandaPrintDispatch.NetworkPrint:
                        bool bitImprimirComanda = await Cache.GetParmAsync<bool>("BitImprimirComanda", dpCx);
                        if (bitImprimirComanda)
                        {
                           var networkResult = await PrintOrchestrator.ImprimirComandaNetworkAsync(idPedido, printVersion, dpCx);
                            estado.JoinSimple(networkResult.Estado);
                        }
                        break;

                    case ComandaPrintDispatch.None:
                        break;
                }
            }

            return estado;
        }

        /// <summary>
        /// Indica si el flujo de impresión de comanda después de ConfirmarPedidoABH corresponde al caller.
        /// </summary>
        /// <param name="tipoUbicacion">
        /// Valor del campo StrTipoubicacion de Merlin_BR_Ubicaciones.H = Restaurante, A = Autoservicio.
        /// </param>
        public static bool RequiresCallerComandaPrintAfterConfirm(string tipoUbicacion)
        {
            // Only self-service locations ("A") return false; any other value, including null or
            // an empty string, makes the caller responsible for printing the kitchen order after
            // confirmation.
            return tipoUbicacion != "A";
        }

        #endregion

        /// <summary>
        /// Elimina una linea del pedido por su clave de transacción
        /// </summary>
        /// <param name="idTransaccion"></param>
        /// <returns></returns>
        public static async Task<EstadoProceso> DeleteItemPedidoByIdTransaccion(EngineDocument doc, decimal idTransaccion, DapperContext context)
        {
            var estado = new EstadoProceso();
            var comandaDelDetalle = (await GetComponentesVariablesComandaByDocAsync(doc.Header.StrIdDocumento, context))
                            .Where(x => x.NumIdTransaccion == idTransaccion)
                            .FirstOrDefault();

            // The order-line component record is looked up before the line is deleted, because
            // afterwards the line's transaction key may no longer resolve against the
            // kitchen-order view.
            estado = await doc.DeleteDetalleById(idTransaccion);

            // When the line had no variable-component record, only the line itself is removed; the
            // plate and kitchen-order steps are skipped.
            if (comandaDelDetalle != null)
            {
                var itemPlaca = await doc.GetDetallePlacaFromComandaAsync(comandaDelDetalle);

                //Se quita la placa primero por la cascada de la relacion
                if (itemPlaca != null)
                    estado.JoinSimple(await doc.DeleteDetalleById(itemPlaca.NumIdTransaccion));

                //Se quita el registro de la comanda al final
                comandaDelDetalle.MarcarSoloUpdate();
                // The kitchen-order record is marked update-only and remembered rather than
                // deleted, so it is handled after the plate line that depends on it.
                estado.JoinSimple(await doc.RecordarUpdateAsync(comandaDelDetalle));
            }

            if (doc.EsPOS)
            {
                // For POS documents the equipment transport linked to the deleted line is looked
                // up through its parent transaction; a null or zero key means there is no POS item
                // to remove.
                var idTransporteConsumo = await doc.GetTransporteIdDesdePadre(idTransaccion);

                if (idTransporteConsumo.HasValue  && idTransporteConsumo>0)
                {
                    // Only the first transport record of the POS equipment type is used; if
                    // several exist, the rest are left in place.
                    var posItem = (await TransporteRepository.GetTransporteDocumentoByIdAsync(
                                    idTransporteConsumo.Value, (int)GeneralEnums.TipoTransporteMercancia.EquipoPOS, context))
                                    .FirstOrDefault();

                    //Se quita el item POS
                    if (posItem != null)
                        estado.JoinSimple(await doc.DeleteDetalleById(posItem.NumIdTransaccion));
                }
            }

            return estado;
        }


        #region KARDEX
        /// <summary>
        /// Obtiene y retorna un listado de registros de la tabla de componentes variables, sobre la base de tabla podrian generarse coincidencias que ocasionen incobsistencias
        /// de los resultados, puesto que aqui se permite que para un mismo item y material aparescan registros ambigüos, 
        /// me refiero que, el registro facturacion exista y a la vez no, por tanto, los resultados se calculan en la capa sintactica de los resultados sql, de tal modo que los datos retornados semánticamente son correctos por este motivo
        /// el query base retorna variaciones de la misma entidad.
        /// </summary>
        /// <param name="idDocumento">Clave maestro del pedido de venta</param>
        /// <returns></returns>
        public static async Task<List<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>> GetComponentesVariablesByDocAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {

                // This query runs on the caller's context, not on the cloned one opened above.
                return await context.Select<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>().Where(x => x.StrIdDocumento == idDocumento).ToListAsync();
            }
        }


        /// <summary>
        /// Este método convierte la validacion de inventario negativo que realiarían
        /// comandas en un proceso posible. Sobre base en la configuración aplicada
        /// a partir del tipo de documento que se realiza.
        /// </summary>
        /// <returns></returns>
        public static async Task ProbarInvNegativoComandaAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            using (var dpCx = Cx.Clone(doc.Context))
            {
                //Calcula el consumo del detalle en el documento
                decimal consumoItem = doc.Detail.Where(x => x.NumIdConcepto == det.NumIdConcepto).Sum(s => s.NumCantidadDigitada) ?? 0;

                var bodega = await Inventario.InvFuncs.GetBodegaByIdAsync(doc.Header.IntIdBodega.GetValueOrDefault(), dpCx);

                //Verifica si la bodega permite saldos negativos
                if (bodega.BitNoPermitirNegativos && det.Merlin_ConceptosFacturacion.BitControlInventario)
                {
                    //Consulta el item en el inventario en esta bodega                                                             
                    var inv = await InventariosRepository.GetInventoryByItemStore(det.NumIdConcepto, bodega.IntIdBodega, dpCx)
                              ?? new Merlin_INV_MaestroInventarios { NumCantidad = 0 };

                    //Vincula la unidad manejada en el inventario                    
                    det.Merlin_UnidadesDeMedida = det.Merlin_UnidadesDeMedida ?? await Cache.GetAsync<Merlin_UnidadesDeMedida>(det.IntIdUM, dpCx);
                    // Stock of 5 with consumption of 6 gives -1 and flags the error; a result of
                    // exactly 0 is accepted.
                    det.EstadoValidar.HandleError(inv.NumCantidad - consumoItem < 0,
                        Errors.INVENTARIOS_LaBodegaNoPermiteNegativos,
                        new object[] {
                            bodega.StrNombreBodega.Trim(),
                            inv.NumCantidad,
                            det.Merlin_UnidadesDeMedida.StrCodigoUM });
                }

            }
        }
        #endregion


        #region REPOSITORIO TEMPORAL DE CONFIGURACION DE ENGINEDOC
        /// <summary>
        /// Agrega un item recibido desde la API al documento y asigna los valores de su detalle
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="item"></param>
        /// <param name="dpCx"></param>
        /// <returns></returns>
        public static async Task<MovimientoBase> AddItemToDoc(EngineDocument doc, ItemModel item, DapperContext dpCx)
        {

            // The request source is set to Api before the item is added, so that AddItem and later
            // validations run with the API source.
            doc.RequestSource = RequestSource.Api;
            var movimientoBase = await AddItem(
                            doc,
                            item.DetalleBase.NumIdConcepto,
                            item.DetalleBase.NumCantidadDigitada ?? item.DetalleBase.NumCantidad,
                            0,
                            doc.Header.NumIdContrato,
                            await Cache.GetParmAsync<decimal?>("NumIdConceptoEmpaqueStandar", dpCx),
                            false,
                            item.DetalleBase.NumIdtransaccionParent);

            // The ticket id is copied only when positive, so a zero or null value leaves whatever
            // AddItem assigned.
            if (item.DetalleBase.TicketId > 0) movimientoBase.TicketId = item.DetalleBase.TicketId;

            // Detail data is assigned and validated before the reference and billed value are set,
            // so those two values are applied last.
            await AssignDetailDataAndValidate(doc, movimientoBase, item);

            //Agregar la referencia de pedido, si viene

            if (!item.DetalleBase.StrIdDocumentoreferencia.IsNullOrEmptyOrWhiteSpace())
            {
                int idConceptoServicio = await Cache.GetParmAsync<int>("ParqueaderoIntIdConceptoServicio", dpCx);

                // A reference on the parking service item is routed to the parking open-sale
                // logic; a zero or unset parameter sends every reference to the plain field.
                if (idConceptoServicio > 0 && movimientoBase.NumIdConcepto == idConceptoServicio)
                {
                    await Parking.SetPosOpenSaleLinePedidoReferenceAsync(doc, movimientoBase, item.DetalleBase.StrIdDocumentoreferencia, dpCx);
                }
                else
                {
                    // The reference is trimmed before it is stored; whitespace-only references
                    // were already skipped above.
                    await SetDetailValue(doc, movimientoBase, nameof(Merlin_Movimientos.StrIdDocumentoreferencia), item.DetalleBase.StrIdDocumentoreferencia.Trim());
                }

            }

            // A billed value is written only when positive; zero or null keeps the value computed
            // when the item was added.
            if (item.DetalleBase.NumValorFacturacionDigitado > 0)
            {
                await SetDetailValue(doc, movimientoBase, nameof(Merlin_Movimientos.NumValorFacturacionDigitado), item.DetalleBase.NumValorFacturacionDigitado);
            }

            return movimientoBase;
        }

        /// <summary>
        /// Sets on the new line each field that the request lists in FieldsToUpdate, with the
        /// request's value; the engine validates each one as if it were typed.
        /// </summary>
        static async Task AssignDetailDataAndValidate(EngineDocument doc, MovimientoBase movimientoBase, ItemModel item)
        {
            var valores = (item.DetalleBase.FieldsToUpdate ?? new List<string>())
                .Select(campo => new KeyValuePair<string, object>(campo, Funcs.GetValueByPropertyName(item.DetalleBase, campo)))
                .ToList();
            await SetDetailValues(doc, movimientoBase, valores);
        }


        #region DETALLE DE PRODUCCION
        /// <summary>
        /// Obtiene el detalle de producción a partir del campo idproduccion
        /// </summary>
        /// <param name="idProduccion"></param>
        /// <returns></returns>
        public static async Task<List<DocumentoDetalleBaseProduccion>> GetDetalleProduccionByIdProduccionAsync(string idProduccion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = QueryBaseDetalleproduccion();
                // The filter is appended to the base query, which must end without a WHERE clause
                // for this concatenation to be valid.
                cmd += " where mov.IdProduccion = @IdProduccion";
                return (await dpCx.QueryAsync<DocumentoDetalleBaseProduccion>(
                    cmd,
                    new Type[] { typeof(DocumentoDetalleBaseProduccion), typeof(Merlin_ConceptosFacturacion) },
                    obs =>
                    {
                        var det = (DocumentoDetalleBaseProduccion)obs[0];
                        // Because of the left join, the material columns may be null when the
                        // material item does not exist.
                        det.ItemMaterial = (Merlin_ConceptosFacturacion)obs[1];

                        return det;
                    },
                    param: new { idProduccion },
                    splitOn: "_SplitPoint_"
                    )).ToList();
            }
        }

        /// <summary>
        /// Obtiene el detalle de producción a partir de la clave maestro del documento pedido.
        /// </summary>
        /// <param name="idDocumento"></param>
        /// <returns></returns>
        public static async Task<List<DocumentoDetalleBaseProduccion>> GetDetalleProduccionByIdDocumento(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = QueryBaseDetalleproduccion();
                cmd += " where mov.StrIdDocumento = @IdDocumento";
                return (await dpCx.QueryAsync<DocumentoDetalleBaseProduccion>(
                    cmd,
                    new Type[] { typeof(DocumentoDetalleBaseProduccion), typeof(Merlin_ConceptosFacturacion) },
                    obs =>
                    {
                        var det = (DocumentoDetalleBaseProduccion)obs[0];
                        det.ItemMaterial = (Merlin_ConceptosFacturacion)obs[1];

                        return det;
                    },
                    param: new { IdDocumento = idDocumento },
                    splitOn: "_SplitPoint_"
                    )).ToList();
            }
        }
        /// <summary>
        /// Base query para obtener el detalle de producción o BOM.
        /// </summary>
        /// <returns></returns>
        static string QueryBaseDetalleproduccion()
        {
            // The _SplitPoint_ column has to stay between the movement columns and the item
            // columns, or the multi-mapping in the callers will assign the columns to the wrong
            // object.
            return @"
select      
    mov.NumIdTransaccion, 
    mov.NumIdConcepto, 
    mov.NumCantidadConcepto, 
    mov.NumIdConceptoMaterial, 
    mov.IntIdUmConsumoEstandar, 
    mov.IdProduccion, 
    mov.IntIdBodega, 
    mov.StrIdDocumento, 
    mov.IdFichatecnica,
    '_SplitPoint_' as _SplitPoint_,
    itm.StrDescripcionConcepto
    from Merlin_Movimientos_Produccion as mov 
        left outer join Merlin_ConceptosFacturacion as itm 
            on mov.NumIdConceptoMaterial = itm.NumIdConcepto
";
        }

        #endregion

        #region CONDICIONES COMERCIALES PEDIDO
        /// <summary>
        /// Obtiene las condiciones comerciales de pedido a partir de la clave maestro de la linea de detalle pedido
        /// </summary>
        /// <param name="numIdtransaccion"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_BR_Condiciones_x_Pedido>> GetCondicionesPedidoByIdTransaccionAsync(decimal numIdtransaccion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = QueryBaseDetalleCondiciones();
                // The filter is appended after the join, so the base query must not contain its
                // own WHERE clause.
                cmd += " where cond.NumIdTransaccion = @NumIdTransaccion";
                return (await dpCx.QueryAsync<Merlin_BR_Condiciones_x_Pedido>(
                    cmd,
                    new Type[] { typeof(Merlin_BR_Condiciones_x_Pedido), typeof(Merlin_BR_Condiciones_Item) },
                    obs =>
                    {
                        var det = (Merlin_BR_Condiciones_x_Pedido)obs[0];
                        det.Merlin_BR_Condiciones_Item = (Merlin_BR_Condiciones_Item)obs[1];

                        return det;
                    },
                    param: new { NumIdTransaccion = numIdtransaccion },
                    splitOn: "SplitPoint"
                    )).ToList();
            }
        }

        /// <summary>
        /// Obtiene las condiciones comerciales de pedido a partir de la clave maestro del documento pedido
        /// </summary>
        /// <param name="idDocumento"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_BR_Condiciones_x_Pedido>> GetCondicionesPedidoByIdPedidoAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                string cmd = QueryBaseDetalleCondiciones();
                cmd += " where cond.StrIdDocumento = @StrIdDocumento";
                return (await dpCx.QueryAsync<Merlin_BR_Condiciones_x_Pedido>(
                    cmd,
                    new Type[] { typeof(Merlin_BR_Condiciones_x_Pedido), typeof(Merlin_BR_Condiciones_Item) },
                    obs =>
                    {
                        var det = (Merlin_BR_Condiciones_x_Pedido)obs[0];
                        det.Merlin_BR_Condiciones_Item = (Merlin_BR_Condiciones_Item)obs[1];

                        return det;
                    },
                    param: new { StrIdDocumento = idDocumento },
                    splitOn: "SplitPoint"
                    )).ToList();
            }
        }

        /// <summary>
        /// Base query para obtener las condiciones comerciales del pedido
        /// </summary>
        /// <returns></returns>
        static string QueryBaseDetalleCondiciones()
        {
            // The SplitPoint column has to remain between cond.* and det.*, since both callers
            // split on it by name.
            return @"
select 
    cond.*, '_SplitPoint_' as SplitPoint, 
    det.* 
    from Merlin_BR_Condiciones_x_Pedido as cond
        left outer join Merlin_BR_Condiciones_Item as det on cond.IntIdCondicion = det.IntIdCondicion
";
        }


        #endregion
        #endregion

        #region ABH

        /// <summary>
        /// Confirma el pedido ABH y retorna, cuando aplica, los datos de ubicación para el autoservicio.
        /// </summary>
        /// <param name="docModel"></param>
        /// <param name="context"></param>
        /// <returns>Un <see cref="InfoUbicacion"/> con la información destino del autoservicio; <c>null</c> en caso contrario.</returns>
        public static async Task<InfoUbicacion> ConfirmarPedidoAbhAsync(DocModel docModel, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var doc = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);

                //Ahora elimina la marca de impreso
                await QuitarMarcaDeImpresion(doc);

                //Obtiene la ubicación desde donde se realizó la consulta
                var ubicacion = await UbicacionFuncs.GetUbicacionInfo(docModel.IdUbicacion, dpCx, true);
                InfoUbicacion infoUbica = null;

                //Verifica el estado de la operación
                if (await doc.Header.EstadoValidar.ValidateAndActionOnErrorAsync(async () => await doc.RecordarUpdateAndSaveAsync(), gi: GrupoInconsistencias.Cascada))
                {
                    // Location types other than "H" and "A" still consume inventory, but do not
                    // confirm a table.
                    switch (ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion)
                    {
                        //Atiende en surtimesa
                        case "H":
                            // At table-service locations, inventory is consumed before the table
                            // is confirmed.
                            await doc.Header.EstadoValidar.ValidateAndActionOnErrorAsync(async () => await GenerarConsumoInventario(doc), showMessage: true, gi: GrupoInconsistencias.Cascada);
                            await doc.Header.EstadoValidar.ValidateAndActionOnErrorAsync(async () => await ConfirmarMesaDesdeDoc(doc), gi: GrupoInconsistencias.Cascada);
                            break;

                        //Autoservicio
                        case "A":
                            // Only self-service locations produce a location result; every other
                            // type returns null.
                            infoUbica = await ProcesarAutoServicio(docModel, dpCx);
                            break;

                        //Cualquier otro tipo de ubicación
                        default:
                            await doc.Header.EstadoValidar.ValidateAndActionOnErrorAsync(async () => await GenerarConsumoInventario(doc), showMessage: true, gi: GrupoInconsistencias.Cascada);
                            break;
                    }
                }
                // The loaded version is synced with the current one whether or not saving
                // succeeded, so later changes are compared against this version.
                doc.Header.VersionAlCargar = doc.Header.Version;
                return infoUbica;
            }
        }

        /// <summary>
        /// Obtiene un pedido ABH y, cuando es válido, le quita la marca de impresión.
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="idUbicacionEsperada"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        /// <summary>
        /// Loads the order as stored; an order tied to another location than the expected one is
        /// marked with ABH_UbicacionIncorrecta, which makes the model invalid.
        /// </summary>
        static async Task<DocModel> CargarPedidoABHAsync(string docId, int idUbicacionEsperada, DapperContext context)
        {
            DocModel docModel = await GetDocModelByIdAsync(docId, context);
            docModel.HandleError(docModel.DocInfo != null && docModel.IdUbicacion != idUbicacionEsperada, Errors.ABH_UbicacionIncorrecta);
            return docModel;
        }

        public static async Task<DocModel> GetPedidoABHAsync(string docId, int idUbicacionEsperada, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                //Carga el pedido validando la ubicación esperada
                DocModel docModel = await CargarPedidoABHAsync(docId, idUbicacionEsperada, dpCx);

                //Se quita la marca de impresion para que el documento refleje el estado actual
                if (docModel.IsValid)
                    await QuitarMarcaDeImpresion(docId, dpCx);

                return docModel;
            }
        }

        #endregion

        /// <summary>
        /// Confirma una planilla de acopio generando la remisión de compra de cada recogida que aún no la tiene.
        /// </summary>
        /// <param name="idPlanilla"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<EstadoProceso> ConfirmarPlanillaAcopio(string idPlanilla, DapperContext context)
        {
            var estado = new EstadoProceso();

            // Here the context may be missing, so CloneOrDefault is used; the detail read and the
            // status update below still receive the original context.
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var recogidas = await GetDetallePlanillaAcopio(idPlanilla, context);

                // Only collections that have no purchase delivery note yet are processed, so
                // confirming the same sheet again does not create duplicates.
                foreach (var recogida in recogidas.Where(x => x.StrIdDocumentoRemision == null).ToList())
                {
                    var edoc = await GenerarRemisionCompraAcopio(recogida, dpCx);
                    // A null result from delivery-note generation adds nothing to the result
                    // state.
                    if (edoc != null) estado.JoinSimple(edoc.Header.EstadoValidar);
                }

                // The sheet is marked confirmed even when some delivery notes failed; those
                // failures are carried only in the returned state.
                await ActualizarEstadoConfirmadoPlanillaAcopio(idPlanilla, context);
            }
            return estado;
        }
    }
}
