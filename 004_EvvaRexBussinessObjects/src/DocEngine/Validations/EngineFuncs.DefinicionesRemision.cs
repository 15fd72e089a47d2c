/*
 * Builds the definitions the document engine uses for sales remissions, sales and purchase
 * advances, notes pending application, purchase remissions and sales orders. Each base factory
 * fills an EngineDocDefinition with an image asset, caption, fixed GUID and an EngineConfig that
 * holds the module, mode and command list. It then adjusts the behavior from GetBehaviorDefault by
 * adding or removing validations per concept type, sets the detail alias type and calls
 * SetEngineDocumentViewtaskId. The notes and purchase-advance variants start from the
 * sales-advance definition and overwrite only the GUID, caption and module, so they keep its
 * validations and item restrictions.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;


namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Devuelve los diferentes documentos que va a generar el motor.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Sales remission is the only definition here that gets extra captures from
        /// GetAditionalCaptures and a fourth command for slip printing.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionRemisionVentas()
        {
            // Confirm and cancel are wrapped in async lambdas that await the command, while the
            // two print commands are passed as plain synchronous lambdas.
            EngineDocDefinition es = new EngineDocDefinition()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                Caption = "Remisión venta",
                MyGuid = "19228472-ece2-4f43-a498-843aeb2b3f35",
                Config = new EngineConfig
                {
                    ModoDummie = EngineDocumentMode.Normal,
                    ModoProcesamiento = ModoProcesamiento.Captura,
                    IdTercero = 0,
                    Module = Modules.Remisiones_Ventas_7,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CapturasAdicionales = GetAditionalCaptures(Modules.Remisiones_Ventas_7),
                    CommandCreatorFuncs = new List<CommandSetElement>()
                    {
                        new CommandSetElement(async es => await ComandoConfirmarDocumento(es)),
                        new CommandSetElement(async es => await ComandoCancelarDocumento(es)),
                        new CommandSetElement(es=> ComandoImprimirDocumento(es)),
                        new CommandSetElement(es=> ComandoImpresionTirilla(es))
                    }
                },
            };
            // This is set after the initializer because es.Config.Behavior can only be reached
            // once the object exists; the detail rows are typed as Merlin_Movimientos_Novedades.
            es.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Novedades);
            // Runs last, once the caption, GUID, module and behavior are all in place.
            SetEngineDocumentViewtaskId(es);
            return es;
        }


        /// <summary>
        /// Sales advance runs in Dummie mode with ForzarConservarDummies off and registers no
        /// commands or credentials. Three other factories below start from this result and inherit
        /// everything set here.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionAnticipoVentas()
        {
            // This instance serves only as the source object for GetMemberNames in the validation
            // below.
            Merlin_Movimientos enc = new Merlin_Movimientos();
            EngineDocDefinition es = new EngineDocDefinition()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                Caption = "Anticipo Ventas",
                MyGuid = "d89440ff-340f-47fc-af96-bdb3ac410198",
                Config = new EngineConfig()
                {
                    ModoDummie = EngineDocumentMode.Dummie,
                    Module = Modules.NOTA_CERO_997,
                    ModoProcesamiento = ModoProcesamiento.Captura,
                    IdTercero = 0,
                    ForzarConservarDummies = false,
                    Behavior = GetBehaviorDefault(),
                }
            };
            // The detail accepts a single item type, CONCEPTO_INV.
            es.Config.Behavior.DetBehavior.TipoItemPermitidos = new List<TipoDeItem>() { TipoDeItem.CONCEPTO_INV };
            // Adds AsignarCantidadUno to the normal-concept detail validations and ties it to the
            // concept id and the typed billing value.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .AddValidation(AsignarCantidadUno,
                enc.GetMemberNames(g => new
                {
                    g.NumIdConcepto,
                    g.NumValorFacturacionDigitado
                }));
            es.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Novedades);
            SetEngineDocumentViewtaskId(es);
            return es;
        }


        /// <summary>
        /// Reuses the sales advance, so Dummie mode, the CONCEPTO_INV restriction and
        /// AsignarCantidadUno carry over. SetEngineDocumentViewtaskId has already run inside that
        /// call, before the GUID, caption and module are replaced here.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaPorAplicarVentas()
        {
            EngineDocDefinition es = GetDocDefinitionAnticipoVentas();
            es.MyGuid = "88540768-51b2-4928-9840-dd336b770f44";
            es.Caption = "Notas por aplicar";
            es.Config.Module = Modules.NOTA_CERO_VENTAS_2997;
            return es;
        }


        public static EngineDocDefinition GetDocDefinitionAnticipoCompras()
        {
            Merlin_Movimientos enc = new Merlin_Movimientos();
            // Only the caption, GUID and module differ from the sales advance. The validations and
            // item restriction stay the same.
            EngineDocDefinition es = GetDocDefinitionAnticipoVentas();
            es.Caption = "Anticipo compras";
            es.MyGuid = "310b5373-7ed0-4166-aa7b-1c222933e948";
            es.Config.Module = Modules.NOTA_CERO_996;
            return es;
        }


        /// <summary>
        /// Built in two layers: sales advance, then purchase advance, then these overrides. The
        /// caption matches the sales variant, so the GUID and the NOTA_CERO_COMPRAS_2996 module are
        /// what tell them apart.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaPorAplicarCompras()
        {
            EngineDocDefinition es = GetDocDefinitionAnticipoCompras();
            es.MyGuid = "802c816d-a4f0-4f79-a8a9-336497c118ba";
            es.Caption = "Notas por aplicar";
            es.Config.Module = Modules.NOTA_CERO_COMPRAS_2996;
            return es;
        }


        /// <summary>
        /// Same shape as the sales remission but on module Compras_29, with no extra captures and
        /// only confirm, cancel and print commands.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionRemisionCompra()
        {
            Merlin_Movimientos_Novedades novedadDetalle = new Merlin_Movimientos_Novedades();
            EngineDocDefinition es = new EngineDocDefinition()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                Caption = "Remisión compra",
                MyGuid = "b0d04dde-32fb-11ee-9e8d-1235574f20f9",
                Config = new EngineConfig
                {
                    ModoDummie = EngineDocumentMode.Normal,
                    ModoProcesamiento = ModoProcesamiento.Captura,
                    IdTercero = 0,
                    Module = Modules.Compras_29,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CommandCreatorFuncs = new List<CommandSetElement>()
                    {
                        new CommandSetElement(async es => await ComandoConfirmarDocumento(es)),
                        new CommandSetElement(async es => await ComandoCancelarDocumento(es)),
                        new CommandSetElement(es=> ComandoImprimirDocumento(es))
                    }
                },
            };
            es.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Novedades);
            SetEngineDocumentViewtaskId(es);
            return es;
        }


        /// <summary>
        /// Sales order or quotation using the TEXTIL_GRUPO_EMPAQUE capture model. It reworks the
        /// default validations around order dates, purchase-order number, customer code and
        /// packaging.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionPedidoDeVenta()
        {
            // These three instances exist only so the GetMemberNames selectors below can name
            // members from the order header, the billing header and the movement base.
            Merlin_MovimientoDocumentos_Pedidos_Enc enc = new Merlin_MovimientoDocumentos_Pedidos_Enc();
            Merlin_MovimientoDocumentosFacturacion_Enc facturaEnc = new Merlin_MovimientoDocumentosFacturacion_Enc();
            MovimientoBase base_ = new MovimientoBase();
            EngineDocDefinition es = new EngineDocDefinition()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                Caption = "Pedido Venta / Cotizacion",
                MyGuid = "51d658a5-456c-40f6-92ab-3ec1c2d6d49a",
                Config = new EngineConfig
                {
                    ModoDummie = EngineDocumentMode.Normal,
                    ModoProcesamiento = ModoProcesamiento.Captura,
                    IdTercero = 0,
                    Module = Modules.Pedidos_22,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    ModeloCapturaPedido = ModeloCapturaPedidos.TEXTIL_GRUPO_EMPAQUE,
                    CommandCreatorFuncs = new List<CommandSetElement>()
                    {
                        new CommandSetElement(async es => await ComandoConfirmarDocumento(es)),
                        new CommandSetElement(async es => await ComandoCancelarDocumento(es)),
                        new CommandSetElement(es=> ComandoImprimirDocumento(es))
                    }
                },
            };

            // ValidarCantidad is removed here and added again further down with packaging member
            // names. Keeping the removal ahead of the re-add leaves the order's version in place.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .RemoveValidation(ValidarCantidad);

            // Drops the default ResolucionDeFacturacion check from the preprocessed header
            // validations for orders.
            es.Config.Behavior.EncBehavior.Concept(IConceptTypes.PreProcesado)
                .RemoveValidation(ResolucionDeFacturacion);

            // Ties ValidarOrdenDeCompraPedido to the customer's purchase-order number field on the
            // order header.
            es.Config.Behavior.EncBehavior.Concept(IConceptTypes.PreProcesado)
                .AddValidation(ValidarOrdenDeCompraPedido,
                enc.GetMemberNames(g => new
                {
                    g.StrOrdenCompraTercero
                }));

            // ValidarFechaPedido and the dispatch-date check below it are registered against the
            // same three dates: the billing document date, the order date and the delivery date.
            es.Config.Behavior.EncBehavior.Concept(IConceptTypes.PreProcesado)
                .AddValidation(ValidarFechaPedido,
                enc.GetMemberNames(g => new
                {
                    facturaEnc.DatFechaDocumento,
                    g.DatFechaPedido,
                    g.DatFechaEntrega
                }));


            // A separate validation over the same date set, so one rule can be changed without
            // touching the other.
            es.Config.Behavior.EncBehavior.Concept(IConceptTypes.PreProcesado)
                .AddValidation(ValidarFechaDespachoEnPedido,
                enc.GetMemberNames(g => new
                {
                    facturaEnc.DatFechaDocumento,
                    g.DatFechaPedido,
                    g.DatFechaEntrega
                }));

            // Detail check of the customer code against the chosen concept.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .AddValidation(ValidarCustCode,
                enc.GetMemberNames(g => new
                {
                    base_.NumIdConcepto,
                    base_.CustCode,

                }));

            // Checks the packaging type using the packaging concept code, the item concept and the
            // packaging concept id.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .AddValidation(ValidarTipoDeEmpaque,
                enc.GetMemberNames(g => new
                {
                    base_.CodigoConceptoEmpaque,
                    base_.NumIdConcepto,
                    base_.NumIdConceptoEmpaque
                }));

            // Checks the quantity per package given the packaging group, the number of packages
            // and the packaging concept code.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .AddValidation(ValidarCantidadPorEmpaque,
                enc.GetMemberNames(g => new
                {
                    base_.GrupoEmpaque,
                    base_.NumIdConcepto,
                    base_.NumCantidadEmpaques,
                    base_.CodigoConceptoEmpaque
                }));

            // Re-adds ValidarCantidad tied to the per-package quantity, the package count and the
            // concept.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .AddValidation(ValidarCantidad,
                enc.GetMemberNames(g => new
                {
                    base_.NumCantidadPorEmpaque,
                    base_.NumCantidadEmpaques,
                    base_.NumIdConcepto
                }));

            // The selector here runs on base_, not on enc, and it lists the widest set of fields,
            // seven in all: packaging group, customer code, typed value, packaging code and
            // quantities.
            es.Config.Behavior.DetBehavior
                .Concept(IConceptTypes.Normal)
                .AddValidation(ValidarOtrosCargosFlete,
                base_.GetMemberNames(g => new
                {
                    g.GrupoEmpaque,
                    g.CustCode,
                    base_.NumValorFacturacionDigitado,
                    base_.CodigoConceptoEmpaque,
                    base_.NumCantidadPorEmpaque,
                    base_.NumCantidadEmpaques,
                    base_.NumIdConcepto
                }));

            // Unlike the other definitions, order detail rows are aliased to
            // Merlin_Movimientos_Pedidos.
            es.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Pedidos);
            SetEngineDocumentViewtaskId(es);
            return es;
        }
    }
}
