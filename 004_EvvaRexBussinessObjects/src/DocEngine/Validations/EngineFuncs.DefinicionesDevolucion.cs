/*
 * Builds engine document definitions for sales and POS returns and for several note and test-set
 * documents. The two return definitions are assembled from scratch: a config with preset tags,
 * commands and the default behavior is created first, and then validations on the inventory detail
 * concept and the billing header concept are removed or registered. Every other builder takes the
 * definition returned by another builder and overrides its MyGuid and Module, and in some cases
 * its caption, document mode or validations. Within each return builder, Config and its Behavior
 * must exist before the validation edits, and SetEngineDocumentViewtaskId runs only after
 * everything else is set.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Reuses the payroll settlement definition and changes only its caption, MyGuid, module
        /// and document mode, so its behavior and commands are those of the source definition.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaAjusteLiquidacionNominaSetPruebas()
        {
            var docDef = GetDocDefinitionLiquidacionNomina();
            // Replaces the inherited caption with this exact text.
            docDef.Caption = "Ordenar por lista precios luego por nombre del  item";
            ((BaseModel)docDef).MyGuid = "90b773b4-8f81-41de-afba-79798daea31f";
            // The module is what tells this test-set adjustment note apart from the payroll
            // settlement it is built from.
            docDef.Config.Module = Modules.NotaAjusteNominaSetPruebas;
            // Switches the document mode to Pruebas, whereas the return builders below set Normal.
            docDef.Config.ModoDummie = EngineDocumentMode.Pruebas;
            return docDef;
        }

        /// <summary>
        /// Sales return definition, built from scratch rather than derived from another builder.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionDevolucionEnVentas()
        {
            // Asset uses the "/Assembly;component/path" resource form, naming an image in the
            // resources assembly.
            var docDef = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png",
                Caption = "Devolución en ventas"
            };
            ((BaseModel)docDef).MyGuid = "286f58c4-b0e5-4d22-a2f1-323f532ec6d1";
            // The return is processed immediately, and the user cannot change the transaction
            // concept. The two preset tags mark a credit note that references an electronic
            // invoice with concept "Otros", and GruposEtiquetas lists the two groups those tags
            // come from. Only this definition includes ComandoCalcularRetenciones and the extra
            // DocumentoBase capture.
            docDef.Config = new EngineConfig
            {
                ModoDummie = EngineDocumentMode.Normal,
                ModoProcesamiento = ModoProcesamiento.Inmediato,
                UsuarioPuedeCambiarConceptotrans = false,
                IdTercero = decimal.Zero,
                Module = Modules.Devolucionventas,
                Credentials = UserCredentials.Serialized,
                Tags = new List<EvvaRexTags>
                {
                    Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica,
                    Tags.FACEConceptonotascredito.Otros
                },
                GruposEtiquetas = new List<EvvaRexTagsGroups>
                {
                    EvvaRexTagsGroups.FACE_TipoOperacionNotaCredito,
                    EvvaRexTagsGroups.FACEConceptonotascredito
                },
                ForzarConservarDummies = true,
                Behavior = GetBehaviorDefault(),
                CommandCreatorFuncs = new List<CommandSetElement>
                {
                    new CommandSetElement(ComandoConfirmarDevolucion),
                    new CommandSetElement(ComandoCancelarDocumento),
                    new CommandSetElement(ComandoImprimirDocumento),
                    new CommandSetElement(ComandoReenviarDocumentoFACE),
                    new CommandSetElement(ComandoEnviarDocumentoFACEPorMail),
                    new CommandSetElement(ComandoCalcularRetenciones),
                    new CommandSetElement(ComandoGestionarEtiquetasDocumento)
                },
                CapturasAdicionales = new List<EngineCapturesEnum> { EngineCapturesEnum.DocumentoBase }
            };

            // The local alias of the behavior created by GetBehaviorDefault above; every
            // Remove/AddValidation call below edits the detail and header concepts reached through
            // it.
            var behavior = docDef.Config.Behavior;

            // Drops the default ValidarInventarios from the inventory detail concept; it is
            // registered again at the end of the detail list with a return-specific field list.
            IEngineDetailConceptExtensions.RemoveValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarInventarios));
            // Drops ResolucionDeFacturacion from the billing header concept and does not register
            // it again, so this document runs without it.
            IEngineDetailConceptExtensions.RemoveValidation(behavior.EncBehavior.Concept(IConceptTypes.Facturacion),
                new Func<EngineDocument, Task>(ResolucionDeFacturacion));

            // Registers ValidarDocumentoBaseNota on the header. GetMemberNames reads the member
            // names from the anonymous-type selector, here StrIdDocumentoBaseNota and
            // NumIdContrato, and it is passed EncFieldsDefinition as the field definitions.
            IEngineDetailConceptExtensions.AddValidation(behavior.EncBehavior.Concept(IConceptTypes.Facturacion),
                new Func<EngineDocument, Task>(ValidarDocumentoBaseNota),
                NameReaderExtensions.GetMemberNames<Merlin_MovimientoDocumentosFacturacion_Enc>(behavior.EncFieldsDefinition,
                    new Expression<Func<Merlin_MovimientoDocumentosFacturacion_Enc, object>>[] { g => new { g.StrIdDocumentoBaseNota, g.NumIdContrato } }));
            // Per-line check of the returned item, tied to the line's concept and contract fields.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarItemDevolucion),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumIdConcepto, g.NumIdContrato } }));
            // Per-line check of the quantity being returned, tied to both the computed and the
            // typed quantity fields.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarCantidadADevolver),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumCantidad, g.NumCantidadDigitada } }));
            // Registered through AddValidation like a check, but by its name it sets the unit cost
            // for the returned line, and it is tied only to NumIdConcepto.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(AsingnarCostoUnitDevVentasAsync),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumIdConcepto } }));
            // Registers ValidarInventarios again, after the cost step, tied to the concept, both
            // quantities and the warehouse (IntIdBodega).
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarInventarios),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.IntIdBodega } }));
            // The header check for default items, tied to the module and contract fields. The POS
            // return definition does not register it.
            IEngineDetailConceptExtensions.AddValidation(behavior.EncBehavior.Concept(IConceptTypes.Facturacion),
                new Func<EngineDocument, Task>(VerificarItemsPredeterminadosNotaPorAplicarDev),
                NameReaderExtensions.GetMemberNames<Merlin_MovimientoDocumentosFacturacion_Enc>(behavior.EncFieldsDefinition,
                    new Expression<Func<Merlin_MovimientoDocumentosFacturacion_Enc, object>>[] { g => new { g.IntIdModulo, g.NumIdContrato } }));

            // Runs last, once the config and all validation changes are in place.
            SetEngineDocumentViewtaskId(docDef);
            return docDef;
        }

        /// <summary>
        /// POS return definition. It matches the sales return except for caption, MyGuid and
        /// module, and it leaves out ComandoCalcularRetenciones, the DocumentoBase capture and the
        /// default-items header check.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionDevolucionPOS()
        {
            // Uses the same image asset as the sales return.
            var docDef = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png",
                Caption = "Devoluciones POS"
            };
            ((BaseModel)docDef).MyGuid = "05fc463b-6c49-4c95-abb9-63d0afbcc92e";
            // Same tags, groups, processing mode and dummy handling as the sales return, under
            // module DevolucionesPos.
            docDef.Config = new EngineConfig
            {
                ModoDummie = EngineDocumentMode.Normal,
                ModoProcesamiento = ModoProcesamiento.Inmediato,
                UsuarioPuedeCambiarConceptotrans = false,
                IdTercero = decimal.Zero,
                Module = Modules.DevolucionesPos,
                Credentials = UserCredentials.Serialized,
                Tags = new List<EvvaRexTags>
                {
                    Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica,
                    Tags.FACEConceptonotascredito.Otros
                },
                GruposEtiquetas = new List<EvvaRexTagsGroups>
                {
                    EvvaRexTagsGroups.FACE_TipoOperacionNotaCredito,
                    EvvaRexTagsGroups.FACEConceptonotascredito
                },
                ForzarConservarDummies = true,
                Behavior = GetBehaviorDefault(),
                CommandCreatorFuncs = new List<CommandSetElement>
                {
                    new CommandSetElement(ComandoConfirmarDevolucion),
                    new CommandSetElement(ComandoCancelarDocumento),
                    new CommandSetElement(ComandoImprimirDocumento),
                    new CommandSetElement(ComandoReenviarDocumentoFACE),
                    new CommandSetElement(ComandoEnviarDocumentoFACEPorMail),
                    new CommandSetElement(ComandoGestionarEtiquetasDocumento)
                }
            };

            // Alias of the freshly created default behavior; the validation edits below modify the
            // concepts reached through it.
            var behavior = docDef.Config.Behavior;

            // Removed here so it can be registered again below with the return field list.
            IEngineDetailConceptExtensions.RemoveValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarInventarios));
            // Same removal of ResolucionDeFacturacion as in the sales return.
            IEngineDetailConceptExtensions.RemoveValidation(behavior.EncBehavior.Concept(IConceptTypes.Facturacion),
                new Func<EngineDocument, Task>(ResolucionDeFacturacion));

            // The same base-document check as in the sales return, tied to StrIdDocumentoBaseNota
            // and NumIdContrato.
            IEngineDetailConceptExtensions.AddValidation(behavior.EncBehavior.Concept(IConceptTypes.Facturacion),
                new Func<EngineDocument, Task>(ValidarDocumentoBaseNota),
                NameReaderExtensions.GetMemberNames<Merlin_MovimientoDocumentosFacturacion_Enc>(behavior.EncFieldsDefinition,
                    new Expression<Func<Merlin_MovimientoDocumentosFacturacion_Enc, object>>[] { g => new { g.StrIdDocumentoBaseNota, g.NumIdContrato } }));
            // Same per-line item check as in the sales return, tied to concept and contract.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarItemDevolucion),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumIdConcepto, g.NumIdContrato } }));
            // Same returned-quantity check as in the sales return.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarCantidadADevolver),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumCantidad, g.NumCantidadDigitada } }));
            // Same unit-cost step as in the sales return, tied only to NumIdConcepto.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(AsingnarCostoUnitDevVentasAsync),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumIdConcepto } }));
            // Re-registration of ValidarInventarios; this is the last edit, since there is no
            // default-items header check here.
            IEngineDetailConceptExtensions.AddValidation(behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(ValidarInventarios),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.IntIdBodega } }));

            // Runs after all edits, as in the sales return.
            SetEngineDocumentViewtaskId(docDef);
            return docDef;
        }

        /// <summary>
        /// Test-set credit note taken from the sales credit note, with only MyGuid and module
        /// changed; the caption stays the inherited one.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaCrSetDePruebas()
        {
            var docDef = GetDocDefinitionNotaCreditoVentas();
            ((BaseModel)docDef).MyGuid = "a36bc373-01b6-4c01-bb01-4ac1b140fe7a";
            docDef.Config.Module = Modules.NotaCreditoSetPruebas;
            return docDef;
        }

        /// <summary>
        /// Automatic invoicing is the standard sales invoice definition under its own MyGuid and
        /// module.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionFacturacionAutomatica()
        {
            var docDef = GetDocDefinitionFacturaVentaEstandar();
            ((BaseModel)docDef).MyGuid = "d8d6d872-1cde-4887-87b3-d5ad603d6f6a";
            docDef.Config.Module = Modules.FacturacionAutomatica;
            return docDef;
        }

        /// <summary>
        /// Test-set debit note taken from the sales debit note, with only MyGuid and module
        /// changed.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaDbSetDePruebas()
        {
            var docDef = GetDocDefinitionNotaDebitoVentas();
            ((BaseModel)docDef).MyGuid = "3104f7e9-17f9-4f5d-bbb7-69094c97045b";
            docDef.Config.Module = Modules.NotaDebitoSetPruebas;
            return docDef;
        }

        /// <summary>
        /// Purchases credit note derived from the sales credit note, with its own caption, MyGuid
        /// and module.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaCreditoCompras()
        {
            var docDef = GetDocDefinitionNotaCreditoVentas();
            docDef.Caption = "Nota crédito compras";
            ((BaseModel)docDef).MyGuid = "80ffb68b-0773-43d6-80e0-315b8f3ba297";
            docDef.Config.Module = Modules.NotaCreditoCompras;
            // Removes the sales credit-note value check from the inventory detail concept; nothing
            // is registered to replace it.
            IEngineDetailConceptExtensions.RemoveValidation(docDef.Config.Behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(VerificarValorNotaCredito));
            return docDef;
        }

        /// <summary>
        /// Purchases debit note, also starting from the sales credit note definition rather than
        /// the debit note one.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaDebitoCompras()
        {
            var docDef = GetDocDefinitionNotaCreditoVentas();
            docDef.Caption = "Nota débito compras";
            ((BaseModel)docDef).MyGuid = "b6dc6b03-0a48-4aef-afb3-2f2c224996f3";
            docDef.Config.Module = Modules.NotaDebitoCompras;
            // Registers the purchases debit-note value check, tied to quantity, concept, value and
            // the typed billing value.
            IEngineDetailConceptExtensions.AddValidation(docDef.Config.Behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(VerificarValorNotaDebitoCompras),
                NameReaderExtensions.GetMemberNames<MovimientoBase>(docDef.Config.Behavior.DetFieldsDefinition,
                    new Expression<Func<MovimientoBase, object>>[] { g => new { g.NumCantidad, g.NumIdConcepto, g.NumValor, g.NumValorFacturacionDigitado } }));
            // The inherited credit-note value check is removed after the debit check is added, so
            // only the new one stays on the line concept.
            IEngineDetailConceptExtensions.RemoveValidation(docDef.Config.Behavior.DetBehavior.Concept(IConceptTypes.Inventario),
                new Func<EngineDocument, IDetalleMovimiento, Task>(VerificarValorNotaCredito));
            return docDef;
        }
    }
}
