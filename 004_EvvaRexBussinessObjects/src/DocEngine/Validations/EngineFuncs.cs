/*
 * Classifies document modules through static lists, validates a document configuration, builds new
 * in-memory documents, loads stored ones and turns a loaded document into a transport model.
 * CreateDummieDocument sets the document type from a cached parameter and hands off to
 * CreateDocument, which fills the config from cache and the third-party lookup before running the
 * header setup steps in a fixed order. LoadDocument reads the stored header, rebuilds the config
 * from the definition for its module and customization, loads the detail and prepares each line,
 * and totals and loads commands only in client or forced mode. GetDocModelByIdAsync chains
 * LoadDocument into GetDocModelByEngineDocAsync, which calls GetDocDetalleBaseByDocAsync for the
 * lines. CreateDocument and LoadDocument return a document rather than throw, recording an
 * exception from their main steps on it.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.POS;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Tools.Dapper;
using Serilog;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido;
using EngineRepository = EvvaRex.Modelos.DataRepository.EngineRepository;


namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Broad set of document modules for membership tests in the class. Entries written as
        /// casts from integers have no named member here; keep them as numbers when editing, since
        /// changing one moves a module in or out of the set.
        /// </summary>
        static readonly Modules[] modules =
        [
            Modules.DocFacturaVentaPOS,
            Modules.DocFacturaVentaPOSRestaurante,
            Modules.DocFacturaVenta,
            Modules.DocRemisiones,
            Modules.DocCotizaciones,
            Modules.DocPedidos,
            Modules.DocFacturasCotizacion,
            Modules.DocIOA,
            Modules.DocNotasCredito,
            Modules.DocNotasDebito,
            Modules.DocEntradasInventarios,
            (Modules)45,
            Modules.DocFacturasProveedor,
            Modules.DocUbicaciones,
            (Modules)29,
            Modules.DocFacturasPedido,
            Modules.DocFacturaVentaAPOS,
            Modules.DocNotasDebitoPOS,
            Modules.DocReservaHabitaciones,
            Modules.DocFacturaVentaLiquidacion,
            (Modules)36,
            (Modules)56,
            Modules.DocFacturaVentaPedido,
            Modules.DocFacturaVentaPersistente,
            (Modules)51,
            Modules.DocPagoPedidos,
            Modules.DocFacturaVentaProgramada,
            Modules.DocOrdenesTrabajo,
            Modules.DocSolicitudCredito,
            Modules.DocManifiestosArriboDeMercancia,
            Modules.DocPreciosPorCantidadVentas,
            Modules.DocPreciosPorCantidadVentasPersistente,
            Modules.DocPreciosPorCantidadVentasProgramada,
            Modules.DocFacturaVentaPOSPedidoInsumo,
            Modules.DocFacturaVentaRestauranteMotoAPP,
            Modules.DocFacturaVentaPOSRestauranteGastroApp,
            Modules.DocCuadreDeCajaVentas,
            (Modules)84,
            Modules.DocPreciosPorCantidadVentasFlexible,
            (Modules)86,
            (Modules)87,
            (Modules)88,
            (Modules)89,
            (Modules)80,
            (Modules)75,
            (Modules)85,
            (Modules)130,
            (Modules)132,
            (Modules)126,
            (Modules)137,
            (Modules)90,
            Modules.DocOrdenesProduccion,
            Modules.DocOrdenesProduccionPersistente,
            Modules.DocOrdenesProduccionProgramada,
            Modules.DocContratosVenta,
            Modules.DocItemsLoteVendido,
            Modules.DocFacturaVentaProduccion,
            Modules.DocFacturaVentaProduccionPersistente,
            Modules.DocFacturaVentaProduccionProgramada,
            Modules.DocPreciosPorCantidadVentasProduccion,
            Modules.DocPreciosPorCantidadVentasProduccionPersistente,
            Modules.DocPreciosPorCantidadVentasProduccionProgramada,
            Modules.DocComprobanteDeIngreso,
            Modules.DocCuadreDeCajaCompras
        ];
        /// <summary>
        /// Subset of order-related modules; every entry here also appears in modules, so a module
        /// in this set passes both tests.
        /// </summary>
        static readonly Modules[] DocsPedido =
        [
            Modules.DocPedidos,
            (Modules)45,
            (Modules)29,
            Modules.DocFacturasPedido,
            Modules.DocPagoPedidos,
            (Modules)51
        ];
        /// <summary>
        /// Unlike the readonly arrays, this is a plain static list, so any code in the class can
        /// replace or change it at runtime, and the change is seen by all documents in the process.
        /// </summary>
        static List<Modules> modulosTotalizaCrDb = [
            Modules.DocFacturaVentaPOS,
            Modules.DocFacturaVenta,
            Modules.DocRemisiones,
            Modules.DocCotizaciones,
            Modules.DocPedidos,
            Modules.DocFacturasCotizacion,
            Modules.DocIOA,
            Modules.DocNotasCredito,
            Modules.DocNotasDebito,
            Modules.DocEntradasInventarios,
            (Modules)45,
            Modules.DocFacturasProveedor,
            Modules.DocUbicaciones,
            (Modules)29,
            Modules.DocFacturasPedido,
            Modules.DocFacturaVentaAPOS,
            Modules.DocNotasDebitoPOS,
            Modules.DocReservaHabitaciones,
            Modules.DocFacturaVentaPedido,
            Modules.DocFacturaVentaPersistente,
            Modules.DocPagoPedidos,
            Modules.DocFacturaVentaProgramada,
            Modules.DocOrdenesTrabajo,
            Modules.DocPreciosPorCantidadVentas,
            Modules.DocPreciosPorCantidadVentasPersistente,
            Modules.DocPreciosPorCantidadVentasProgramada,
            Modules.DocFacturaVentaPOSPedidoInsumo,
            Modules.DocFacturaVentaRestauranteMotoAPP,
            Modules.DocFacturaVentaPOSRestauranteGastroApp,
            Modules.DocPreciosPorCantidadVentasFlexible,
            Modules.DocOrdenesProduccion,
            Modules.DocOrdenesProduccionPersistente,
            Modules.DocOrdenesProduccionProgramada,
            Modules.DocItemsLoteVendido,
            Modules.DocFacturaVentaProduccion,
            Modules.DocFacturaVentaProduccionPersistente,
            Modules.DocFacturaVentaProduccionProgramada,
            Modules.DocPreciosPorCantidadVentasProduccion,
            Modules.DocPreciosPorCantidadVentasProduccionPersistente,
            Modules.DocPreciosPorCantidadVentasProduccionProgramada,
            Modules.DocFacturaVentaPOSPedidoInsumo,
            Modules.DocRemisionesPOS,
            Modules.DocFacturaVentaAPOSPedidoInsumo,
            Modules.DocSalidaAlmacenSiembraVoladora
        ];

        /// <summary>
        /// Four sale modules grouped under the advance-payment name; membership is checked by
        /// value, so order does not matter.
        /// </summary>
        static readonly List<Modules> ModulosDeAnticipo =
        [
            Modules.DocFacturaVenta,
            Modules.DocPreciosPorCantidadVentas,
            Modules.DocFacturaVentaRestauranteMotoAPP,
            Modules.DocPreciosPorCantidadVentasFlexible
        ];
        /// <summary>
        /// Tax types grouped together; the enum values are compared directly, so adding a type here
        /// widens every test that uses the array.
        /// </summary>
        static readonly TiposDeImpuestos[] TiposImpSaludables =
        [            
            TiposDeImpuestos.ConsumoFacturaDetalle,
            TiposDeImpuestos.Consumo,
            TiposDeImpuestos.IVA,
            TiposDeImpuestos.Descuento
        ];
        /// <summary>
        /// Sale and note modules grouped under this name; mutable like modulosTotalizaCrDb, so
        /// changes are shared process-wide.
        /// </summary>
        static List<Modules> ModulosFace = [
            Modules.DocFacturaVenta,
            Modules.DocFacturaVentaPOS,
            Modules.DocNotasCredito,
            Modules.DocNotasDebito,
        ];
        /// <summary>
        /// Fixed cap of 50 levels, named for bill-of-materials explosion depth; raising it lets
        /// deeper structures through before the limit applies.
        /// </summary>
        private const int MaxBomExplosionDepth = 50;
        /// <summary>
        /// The note modules, including the partial-cancellation note; readonly array, so the set is
        /// fixed once the class is initialized.
        /// </summary>
        static readonly Modules[] ModulosNotas = [
            Modules.DocNotasCredito,
            Modules.DocNotasDebitoPOS,
            Modules.DocNotasDebito,
            Modules.DocNCANULACIONPARCIAL
        ];
        /// <summary>
        /// Modules grouped for the non-inventory reference rule; the array reference itself is not
        /// readonly, so the whole set can be swapped by code in the class.
        /// </summary>
        static Modules[] ModulosReferenciaNoInventariables = [
            Modules.DocFacturaVentaPOS,
            Modules.DocFacturaVentaPOSRestaurante,
            Modules.DocRemisiones,
            Modules.DocCotizaciones,
            Modules.DocPedidos,
            Modules.DocFacturasCotizacion,
            Modules.DocNotasCredito,
            Modules.DocNotasDebito,
            Modules.DocFacturasProveedor,
            Modules.DocFacturasPedido,
            Modules.DocFacturaVentaAPOS,
            Modules.DocNotasDebitoPOS,
            Modules.DocReservaHabitaciones,
            Modules.DocFacturaVentaPedido,
            Modules.DocFacturaVentaPersistente,
            Modules.DocPagoPedidos,
            Modules.DocFacturaVentaProgramada,
            Modules.DocOrdenesTrabajo,
            Modules.DocPreciosPorCantidadVentas,
            Modules.DocPreciosPorCantidadVentasPersistente,
            Modules.DocPreciosPorCantidadVentasProgramada,
            Modules.DocFacturaVentaPOSPedidoInsumo,
            Modules.DocFacturaVentaRestauranteMotoAPP,
            Modules.DocFacturaVentaPOSRestauranteGastroApp,
            Modules.DocCuadreDeCajaVentas,
            Modules.DocPreciosPorCantidadVentasFlexible,
            Modules.DocOrdenesProduccion,
            Modules.DocOrdenesProduccionPersistente,
            Modules.DocOrdenesProduccionProgramada,
            Modules.DocFacturaVentaProduccion,
            Modules.DocFacturaVentaProduccionPersistente,
            Modules.DocFacturaVentaProduccionProgramada,
            Modules.DocPreciosPorCantidadVentasProduccion,
            Modules.DocPreciosPorCantidadVentasProduccionPersistente,
            Modules.DocPreciosPorCantidadVentasProduccionProgramada,
            Modules.DocRemisionesPOS,
            Modules.DocFacturaVentaAPOSPedidoInsumo,
            Modules.DocSalidaAlmacenSiembraVoladora
        ];

        /// <summary>
        /// Property names held as plain strings, so renaming a property on the detail types does
        /// not update this list; each entry must match a member name exactly to have any effect.
        /// </summary>
        static List<string> FieldsToRefresh = new List<string>(){
            "DecValor_Credito",
            "DecPorcentajeIva",
            "DecPorcentajeIva",
            "DecPorcentajeImpoConsumo",
            "DecVlrCosto",
            "DecCostoTotal",
            "DecCantidad",
            "DecCantidadTM",
            "DecCantidadPedida",
            "DecCantidadBodegaSeleccionada",
            "DecCantidadReferencia",
            "DecPorcentajeRetFte",
            "DecPorcentajeRetICA",
            "DecPorcentajeRetIVA",
            "DecPorcentajeCREE", 
            "DecTotDescuentoProHab",
            "DecTotDescuentoProAno",
            "DecCantidadFinal",
            "AnoAnoExpresado",
            "CantidadCubierta",
            "DecReteFuente",
            "IdUbicacion",

        };

        /// <summary>
        /// Public mutable list, so code outside this class can also alter which modules count as
        /// point-of-sale here.
        /// </summary>
        public static List<Modules> PosModules = new List<Modules>()
        {
            Modules.DocFacturaVentaAPOS,
            Modules.DocFacturaVentaPOS,
            Modules.DocNotasDebitoPOS
        };

        /// <summary>
        /// Callers still compile but receive a warning carrying this message.
        /// </summary>
        [Obsolete("Este método se encuentra en desuso, Ahora los documentos se retornan completos y se usa DocumentoDetalleBase que es comun a EngineDocument ")]
        public static async Task<List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>> GetDetallePedidoByIdDocAsync(string idDoc, decimal idTransaccion, DapperContext context)
        {
            // Starts empty so callers always get a list, never null.
            List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido> detalle = new List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>();
            // The view name comes from the model type's name, so the type and the database view
            // must keep the same name; the document id is bound as a parameter, not spliced into
            // the text.
            string sql = $"SELECT * FROM {nameof(EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido)} pp  WHERE pp.StrIdDocumentoPedido = @idDoc ";
            // The transaction filter is added only for a positive id; with 0 or a negative value
            // every line of the order comes back. Example: idTransaccion 0 returns all lines, 12
            // returns only transaction 12.
            sql += idTransaccion > 0 ? " and pp.NumIdTransaccionPedido = @idTransaccion " : "";

            // Both values are always passed in the parameter object, whether or not the
            // transaction clause was appended.
            var productosPedido = (await context.QueryAsync<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>(sql, new { idDoc, idTransaccion })).ToList();
            if (productosPedido.Count > 0)
            {
                // Copies each row into a new object with the listed fields only; any field not
                // named here comes out at its default, and StrIdDocumento is overwritten with the
                // requested idDoc instead of the row's value.
                detalle = productosPedido.Select(p => new EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido
                {
                    BitIncluyeIva = p.BitIncluyeIva,
                    NumIdContrato = p.NumIdContrato,
                    StrIdDocumentoPedido = p.StrIdDocumentoPedido,
                    IntIdDocumentoPedido = p.IntIdDocumentoPedido,
                    IntIdItemPedido = p.IntIdItemPedido,
                    IntIdItem = p.IntIdItem,
                    DatFechaDocumentoPedido = p.DatFechaDocumentoPedido,
                    StrIdDocumento = idDoc,
                    IntIdTipoTransaccion = p.IntIdTipoTransaccion,
                    NumIdTransaccion = p.NumIdTransaccion,
                    StrCodigoItem = p.StrCodigoItem,
                    StrCodigoItemPedido = p.StrCodigoItemPedido,
                    StrCodigoBarras = p.StrCodigoBarras,
                    StrCodigoBarrasPedido = p.StrCodigoBarrasPedido,
                    StrItemAlmacenSalida = p.StrItemAlmacenSalida,
                    StrItemAlmacenSalidaPedido = p.StrItemAlmacenSalidaPedido,
                    StrItem = p.StrItem,
                    StrItemPedido = p.StrItemPedido,
                    DecCantidad = p.DecCantidad,
                    DecCantidadPedida = p.DecCantidadPedida,
                    DecPractica = p.DecPractica,
                    IntIdTipoPrecio = p.IntIdTipoPrecio,
                    DecValorUnitario = p.DecValorUnitario,
                    DecValorUnitarioPedido = p.DecValorUnitarioPedido,
                    DecTotalDescuentoPedido = p.DecTotalDescuentoPedido,
                    DecVlrBruto = p.DecVlrBruto,
                    DecValorImpuestos = p.DecValorImpuestos,
                    DecValorNeto = p.DecValorNeto,
                    DecPrcDescuento = p.DecPrcDescuento,
                    DecTotalDescuento = p.DecTotalDescuento,
                    DecSubTotal = p.DecSubTotal,
                    DecViaticos = p.DecViaticos,
                    DecTotalPagar = p.DecTotalPagar,
                    DecCosto = p.DecCosto,
                    DecCostoPromedio = p.DecCostoPromedio,
                    DecCantidadTotal = p.DecCantidadTotal,
                    DecPorcentajeIva = p.DecPorcentajeIva,
                    DecTotalCambioIva = p.DecTotalCambioIva,
                    StrNombreBodegaAlmacenSalida = p.StrNombreBodegaAlmacenSalida,
                    StrNombreBodegaAlmacenSalidaPedido = p.StrNombreBodegaAlmacenSalidaPedido,
                    StrSucursalAlmacenSalida = p.StrSucursalAlmacenSalida,
                    StrSucursalAlmacenSalidaPedido = p.StrSucursalAlmacenSalidaPedido,
                    StrItemAlmacenEntrada = p.StrItemAlmacenEntrada,
                    StrItemAlmacenEntradaPedido = p.StrItemAlmacenEntradaPedido,
                    StrNombreBodegaAlmacenEntrada = p.StrNombreBodegaAlmacenEntrada,
                    StrNombreBodegaAlmacenEntradaPedido = p.StrNombreBodegaAlmacenEntradaPedido,
                    StrSucursalAlmacenEntrada = p.StrSucursalAlmacenEntrada,
                    StrSucursalAlmacenEntradaPedido = p.StrSucursalAlmacenEntradaPedido,
                    StrNota = p.StrNota,
                    StrNotaPedido = p.StrNotaPedido
                }).ToList();
                return detalle;
            }
            // No rows gives an empty list, the same shape as the found case.
            return new List<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>();
        }

        /// <summary>
        /// Validaciones Genericas de un Documento
        /// </summary>
        /// <param name="config"> Configruacion del Motor de Validacion </param>
        public static EstadoProceso Validar(EngineConfig config)
        {
            // Cleared first so inconsistencies from an earlier call on the same config do not
            // carry over into this result.
            config.EstadoValidar.Clean();

            // Checks are independent and do not stop early, so a config missing a third party, a
            // module and credentials reports all three.
            if (config.IdTercero == 0)
                config.EstadoValidar.AddInconsistencia("", Errors.FACTURACION_TerceroRequerido.Descripcion);

            if (config.Module == Modules.INDEFINIDO)
                config.EstadoValidar.AddInconsistencia("", Errors.DOCUMENTOS_NoSeIndicoElModuloParaGenerarDoc.Descripcion);

            if (config.Credentials == null)
                config.EstadoValidar.AddInconsistencia("", Errors.DOCUMENTO_CredencialesRequeridas.Descripcion);

            // Returns the same state object the config holds, so later additions to
            // config.EstadoValidar also show in this result.
            return config.EstadoValidar;
        }

        /// <summary>
        /// Crea un Documento en Memoria por Modulo, El Documento no tiene cabecera
        /// </summary>
        /// <param name="config">Configuracion del Documento</param>
        /// <param name="idTerceroVendedor"></param>
        /// <returns> EngineDocument </returns>
        public static async Task<EngineDocument> CreateDummieDocument(EngineConfig config, DapperContext context, decimal? idTerceroVendedor = null, int? intIdMesa = null)
        {
            // Overwrites any document type already in config with the cached "StrDummieDoc" value;
            // the caller's config is changed in place.
            config.IdTipoDocumento = await Cache.GetParmAsync<int>("StrDummieDoc", context);
            var result = await CreateDocument(config, context, idTerceroVendedor, intIdMesa);
            return result;
        }
        public static async Task<EngineDocument> CreateDocument(EngineConfig config, DapperContext context, decimal? idTerceroVendedor = null, int? intIdMesa = null)
        {
            // Built before the try so the catch has a non-editable, non-loading document to
            // return.
            EngineDocument failedDocument = new EngineDocument(config, context) { CanBeModified = false, Loading = false };
            try
            {
                // Station comes from the credentials' machine name, and module, third party and
                // module parameters are put on config before the document is constructed, because
                // EngineDocument takes config in its constructor.
                await SetTimeInfo();
                UserCredentials cred = Cx.GetCredentials(context.GetCredentials());
                Merlin_ParametrosEmpresa_Estaciones estacion = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(cred.MachineName, context);
                config.Modulo = await Cache.GetAsync<Merlin_Modulos>((int)config.Module, context);
                config.Tercero = await TerceroFuncs.GetByIdAsync(config.IdTercero, context);
                config.ParametrosEmpresa_X_Modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)config.Module, context);
                config.Estacion = estacion;                
                await SetTaxes(estacion);
                EngineDocument document = new EngineDocument(config, context) { CanBeModified = true, Loading = true };
                // The withholding recalculation hook is set only when the module's flag is on;
                // otherwise the document has no such task.
                if (config.Modulo.BitDocMgr_CalcRetenciones)
                {
                    document.WithholdingsRecalcTask = d => CalcularRetenciones(d, null);
                }
                // Needs the constructed document, so it runs after construction and before the
                // flags and header are set.
                document.Config.CapturarDocumentoBaseNota = await CapturaDocumentoBaseNota(document);
                await GetFlags(document, context);
                await SetHeader(document, idTerceroVendedor);
                await SetParametrosDyP(document);
                await AsignarDescuentoPiePaginaDesdeContratoAsync(document);
                SetTipoTablaMovimientos(document);

                // Commands are loaded only in client mode or when forced; in server mode without
                // the flag the document has none.
                if (document.Config.ModoProcesamiento == ModoProcesamiento.CLIENTE || document.Config.ForzarProcesamiendoDeComandos)
                    await GetCommandsByDoc(document);

                // Header hooks run after the header, pricing parameters, footer discount and
                // movement table type are set, so they see a filled header.
                await AfterHeaderLoaded(document);

                AfterDocumentCreated(document);

                await document.Config.Behavior.ValidateEnc(document.Header, document);

                // Loading stays true through header validation and is cleared only once all setup
                // steps have run.
                document.Loading = false;

                // Statistics collection is switched on per call by a cached parameter; when false,
                // DocStats stays as the constructor left it.
                if (await Cache.GetParmAsync<bool>("CapturarEstadisticasEjecucion", document.Context))
                    document.DocStats = new CodeStatsGrouop();

                return document;

            }
            catch (Exception ex)
            {
                // A fresh header is attached so the exception has somewhere to be recorded;
                // callers must check Header.EstadoValidar to tell failure from success.
                failedDocument.Header = new Merlin_MovimientoDocumentosFacturacion_Enc();
                failedDocument.Header.EstadoValidar.AddInconsistencia("", "", ex);
            }

            return failedDocument;
        }
        /// <summary>
        /// Carga en Memoria por Modulo un Documento preexistente
        /// </summary>
        /// <param name="idDocumento">Identificador del Documento</param>
        /// <param name="modoProcesamiento">Modo de Procesamiento del Documento</param>
        /// <param name="context">Contexto de BaseDatos</param>
        /// <param name="config">Configuracion del Documento se usa para cambiar la configuracion del documento al cargarlo</param>
        /// <param name="isHttpDocument">Si el documento es cargado como documento web</param>
        /// <returns> EngineDocument </returns>
        public static async Task<EngineDocument?> LoadDocument(string idDocumento, ModoProcesamiento modoProcesamiento, DapperContext context, EngineConfig? config = null, bool isHttpDocument = false)
        {

            // A dummy document is loaded first so the not-found return and the catch both have an
            // object to hand back.
            EngineDocument doc = await GetDummieDoc(context);
            Merlin_ParametrosEmpresa_Estaciones? estacion = null;
            try
            {
                UserCredentials cred = Cx.GetCredentials(context.GetCredentials());
               Merlin_ParametrosEmpresa_Estaciones c = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(cred.MachineName, context);
                estacion = c;
                

                Merlin_MovimientoDocumentosFacturacion_Enc? docHeader = await EngineRepository.GetDocHeaderAsync(idDocumento, context);

                // Records the not-found error when no header exists, and the next check returns
                // the dummy carrying it.
                doc.Header.EstadoValidar.HandleError(docHeader == null, Errors.DOCUMENTO_DocumentoNoExiste);

                if (doc.Header.EstadoValidar.HasError(Errors.DOCUMENTO_DocumentoNoExiste))
                    return doc;

                // Payment term in whole days between the document date and the due date, rounded
                // by Convert.ToInt32. Example: dated on the 1st and due on the 31st gives 30; no
                // due date gives 0.
                docHeader.PlazoPago = docHeader.DatFechaVencimiento != null ? Convert.ToInt32((docHeader.DatFechaVencimiento - docHeader.DatFechaDocumento)!.Value.TotalDays) : 0;
                docHeader.PlazoPagoAsignado = true;

                // A config passed with customization 0 takes the stored document's customization,
                // so the definition lookup and the later config match the saved document.
                if (config != null && config.CustomizationID == 0) {
                    config.CustomizationID = docHeader.IdCustomization;
                }

                Merlin_Modulos modulo = await Cache.GetAsync<Merlin_Modulos>(docHeader.IntIdModulo, context);
                // The definition is chosen by the stored module and customization; a config passed
                // by the caller replaces the definition's own config.
                EngineDocDefinition docDef = GetDocDefinition((Modules)docHeader.IntIdModulo,(DocCustomizations)docHeader.IdCustomization);
                docDef.Config = config ?? docDef.Config;
                docDef.Config.DocumentoHttp = isHttpDocument;
                docDef.Config.Estacion = estacion;
                // Loading always runs in server mode; the requested mode is applied only after the
                // load hooks, further down.
                docDef.Config.ModoProcesamiento = ModoProcesamiento.SERVIDOR;
                docDef.Config.IdTercero = docHeader.NumIdContrato;
                docDef.Config.Modulo = await Cache.GetAsync<Merlin_Modulos>(docHeader.IntIdModulo, context);
                docDef.Config.Tercero = await TerceroFuncs.GetByIdAsync(docHeader.NumIdContrato, context);
                docDef.Config.ParametrosEmpresa_X_Modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>(docHeader.IntIdModulo,context);
                // With no caller config the stored customization is used; otherwise the caller's
                // value, already filled above if it was 0.
                docDef.Config.CustomizationID = config == null ? docHeader.IdCustomization : config.CustomizationID;
                docHeader.Merlin_Contratos = docDef.Config.Tercero;
                docHeader.Merlin_Modulos = docDef.Config.Modulo;
                docHeader.Merlin_TiposDocumentos = await Cache.GetAsync<Merlin_TiposDocumentos>(docHeader.IntIdDocumento, context);
                docDef.Config.EngineDocumentViewTaskId = docDef.MyGuid;
                // Replaces the dummy; from here on, errors are recorded on the real document,
                // which the method returns.
                doc = new EngineDocument(docDef.Config, context)
                {
                    Header = docHeader,
                    Loading = true
                };

                if (docDef.Config.Modulo.BitDocMgr_CalcRetenciones)
                {
                    doc.WithholdingsRecalcTask = d => CalcularRetenciones(d, null);
                }

                SetTipoTablaMovimientos(doc);

                await EncabezadoAuxiliarPedido(doc);
                // Editability is decided after the order auxiliary header is read and before flags
                // and taxes are set.
                doc.CanBeModified = await PuedoModificarElDocumento(doc);
                await GetFlags(doc, context);

                await SetTaxes(estacion);                
                await LoadTikets(doc);
                doc.Tickets = await SeguFuncs.GetTicketsByKeyAsync(doc.Header.StrIdDocumento, doc.Context);                


                await doc.Config.Behavior.ValidateEnc(doc.Header, doc);

                // A draft document gets the type it will be confirmed into; any other keeps its
                // own type id.
                docHeader.IntIdDocumentoConfirmar = await DocEsDummieAsync(doc) ? await GetIdDocumentoConfirmarByIdContratoAsync() : docHeader.IntIdDocumento;

                // The type a draft is confirmed into: the one the station, its branch or the module
                // selects for the document's module.
                async Task<int> GetIdDocumentoConfirmarByIdContratoAsync()
                    => await DocumentTypeSelectorAsync((Modules)docHeader.IntIdModulo, estacion?.IdSede, context) ?? docHeader.IntIdDocumento;


                doc.Config.CapturarDocumentoBaseNota = await CapturaDocumentoBaseNota(doc);
                await SetParametrosDyP(doc);
                // Detail must be loaded before the loop below, which prepares each line for
                // validation, marks read-only fields and initializes pricing parameters.
                await SetDocDetailAsync(doc);

                foreach (MovimientoBase det in doc.Detail)
                {
                    await GetItemValidationObjects(doc,det);
                    MarcarSoloLectura(doc,det);
                    InitializeDyP(det);
                }

                await AfterDocumentLoaded(doc);

                // Restores the mode the caller asked for now that loading in server mode is done.
                doc.Config.ModoProcesamiento = modoProcesamiento;
                if (modoProcesamiento == ModoProcesamiento.CLIENTE || doc.Config.ForzarProcesamiendoDeComandos)
                {
                    // Totals are computed before commands are fetched and refreshed, so the
                    // commands work on current totals.
                    await TotalizarDocumentoInteractivo(doc);
                    await GetCommandsByDoc(doc);
                    await doc.RefreshCommands();
                }

                await BeforeDocumentReturned(doc);

                // Snapshot of the stored version at load time, kept next to Version on the header.
                doc.Header.VersionAlCargar = doc.Header.Version;               
                doc.Header.EsDummie = await DocEsDummieAsync(doc);
                doc.Loading = false;

            }
            catch (Exception ex)
            {
                doc.EstadoValidar.AddInconsistencia("", "EngineFuncs.LoadDocument()", ex);
            }

            // Runs after the try as well, so even a document that failed to load gets statistics
            // when the parameter is on.
            if (await Cache.GetParmAsync<bool>("CapturarEstadisticasEjecucion", doc.Context))
                doc.DocStats = new CodeStatsGrouop();

            return doc;
        }

        /// <summary>
        /// Extension method that replaces the document's tickets with those stored under its
        /// document id.
        /// </summary>
        public static async Task LoadTikets(this EngineDocument doc) {
            doc.Tickets = await SeguFuncs.GetTicketsByKeyAsync(doc.Header.StrIdDocumento, doc.Context);
        }
        /// <summary>
        /// Works on a cloned context so its queries run on a separate connection, released by the
        /// using block; a null document yields an empty model.
        /// </summary>
        public static async Task<DocModel> GetDocModelByEngineDocAsync(EngineDocument doc,DapperContext context) {
            DocModel docModel = new DocModel();
            using (var dpCx = Cx.Clone(context))
            {
                if (doc != null)
                {
                    docModel.IdDoc = doc.Header.StrIdDocumento;
                    docModel.Detalle = new ObservableCollection<DocumentoDetalleBase>();
                    docModel.EncAux = doc.HeaderAuxPedidos;
                    docModel.DocInfo = doc.Header;
                    // The model starts with the header's inconsistencies, so a failed load is
                    // visible to the model's consumer.
                    docModel.EstadoValidar.JoinSimple(doc.Header.EstadoValidar);
                    docModel.Totales = doc.Totals;
                    docModel.Tickets = doc.Tickets;
                    docModel.EstadoCartera = await ObtenerEstadoCarteraPosAsync(docModel, dpCx);
                    // A document with no table gets location 0.
                    docModel.IdUbicacion = doc.Header.IntIdMesa ?? 0;
                    // Advance amounts are read only for room reservations; other modules leave
                    // ValorAnticipo at its default.
                    if (doc.Config.Module == Modules.DocReservaHabitaciones)
                    docModel.ValorAnticipo = await UbicacionFuncs.GetValorAnticiposDeReserva(doc.Header.StrIdDocumento, dpCx);
                    // Replaces the empty collection set above with the converted lines.
                    docModel.Detalle = new ObservableCollection<DocumentoDetalleBase>(await GetDocDetalleBaseByDocAsync(doc, dpCx));
                }

            }
            return docModel;
        }
        public static async Task<DocModel> GetDocModelByIdAsync(string idDoc,DapperContext context)
        {
            DocModel docModel = new DocModel();
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    // Any cached copy is dropped before loading, and the freshly loaded document
                    // is cached, so the model reflects stored data.
                    Cache.RemoveDocFromCache(idDoc, dpCx);
                    EngineDocument doc = await LoadDocument(idDoc, ModoProcesamiento.CLIENTE, dpCx, isHttpDocument: true);
                    Cache.AddDocToCache(doc);
                    return await GetDocModelByEngineDocAsync(doc, context);

                }
                catch (Exception ex)
                {
                    // Exceptions from loading or conversion land on the returned model instead of
                    // reaching the caller.
                    docModel.EstadoValidar.AddInconsistencia("", "DocsController.LoadDoc()", ex);

                }
            }
            return docModel;
        }

        public static async Task<List<DocumentoDetalleBase>> GetDocDetalleBaseByDocAsync(EngineDocument doc,DapperContext context) {
            List<DocumentoDetalleBase> detalle = new List<DocumentoDetalleBase>();
            using (var dpCx = Cx.Clone(context))
            {
                // Production rows and order conditions are fetched once for the whole document and
                // then filtered per line in the loop, rather than queried line by line.
                List<DocumentoDetalleBaseProduccion> detProduccion = await GetDetalleProduccionByIdDocumento(doc.Header.StrIdDocumento, context);
                List<Merlin_BR_Condiciones_x_Pedido> condiciones = await GetCondicionesPedidoByIdPedidoAsync(doc.Header.StrIdDocumento, context);
                foreach (var det in doc.Detail)
                {
                    // Each line gets only the production rows with its IdProduccion and the
                    // conditions with its NumIdTransaccion. An exception goes to the caller, which
                    // records it on the model it returns.
                    detalle.Add(await GetDocumentoDetalleBaseFromMovimientoBase(det, doc.Totals, dpCx, detProduccion.Where(x => x.IdProduccion == det.IdProduccion).ToList(), condiciones.Where(x => x.NumIdTransaccion == det.NumIdTransaccion).ToList()));
                }
            }
            // Lines keep the order of doc.Detail; an empty detail gives an empty list.
            return detalle;
        }
    }
}
