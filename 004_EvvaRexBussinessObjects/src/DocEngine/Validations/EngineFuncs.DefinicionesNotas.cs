/*
 * Builds the engine document definitions for these documents: sales credit and debit notes, sales
 * and purchase returns, inventory entry/exit with its physical-count and self-consumption
 * variants, and rejection of sales remissions. Most builders create a new EngineDocDefinition with
 * an EngineConfig whose behavior starts from GetBehaviorDefault. They set commands from
 * GetDefaultCommands or from an explicit list, then add or remove validations on the header
 * concept (NPag) or the detail concept (Reg). Each validation is registered with the field names
 * picked by an anonymous projection through GetMemberNames. Variant builders call another builder,
 * override guid, caption, module or customization, and some call SetEngineDocumentViewtaskId again
 * so the view task follows the new guid.
 */
using AutoMapper;
using AutoMapper.Configuration.Annotations;
using ICSharpCode.SharpZipLib.BZip2;
using MailKit.Security;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Serilog;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using static EvvaRex.BussinessObjects.DocEngine.Validations.IEngineDetailConceptExtensions;
using static EvvaRex.Modelos.Shared.Enums.Tags;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;
using EngineConfig = EvvaRex.BussinessObjects.Engine.EngineConfig;
using conceptos = EvvaRex.BussinessObjects.Engine.IConceptTypes;
using EvvaRex.Modelos.Shared.Enums;
using static EvvaRex.Modelos.Shared.Enums.EngineCapturesEnum;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {

        /// <summary>
        /// Sales credit note: capture mode over commercial documents, with a fixed concept that the
        /// user cannot change. It carries the electronic-invoice credit-note tags and groups and
        /// adds commission capture. It adds withholding and tag commands, adds two header and two
        /// detail validations, and drops the standard quantity check.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaCreditoVentas()
        {
            var docDef = new EngineDocDefinition()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png",
                Caption = "Vta. Nota CR",
                MyGuid = "5a6d00ef-3758-47e6-9e8d-71a75ec42a2c",
                Config = new EngineConfig()
                {
                    ModoDummie = EngineDocumentMode.Capture,
                    ModoProcesamiento = Modelos.Shared.Enums.ModoProcesamiento.Documentoscomerciales,
                    UsuarioPuedeCambiarConceptotrans = false,
                    IdTercero = 0,
                    Module = Modelos.Shared.Enums.Modules.NotasCreditoVentas,
                    Credentials = UserCredentials.Serialized,
                    Tags = new List<Modelos.Shared.Enums.EvvaRexTags>() { Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica, Tags.FACEConceptonotascredito.Otros },
                    GruposEtiquetas = new List<Modelos.Shared.Enums.EvvaRexTagsGroups>() { EvvaRexTagsGroups.FACE_Concepto_Notas_Credito, EvvaRexTagsGroups.FACE_TipoOperacionNotaCredito_NotasCreditoVentas },
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CapturasAdicionales = new List<EngineCapturesEnum>() { EngineCapturesEnum.CapturaComisiones },
                    Explicacion = "Si la factura se hizo sin incluir el impuesto en el precio, debes calcular la base manualmente, porque el sistema agregará el impuesto automáticamente."                    
                }
            };

            // Commands are assigned from the defaults before the extra Add calls below, because
            // those calls need the list to exist on the config.
            docDef.Config.CommandCreatorFuncs = GetDefaultCommands();

            // The credit note adds the withholding calculation command, which the debit note below
            // does not add. Both notes add the document tag command.
            docDef.Config.CommandCreatorFuncs.Add(new CommandSetElement(ComandoCalcularRetenciones));
            docDef.Config.CommandCreatorFuncs.Add(new CommandSetElement(ComandoGestionarEtiquetasDocumento));

            // AGREGO VALIDACIONES ESPECIFICAS A ESTE DOCUMENTO DEFINITION         
            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).AddValidation(DocumentoBaseNotaDebeSerCredito, docDef.Config.Behavior.EncFieldsDefinition.GetMemberNames(
                x => new { x.StrIdDocumentoBaseNota }));

            // This second header validation takes the contract id as well as the base document id.
            // The debit note and the purchase return reuse it.
            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).AddValidation(ValidarDocumentoBaseNota, docDef.Config.Behavior.EncFieldsDefinition.GetMemberNames(
                x => new { x.StrIdDocumentoBaseNota, x.NumIdContrato }));

            // Detail rows of the Reg concept get the note item check, keyed on the concept id and
            // the contract id.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(ValidarItemNota , docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
                x => new { x.NumIdConcepto, x.NumIdContrato }));

            // Only the credit note adds this value check on detail rows. It passes quantity,
            // concept, value and typed billing value as the fields involved.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(VerificarValorNotaCredito, docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
                    x => new { x.NumCantidad, x.NumIdConcepto, x.NumValor, x.NumValorFacturacionDigitado }));

            // ValidarCantidad is removed from the detail concept after the note-specific
            // validations are added, so it is not among the checks on Reg rows for this document.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).RemoveValidation(ValidarCantidad);

            // The view task is set after all config changes and just before returning, once the
            // guid has its final value.
            SetEngineDocumentViewtaskId(docDef);

            return docDef;
        }

        /// <summary>
        /// Sales debit note: the same shape as the credit note, but with debit-note tags and
        /// groups. It has no concept-lock flag, no commission capture and no withholding command.
        /// Of the credit note's validations it keeps only the base-document check and the item
        /// check.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaDebitoVentas()
        {
            var docDef = new EngineDocDefinition()
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png",
                Caption = "Vta. Nota DB",
                MyGuid = "d5f9e22d-381e-4799-96a8-91bc7251b898",
                Config = new EngineConfig()
                {
                    ModoDummie = EngineDocumentMode.Capture,
                    ModoProcesamiento = Modelos.Shared.Enums.ModoProcesamiento.Documentoscomerciales,
                    IdTercero = 0,
                    Module = Modelos.Shared.Enums.Modules.NotasDebitoVentas,
                    Credentials = UserCredentials.Serialized,
                    Tags = new List<EvvaRexTags>() { Tags.FACE_TipoOperacionNotaDebito.NotaDebitoQueReferenciaUnaFacturaElectronica },
                    GruposEtiquetas = new List<EvvaRexTagsGroups>() { EvvaRexTagsGroups.FACE_Concepto_Notas_Debito, EvvaRexTagsGroups.FACE_TipoOperacionNotaDebito_NotasDebitoVenta },
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    Explicacion = "Si la factura se hizo sin incluir el impuesto en el precio, debes calcular la base manualmente, porque el sistema agregará el impuesto automáticamente."
                }
            };

            // This fresh default command list gets only the tag command appended.
            docDef.Config.CommandCreatorFuncs = GetDefaultCommands();

            docDef.Config.CommandCreatorFuncs.Add(new CommandSetElement(ComandoGestionarEtiquetasDocumento));

            // AGREGO VALIDACIONES ESPECIFICAS A ESTE DOCUMENTO DEFINITION     
            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).AddValidation(ValidarDocumentoBaseNota , docDef.Config.Behavior.EncFieldsDefinition.GetMemberNames(
                x => new { x.StrIdDocumentoBaseNota , x.NumIdContrato }));

            // The same item validation and field set are used as for the credit note.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(ValidarItemNota, docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
                            x => new { x.NumIdConcepto, x.NumIdContrato }));

            // As in the credit note, the standard quantity validation is taken off the detail
            // concept.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).RemoveValidation(ValidarCantidad);

            SetEngineDocumentViewtaskId(docDef);

            return docDef;
        }

        /// <summary>
        /// Sales return: unlike the notes, it runs in Dummie mode with inventory processing. Its
        /// commands come from an explicit list of confirm-return, cancel and print, not from
        /// GetDefaultCommands. No validations are added or removed here, so its checks are whatever
        /// GetBehaviorDefault provides.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaAplicarDevVentas()
        {
            // No Tags, GruposEtiquetas or CapturasAdicionales are set on this definition.
            var docDef = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png",
                Caption = "Devolución en ventas",
                MyGuid = "c7609261-cf5e-49a4-b4c0-c74f5e32f3cf",
                Config = new EngineConfig
                {
                    ModoDummie = EngineDocumentMode.Dummie,
                    ModoProcesamiento = Modelos.Shared.Enums.ModoProcesamiento.Inventarios,
                    IdTercero = 0,
                    Module = Modelos.Shared.Enums.Modules.DevolucionVenta,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CommandCreatorFuncs = new List<CommandSetElement>()
                    {
                        new CommandSetElement(ComandoConfirmarDevolucion),
                        new CommandSetElement(ComandoCancelarDocumento),
                        new CommandSetElement(ComandoImprimirDocumento),
                    }
                }
            };

            // The view task is set from the guid assigned above.
            SetEngineDocumentViewtaskId(docDef);

            return docDef;
        }
        
        /// <summary>
        /// Purchase return: capture mode over commercial documents. It reuses the sales credit-note
        /// tags and groups and adds commission capture. Its explicit command list adds withholding
        /// calculation to the same three commands the sales return uses. It then changes header and
        /// detail validations for returned items, quantities and stock.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionDevolucionEnCompras()
        {
            var docDef = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Undo.png",
                Caption = "Devolución en Compras ",
                MyGuid = "14df4c31-3fb7-42f6-baae-106fe5756c4b",
                Config = new EngineConfig
                {
                    ModoDummie = EngineDocumentMode.Capture,
                    ModoProcesamiento = Modelos.Shared.Enums.ModoProcesamiento.Documentoscomerciales,
                    IdTercero = 0,
                    Module = Modelos.Shared.Enums.Modules.DevolucionEnCompras,
                    Credentials = UserCredentials.Serialized,
                    Tags = new List<EvvaRexTags>() { Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica, Tags.FACEConceptonotascredito.Otros },
                    GruposEtiquetas = new List<EvvaRexTagsGroups>() { EvvaRexTagsGroups.FACE_Concepto_Notas_Credito, EvvaRexTagsGroups.FACE_TipoOperacionNotaCredito_NotasCreditoVentas },
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CommandCreatorFuncs = new List<CommandSetElement>()
                    {
                        new CommandSetElement(ComandoConfirmarDevolucion),
                        new CommandSetElement(ComandoCancelarDocumento),
                        new CommandSetElement(ComandoImprimirDocumento),
                        new CommandSetElement(ComandoCalcularRetenciones),
                    },
                    CapturasAdicionales = new List<EngineCapturesEnum>() { EngineCapturesEnum.CapturaComisiones }
                }
            };

            // Same header base-document validation, and same field pair, as the sales notes.
            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).AddValidation(ValidarDocumentoBaseNota, docDef.Config.Behavior.EncFieldsDefinition.GetMemberNames(
               x => new { x.StrIdDocumentoBaseNota, x.NumIdContrato }));

            // The return uses ValidarItemDevolucion on detail rows in place of the notes'
            // ValidarItemNota, with the same two key fields.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(ValidarItemDevolucion, docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
                x => new { x.NumIdConcepto, x.NumIdContrato }));

            // The quantity check for returns is bound to both the stored quantity and the typed
            // quantity.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(ValidarCantidadADevolver, docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
               x => new { x.NumCantidad, x.NumCantidadDigitada})); 

            // ResolucionDeFacturacion is removed from the header concept. This is the only
            // validation this file removes from the header rather than from detail rows.
            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).RemoveValidation(ResolucionDeFacturacion);

            // This header check receives the module id and the contract id as its fields.
            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).AddValidation(VerificarItemsPredeterminadosNotaPorAplicarDev, docDef.Config.Behavior.EncFieldsDefinition.GetMemberNames(
               x => new { x.IntIdModulo, x.NumIdContrato}));

            // The stock validation on detail rows also depends on the warehouse id (IntIdBodega),
            // besides concept and quantities.
            docDef.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(ValidarInventarios, docDef.Config.Behavior.DetFieldsDefinition.GetMemberNames(
                x => new { x.NumIdConcepto, x.NumCantidadDigitada, x.NumCantidad, x.IntIdBodega}));

            docDef.Config.Behavior.EncBehavior.Concept(conceptos.NPag).AddValidation(VerificarItemsPredeterminadosNotaPorAplicarDev, docDef.Config.Behavior.EncFieldsDefinition.GetMemberNames(
               x => new { x.IntIdModulo, x.NumIdContrato }));

            SetEngineDocumentViewtaskId(docDef);

            return docDef;
        }

        /// <summary>
        /// Physical inventory adjustment: it takes the full entry/exit definition and changes
        /// module, guid and caption. Everything else is inherited as built, including
        /// CapturasAdicionales computed for Modules.InventarioEntradaSalida and the special
        /// validations.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionInventarioFisico()
        {
            // Building the base definition also runs its own SetEngineDocumentViewtaskId,
            // InsertarValidacionesEspeciales and RegistrarValidacionesEspeciales. Those steps run
            // on every call here too.
            var docDefInv = GetDocDefinitionInventarioES();
            docDefInv.Config.Module = Modules.InventarioFisico;
            docDefInv.MyGuid = "8d285997-ad45-4b19-a733-e721330d175f";
            docDefInv.Caption = "Documento de Ajuste";

            // Called again because the guid was replaced after the base builder had already set
            // the view task.
            SetEngineDocumentViewtaskId(docDefInv);

            return docDefInv;
        }

        /// <summary>
        /// Inventory entry/exit: capture mode with default behavior and commands. Additional
        /// captures come from GetAditionalCaptures for the entry/exit module. The detail behavior
        /// is pointed at an alias type, then special validations are inserted into the definition
        /// and registered.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionInventarioES()
        {            
            var docDef = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Industry - 01.png",
                Caption = "E/S Inventario",
                MyGuid = "b67367da-16c1-4153-ab8f-541105be2808",
                Config = new EngineConfig
                {
                    ModoDummie = EngineDocumentMode.Capture,
                    ModoProcesamiento = Modelos.Shared.Enums.ModoProcesamiento.Documentoscomerciales,
                    IdTercero = 0,
                    Module = Modules.InventarioEntradaSalida,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CapturasAdicionales = GetAditionalCaptures(Modules.InventarioEntradaSalida)
                }
            };

            docDef.Config.CommandCreatorFuncs = GetDefaultCommands();

            // The detail behavior gets Merlin_Movimientos_Novedades as its DetailAlias type. The
            // physical-count and self-consumption variants inherit this alias.
            docDef.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Novedades);

            SetEngineDocumentViewtaskId(docDef);

            #region Inserción de validaciones especiales a docDef
            // InsertarValidacionesEspeciales receives this definition.
            // RegistrarValidacionesEspeciales takes no arguments, so whatever it registers is not
            // tied to this docDef instance. Both run on each call to this builder and to its
            // variants.
            InsertarValidacionesEspeciales(docDef);
            RegistrarValidacionesEspeciales();
            #endregion

            return docDef;
        }
        
        public static EngineDocDefinition GetDocDefinitionAutoConsumoInventario()
        {
            // Self consumption takes the entry/exit definition as built and changes only guid,
            // caption and module. It calls SetEngineDocumentViewtaskId again so the view task
            // follows this definition's guid.
            var docDef = GetDocDefinitionInventarioES();
            docDef.MyGuid = "74601b1c-83e0-4058-8c7a-6f194872d412";
            docDef.Caption = "Auto Consumo ";
            docDef.Config.Module = Modules.Autoconsumo;
            SetEngineDocumentViewtaskId(docDef);
            return docDef;
        }

        /// <summary>
        /// Sales remission rejection: it builds on the sales remission definition, swaps the
        /// standard quantity check for one that accounts for rejected quantities, and sets a
        /// customization id. Unlike the other builders, it does not call
        /// SetEngineDocumentViewtaskId after changing the guid.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionRechazoRemisionVentas()
        {
            // This MovimientoBase instance serves only as the source for GetMemberNames. The field
            // names come from it instead of from DetFieldsDefinition, because NumCantidadRechazada
            // is selected from it.
            MovimientoBase mov = new MovimientoBase();

            var docDefRemVentas = GetDocDefinitionRemisionVentas();
            docDefRemVentas.MyGuid = "d884af9a-0efa-11ed-9aef-a6b0cb56435";
            // The customization id is set to 32 on the remission config. The value is used as
            // given.
            docDefRemVentas.Config.CustomizationID = 32; 

            // REMUEVO LA VALIDACIÓN DE CANTIDAD DE LAS REMISIONES
            docDefRemVentas.Config.Behavior.DetBehavior.Concept(conceptos.Reg).RemoveValidation(ValidarCantidad);

            //// AGREGO VALIDACIONES ESPECIFICAS A ESTE DOCUMENTO DEFINITION          
            docDefRemVentas.Config.Behavior.DetBehavior.Concept(conceptos.Reg).AddValidation(ValidarCantidadConRechazoEstandar, mov.GetMemberNames(
                x => new { x.NumCantidadDigitada, x.NumCantidad, x.NumCantidadRechazada  }));            

            return docDefRemVentas;
        }
    }
}
