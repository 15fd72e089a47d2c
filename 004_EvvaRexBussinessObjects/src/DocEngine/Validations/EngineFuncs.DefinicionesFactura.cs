/*
 * Builds the engine document definitions for several modules, most of them by taking a base
 * definition and overriding its identity, module and rules. The chains are sales invoice to
 * purchase invoice to payroll settlement and then to its adjustment and test variants; POS,
 * appointment and export guide definitions also start from the sales invoice, and the order and
 * booking definitions start from the standard sales order. Each builder changes the instance it
 * receives from the builder before it, so validations and commands added upstream stay unless a
 * later step removes or replaces them. Validations are tied to field names taken from anonymous
 * projections of model members.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DocEngine.Concepts;
using EvvaRex.Recursos.Lenguaje;




namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Provee metodos de ayuda para generar configuraciones para motor de documentos
    /// </summary>
    public static partial class EngineFuncs
    {

        public static EngineDocDefinition GetDocDefinitionComandaABH()
        {
            // The model instance serves only as a typed source for GetMemberNames, so the field
            // names come from real members rather than literal strings.
            Merlin_Movimientos_Pedidos fields = new();

            EngineDocDefinition instance = GetDocDefinitionPedidoDeVentaEstandar();

            instance.MyGuid = "24799876-3494-46ac-acf9-43f7c2435d1a";
            instance.Config.Module = Modules.Pedidos_Alacarta_ABH;
            instance.Config.CustomizationID = 0;


            // All three detail validations hang on the unit-price concept: two are tied to
            // NumIdConcepto and one to NumCantidadDigitada, added in this order after whatever the
            // base sales order already registers.
            instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).AddValidation(MarcarItemPedidoFacturableAsync, fields.GetMemberNames(g => new
            {
                g.NumIdConcepto
            }));

            instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).AddValidation(ProbarInvNegativoComandaAsync, fields.GetMemberNames(g => new
            {
                g.NumCantidadDigitada
            }));


            instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).AddValidation(ItemTieneCentroDeEnsambleAsync, fields.GetMemberNames(g => new
            {
                g.NumIdConcepto
            }));



            instance.Config.AddToLog = true;

            return instance;


        }
        /// <summary>
        /// Builds a production definition from scratch rather than from a sales or invoice base,
        /// with its own concepts, commands and allowed item types.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionOrdenProduccion()
        {
            Merlin_Movimientos fields = new();

            EngineDocDefinition instance = new()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Factory-WF.png",
                Caption = "Produccion",
                MyGuid = "4363e78b-4b6d-11ee-8b27-aaed72e469d6",
                Config = new()
                {
                    ModoDummie = 0,
                    ModoProcesamiento = ModoProcesamiento.Memoria,
                    IdTercero = 00,

                    Module = Modules.Produccion,
                    DocsOtrosModulosQuePuedeProcesar = PosModules,
                    Credentials = UserCredentials.Serialized,
                    Tags = new(),

                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    AddToLog = true
                }
            };

            // Adds Ventas to the list held by DocsOtrosModulosQuePuedeProcesar, which was set from
            // PosModules just above.
            instance.Config.DocsOtrosModulosQuePuedeProcesar.Add(Modules.Ventas);

            // Replaces the detail concepts with a single ProduccionConcept of comment type, so no
            // concept set by GetBehaviorDefault remains on the detail side.
            instance.Config.Behavior.DetBehavior.IConcepts = new()
            {
                new ProduccionConcept(DetConceptType.Comentario)
            };

            instance.Config.Behavior.EncBehavior.IConcepts = new()
            {
                new GenericDocConcept()
            };


            instance.Config.CommandCreatorFuncs = GetDefaultCommands();


            // Restricts detail lines to items of type Operacion.
            instance.Config.Behavior.DetBehavior.TipoItemPermitidos = new()
            {
                TipoDeItem.Operacion
            };

            // The view task id is the definition's own MyGuid, so changing MyGuid later in a
            // caller would not update it.
            instance.Config.EngineDocumentViewTaskId = instance.MyGuid;
            return instance;
        }

        

        public static EngineDocDefinition GetDocDefinitionReservaABH()
        {
            Merlin_Movimientos_Pedidos detFields = new();

            EngineDocDefinition instance = GetDocDefinitionPedidoDeVentaEstandar();

            instance.MyGuid = "526d6e0a-1751-4cc0-b01f-648a58a5a24f";
            instance.Config.Module = Modules.Reserva_Eventos_ABH;
            instance.Config.CustomizationID = 0;



            // Tied to both NumIdConcepto and NumCantidad, so ProcesarDetalleReserva is linked to
            // the item and to the quantity fields.
            instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).AddValidation(ProcesarDetalleReserva, detFields.GetMemberNames(g => new
            {
                g.NumIdConcepto,
                g.NumCantidad
            }));


            Merlin_MovimientoDocumentosFacturacion_Enc encFields = new Merlin_MovimientoDocumentosFacturacion_Enc();
            // The projection reads through encFields rather than g, but anonymous-type members
            // still take the last member name, so the names produced are DatFechaInicioEvento and
            // DatFechaFinEvento.
            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).AddValidation(AuxValidarFechasReservaEvento, encFields.GetMemberNames(g => new
            {
                encFields.Merlin_MovimientoDocumentos_Pedidos_Enc.DatFechaInicioEvento,
                encFields.Merlin_MovimientoDocumentos_Pedidos_Enc.DatFechaFinEvento
            }));



            return instance;





        }


        public static EngineDocDefinition GetDocDefinitionFacturaPOS()
        {

            // Starts from the full sales invoice, including its role-dependent and debug-only
            // additions, and changes only module, image, guid and caption.
            EngineDocDefinition instance = GetDocDefinitionFacturaVentaEstandar();
            instance.Config.Module = Modules.Factura_POS;
            instance.Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png";
            instance.MyGuid = "c9b6dacd-e666-11ec-8d1a-04d124fd9b6e";
            instance.Caption = "Factura POS";


            return instance;


        }

        public static EngineDocDefinition GetDocDefinitionCitas()
        {
            // Same pattern as the POS invoice but for the Agenda module; every rule and command
            // comes from the sales invoice.
            EngineDocDefinition instance = GetDocDefinitionFacturaVentaEstandar();
            instance.Config.Module = Modules.Agenda;
            instance.Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png";
            instance.MyGuid = "ff21daf6-d588-11ee-b61a-bda433edc556";
            instance.Caption = "Factura Citas";


            return instance;


        }





        /// <summary>
        /// Base definition reused by the POS, appointment, export guide and purchase builders, so
        /// changes here reach all of them.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionFacturaVentaEstandar()
        {
            Merlin_Movimientos fields = new();
            Merlin_MovimientoDocumentosFacturacion_Enc encFields = new();

            EngineDocDefinition instance = new()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Settled credit record.png",
                Caption = "Factura",
                MyGuid = "d8175041-d0f6-4f6c-bdb3-a734650dfacd",
                Config = new()
                {
                    ModoDummie = 0,
                    ModoProcesamiento = ModoProcesamiento.Memoria,
                    IdTercero = 00,

                    Module = Modules.Ventas,
                    DocsOtrosModulosQuePuedeProcesar = PosModules,
                    Credentials = UserCredentials.Serialized,
                    Tags = new(),
                    GruposEtiquetas = new()
                    {
                            EvvaRexTagsGroups.FacturacionCodigoQr
                    },
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CapturasAdicionales = GetAditionalCaptures(Modules.Ventas)
                }
            };



            // Default commands first, then remission invoicing and withholding calculation
            // appended in this order.
            instance.Config.CommandCreatorFuncs = GetDefaultCommands();

            instance.Config.CommandCreatorFuncs.Add(new(ComandoFacturarRemisiones));
            instance.Config.CommandCreatorFuncs.Add(new(ComandoCalcularRetenciones));


            // Only users in role 11 get the extra command and the read-only marking of the
            // reference document field; the check runs when the definition is built, so it
            // reflects the user at that moment.
            if (Startup.UsrConfig.IsInRol(11))
            {
                instance.Config.CommandCreatorFuncs.Add(new(ComandoAceptacionTacita));
                // Field names here come from the behavior's DetFieldsDefinition instead of a
                // separate model instance.
                instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).AddValidation(MarcarSoloLectura, instance.Config.Behavior.DetFieldsDefinition.GetMemberNames(g => new
                {
                    g.StrIdDocumentoreferencia
                }));
            }


            // This header validation and the view task id are set only in debug builds; in other
            // builds SetEngineDocumentViewtaskId is not called here.
            if (global::EvvaRex.Recursos.Controles.Shared.Configuracion.AppConfig.IsDebug)
            {
                instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).AddValidation(AsignarTipoOperacionInvoice, encFields.GetMemberNames(g => new
                {
                    g.NumIdContrato,
                    g.StrIdDocumento
                }));

                SetEngineDocumentViewtaskId(instance);
            }




            return instance;
        }



        /// <summary>
        /// "Revisar cambio de precio": on a saved purchase, when the company suggests price changes on
        /// purchases (BitSugerirCambioPrecioCompras), asks for the review of the price changes that the
        /// new costs left pending.
        /// </summary>
        public static async Task<DelegateCommandBase> RevisarCambioDePrecioCommand(EngineDocument doc)
        {
            // Returns null instead of a command when the document is a dummy or the company
            // parameter is false; the dummy check runs first, so the parameter is not read for
            // dummies.
            if (await DocEsDummieAsync(doc) || !await CacheInfo.Cache.GetParmAsync<bool>("BitSugerirCambioPrecioCompras", doc.Context))
                return null;
            // CanExecute always returns true; the action casts the header to IValidable before
            // passing it on.
            var cmd = new DelegateCommandBase(async p => await ApiFuncs.RevisarCambioPreciosPendientes((IValidable)doc.Header), p => true);
            cmd.Caption = "Revisar Cambio de Precio";
            cmd.ImageSource = "/EvvaRex.Recursos.Imagenes;component/Resources/Tag-03.png";
            // Index 9 sets this command's position value among the document commands.
            cmd.Index = 9;
            return cmd;
        }

        public static EngineDocDefinition GetDocDefinitionFacturaCompra()
        {

            // Inherits the sales invoice behavior, including the role 11 read-only validation and
            // any debug header validation, because only the command list is rebuilt below.
            EngineDocDefinition instance = GetDocDefinitionFacturaVentaEstandar();
            instance.Config.CapturasAdicionales = GetAditionalCaptures(Modules.ComprasYGastos);
            instance.Caption = "Causación de Compras";
            instance.MyGuid = "31f360f3-e900-4093-8ed5-3c6f238233cd";
            instance.Config.Module = Modules.ComprasYGastos;
            Merlin_MovimientoDocumentosFacturacion_Enc fields = instance.Config.Behavior.EncFieldsDefinition;

            // Replacing the command list drops everything the sales invoice added, including
            // ComandoAceptacionTacita, so remissions and withholdings are added again explicitly.
            instance.Config.CommandCreatorFuncs = GetDefaultCommands();

            instance.Config.CommandCreatorFuncs.Add(new(ComandoFacturarRemisiones));
            instance.Config.CommandCreatorFuncs.Add(new(ComandoCalcularRetenciones));
            instance.Config.CommandCreatorFuncs.Add(new(RevisarCambioDePrecioCommand));

            instance.Config.CommandCreatorFuncs.Add(new(ComandoIniciarConfirmacionCompraElectronica));

            // ValorUnitarioCompras is tied to the entered invoicing value and the concept id; the
            // plain ValorUnitario validation is removed right after, leaving this one to handle
            // unit price for purchases.
            instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).AddValidation(ValorUnitarioCompras, instance.Config.Behavior.DetFieldsDefinition.GetMemberNames(g => new
            {
                g.NumValorFacturacionDigitado,
                g.NumIdConcepto
            }));

            instance.Config.Behavior.DetBehavior.Concept(IConceptTypes.ValorUnitarioMoneda).RemoveValidation(ValorUnitario);


            // Tax-included handling uses two validations: one reacts to the contract and import
            // flag, the other to the forced tax-included field.
            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).AddValidation(AsignarIndicadorImpuestosIncluidos, fields.GetMemberNames(g => new
            {
                g.NumIdContrato,
                g.Importado
            }));

            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).AddValidation(ActualizarIndicadorImpuestosIncluidos, fields.GetMemberNames(g => new
            {
                g.ForzarImpuestosIncluidosCompras
            }));

            // Tied to StrDocReferenciaCompras, the purchase reference field.
            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).AddValidation(NoDuplicarDocRefenciaCompras, fields.GetMemberNames(g => new
            {
                g.StrDocReferenciaCompras
            }));


            SetEngineDocumentViewtaskId(instance);

            return instance;

        }
        public static EngineDocDefinition GetDocDefinitionGuiaTransporteExportaciones()
        {

            EngineDocDefinition instance = GetDocDefinitionFacturaVentaEstandar();
            instance.Caption = "Guia de transporte";
            instance.MyGuid = "43c60322-e6e3-11ec-a243-c826528a1d67";
            instance.Config.Module = Modules.GuiaTransporteExportaciones;

            instance.Config.CommandCreatorFuncs = GetDefaultCommands();
            SetEngineDocumentViewtaskId(instance);
            return instance;

        }
        public static EngineDocDefinition GetDocDefinitionLiquidacionNomina()
        {
            // Built on the purchase invoice, so it keeps ValorUnitarioCompras and the purchase
            // command list, including price-change review and electronic purchase confirmation.
            EngineDocDefinition instance = GetDocDefinitionFacturaCompra();
            instance.Caption = "Ordenar por lista precios luego por nombre del  item";
            instance.MyGuid = "c5ffae85-aab8-4466-9f0a-df192f37dcd9";
            instance.Config.Module = Modules.LiquidacionDeNomina;
            // Sets the dummy mode to Borrador, replacing the 0 inherited from the sales invoice.
            instance.Config.ModoDummie = EngineDocumentMode.Borrador;

            // The three purchase-only header validations are removed by reference, so this works
            // only while FacturaCompra registers these same methods.
            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).RemoveValidation(NoDuplicarDocRefenciaCompras);

            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).RemoveValidation(AsignarIndicadorImpuestosIncluidos);

            instance.Config.Behavior.EncBehavior.Concept(IConceptTypes.GenericDocConcept).RemoveValidation(ActualizarIndicadorImpuestosIncluidos);

            return instance;

        }
        public static EngineDocDefinition GetDocDefinitionNotaAjusteLiquidacionNomina()
        {
            // Differs from payroll settlement only in guid and module; caption, validations and
            // commands are inherited unchanged.
            EngineDocDefinition instance = GetDocDefinitionLiquidacionNomina();
            instance.Caption = "Ordenar por lista precios luego por nombre del  item";
            instance.MyGuid = "eb63db30-8350-492b-906a-3eafa3dc7869";
            instance.Config.Module = Modules.NotaAjusteDeNomina;
            instance.Config.ModoDummie = EngineDocumentMode.Borrador;
            return instance;

        }
        public static EngineDocDefinition GetDocDefinitionLiquidacionNominaSetPruebas()
        {
            // Another payroll settlement variant that changes only guid and module, with the same
            // draft mode and inherited rules.
            EngineDocDefinition instance = GetDocDefinitionLiquidacionNomina();
            instance.Caption = "Ordenar por lista precios luego por nombre del  item";
            instance.MyGuid = "b24c54e4-38d5-41cf-883b-bd729bc18e06";
            instance.Config.Module = Modules.LiquidacionExpExtemExtree;
            instance.Config.ModoDummie = EngineDocumentMode.Borrador;
            return instance;

        }




    }
}
