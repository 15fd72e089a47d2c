/*
 * Builds the engine document definitions for sales orders and quotations, rental orders, rental
 * settlement through an invoice or a remission, parking orders and purchase return notes, and
 * holds the discount and gift steps those documents run. Each factory either fills a new
 * EngineConfig or takes an existing definition, adjusts the validations on its header and detail
 * concepts, and then calls SetEngineDocumentViewtaskId, which copies MyGuid into the config. The
 * discount helpers run only when a billing concept is present. Footer and line discounts also need
 * the module's DocMgr_CalculaDescuentos flag. PromoActiva fills the static DyPActivos list on
 * first use and shares it across all documents.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Concepts;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using Serilog.Events;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        #region Definition

        /// <summary>
        /// Sales order and quotation definition: starts from GetBehaviorDefault, then swaps header
        /// validations and adds a freight validation on the detail concept.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionPedidoDeVentaEstandar()
        {
            // These instances are only the receivers of the GetMemberNames projections below;
            // their field values are not read in this method.
            var pedidoEnc = new Merlin_MovimientoDocumentos_Pedidos_Enc();
            var facturaEnc = new Merlin_MovimientoDocumentosFacturacion_Enc();
            var movBase = new MovimientoBase();

            var returnVal = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                Caption = "Pedido Venta / Cotizacion",
                MyGuid = "766db1a2-7c75-4f14-8b55-052fa8ec997f",
                Config = new EngineConfig
                {
                    ModeloCapturaPedido = ModeloCapturaPedidos.Propio,
                    ModoDummie = EngineDocumentMode.CFDummyPedido,
                    ModoProcesamiento = ModoProcesamiento.SyncAndCommit,
                    IdTercero = decimal.Zero,
                    Module = Modules.QuotationOrder,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CustomizationID = (int)DocCustomizations.Pedidosdeventaestandar,
                    CommandCreatorFuncs =
                    [
                        new CommandSetElement(ComandoConfirmarDocumento), new CommandSetElement(ComandoCancelarDocumento),
                        new CommandSetElement(ComandoImprimirDocumento)
                    ]
                }
            };

            #region EncabezadoBehavior

            // Removes ResolucionDeFacturacion from the header concept taken from the default
            // behavior, so order headers do not run that validation.
            returnVal.Config.Behavior.EncBehavior.Concept(IConceptTypes.DocumentHeader).RemoveValidation(ResolucionDeFacturacion);

            // The purchase order validation is tied only to StrOrdenCompraTercero.
            returnVal.Config.Behavior.EncBehavior.Concept(IConceptTypes.DocumentHeader).AddValidation(ValidarOrdenDeCompraPedido,
                pedidoEnc.GetMemberNames(g => new { g.StrOrdenCompraTercero }));

            // The projection mixes a member of the invoice header (DatFechaDocumento) with two
            // order-header dates, so one member list spans both header types.
            returnVal.Config.Behavior.EncBehavior.Concept(IConceptTypes.DocumentHeader).AddValidation(ValidarFechaPedido,
                pedidoEnc.GetMemberNames(g => new
                                              {
                                                  facturaEnc.DatFechaDocumento,
                                                  g.DatFechaPedido,
                                                  g.DatFechaEntrega
                                              }));

            // Registered with the same three date members as ValidarFechaPedido, so both date
            // validations share one field set.
            returnVal.Config.Behavior.EncBehavior.Concept(IConceptTypes.DocumentHeader).AddValidation(ValidarFechaDespachoEnPedido,
                pedidoEnc.GetMemberNames(g => new
                                              {
                                                  facturaEnc.DatFechaDocumento,
                                                  g.DatFechaPedido,
                                                  g.DatFechaEntrega
                                              }));

            #endregion

            #region DetalleBehaviors

            // Packaging and value members are read from movBase both through the lambda parameter
            // m and directly; both refer to the same instance, so either form lists the same
            // names.
            returnVal.Config.Behavior.DetBehavior.Concept(IConceptTypes.DocumentDetail).AddValidation(ValidarOtrosCargosFlete,
                movBase.GetMemberNames(m => new
                                            {
                                                m.GrupoEmpaque, m.CustCode,
                                                movBase.NumValorFacturacionDigitado, movBase.CodigoConceptoEmpaque, movBase.NumCantidadPorEmpaque, movBase.NumCantidadEmpaques, movBase.NumIdConcepto
                                            }));

            // Detail rows of this definition use Merlin_Movimientos_Pedidos as their detail alias.
            returnVal.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Pedidos);

            #endregion DetalleBehaviors

            // Must come after MyGuid is set, because it copies MyGuid into
            // EngineDocumentViewTaskId.
            SetEngineDocumentViewtaskId(returnVal);
            return returnVal;
        }

        /// <summary>
        /// Rental order definition: instead of starting from GetBehaviorDefault, it builds its own
        /// BehaviorBase with three numbered detail concepts (rental, product/service, retention)
        /// and a rental header concept. Detail lines require a quantity and only
        /// TipoDeItem.AlquilerRenting items are permitted. No CommandCreatorFuncs are set here,
        /// unlike the sales order.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionPedidoDeAlquilerEstandar()
        {
            var pedidoEnc = new Merlin_MovimientoDocumentos_Pedidos_Enc();
            var facturaEnc = new Merlin_MovimientoDocumentosFacturacion_Enc();

            var returnVal = new EngineDocDefinition
                            {
                                Caption = "Pedido Renta-Activos",
                                MyGuid = "d89bd606-2bfb-11ee-8616-aef502f5aab3",
                                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Calendar Favourite.png",
                                Config = new EngineConfig
                                         {
                                             ModeloCapturaPedido = ModeloCapturaPedidos.Propio,
                                             ModoDummie = EngineDocumentMode.CFDummyPedido,
                                             Module = Modules.QuotationOrderLease,
                                             ModoProcesamiento = ModoProcesamiento.SyncAndCommit,
                                             IdTercero = decimal.Zero,
                                             Credentials = UserCredentials.Serialized,
                                             ForzarConservarDummies = true,
                                             CustomizationID = (int)DocCustomizations.Pedidosdealquiler,
                                             Behavior = new Behaviors.BehaviorBase
                                                        {
                                                            DetBehavior = new ValidateDetBehaviorBase
                                                                          {
                                                                              IConcepts =
                                                                              [
                                                                                  new AlquilerConceptDetail(1),
                                                                                  new ProductoServicioConcept(2),
                                                                                  new RetencionConcept(3),
                                                                              ],
                                                                              DetailAlias = typeof(Merlin_Movimientos_Pedidos),
                                                                              ExigirCantidad = true,
                                                                              TipoItemPermitidos =
                                                                              [
                                                                                  TipoDeItem.AlquilerRenting,
                                                                              ]
                                                                          },
                                                            EncBehavior = new ValidateEncBehaviorBase
                                                                          {
                                                                              IConcepts = [new AlquilerConceptHeader()]
                                                                          }
                                                        }

                                         }
                            };
            // Runs after the object initializer, so the view task id receives this definition's
            // MyGuid.
            SetEngineDocumentViewtaskId(returnVal);
            return returnVal;
        }

        /// <summary>
        /// Source document for engine session based on Documents Invoice
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionliquidarRentaActivoConFacturaEstandar()
        {
            // Starts from the full invoice definition, then overrides its identity. MyGuid and
            // CustomizationID are replaced before the view task id is set.
            var returnVal = GetDocDefinitionFacturaVentaEstandar();
            returnVal.MyGuid = "178b67b3-ac20-11ee-b3a7-d7918f8021d0";
            returnVal.Config.CustomizationID = 37;
            // Called again after the MyGuid override, so EngineDocumentViewTaskId follows the new
            // guid rather than the one copied by the invoice factory.
            SetEngineDocumentViewtaskId(returnVal);

            // ValidarCantidad is removed and then added back, so the concept keeps it once with a
            // member list that adds NumCantidadPeriodosAlquiler to the quantity fields of
            // Merlin_Movimientos.
            returnVal.Config.Behavior.DetBehavior.Concept(IConceptTypes.DocumentDetail).RemoveValidation(ValidarCantidad);
            returnVal.Config.Behavior.DetBehavior.Concept(IConceptTypes.DocumentDetail).AddValidation(ValidarCantidad,
                new Merlin_Movimientos().GetMemberNames(g => new
                                                             {
                                                                 g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.NumCantidadRechazada, g.NumCantidadPeriodosAlquiler
                                                             }));
            return returnVal;
        }

        /// <summary>
        /// Source document for engine session based on Documents Remission
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionliquidarRentaActivoConRemision()
        {
            // Same pattern as the invoice-based settlement, but built on the remission definition
            // with its own guid and CustomizationID.
            var returnVal = GetDocDefinitionRemisionVentas();
            returnVal.MyGuid = "178b67b3-ac20-11ee-b3a7-8e8f8e5d9b15";
            returnVal.Config.CustomizationID = 38;
            // Follows the MyGuid override so the view task id matches the new guid.
            SetEngineDocumentViewtaskId(returnVal);
            // Re-registers ValidarCantidad with the members named on Merlin_Movimientos_Novedades,
            // including NumCantidadPeriodosAlquiler, in place of the remission's own registration.
            returnVal.Config.Behavior.DetBehavior.Concept(IConceptTypes.DocumentDetail).RemoveValidation(ValidarCantidad);
            returnVal.Config.Behavior.DetBehavior.Concept(IConceptTypes.DocumentDetail).AddValidation(ValidarCantidad,
                new Merlin_Movimientos_Novedades().GetMemberNames(g => new
                                                                        {
                                                                            g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.NumCantidadRechazada, g.NumCantidadPeriodosAlquiler
                                                                        }));
            return returnVal;
        }

        /// <summary>
        /// Parking order definition: same config shape as the sales order but with Module
        /// ParquingOrder and the rental-order CustomizationID value. Its header validation is the
        /// parking validator.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionParkingPedido()
        {
            var pedidoEnc = new Merlin_MovimientoDocumentos_Pedidos_Enc();

            var returnVal = new EngineDocDefinition
            {
                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Bill.png",
                Caption = "Parqueadero",
                MyGuid = "a7c3e901-4f2b-4a6d-9e1c-000000000001",
                Config = new EngineConfig
                {
                    ModeloCapturaPedido = ModeloCapturaPedidos.Propio,
                    ModoDummie = EngineDocumentMode.CFDummyPedido,
                    ModoProcesamiento = ModoProcesamiento.SyncAndCommit,
                    IdTercero = decimal.Zero,
                    Module = Modules.ParquingOrder,
                    Credentials = UserCredentials.Serialized,
                    ForzarConservarDummies = true,
                    Behavior = GetBehaviorDefault(),
                    CustomizationID = (int)DocCustomizations.Pedidosdealquiler,
                    CommandCreatorFuncs =
                    [
                        new CommandSetElement(ComandoConfirmarDocumento), new CommandSetElement(ComandoCancelarDocumento),
                        new CommandSetElement(ComandoImprimirDocumento)
                    ]
                }
            };

            // Drops ResolucionDeFacturacion from the default header concept, as the sales order
            // does.
            returnVal.Config.Behavior.EncBehavior.Concept(IConceptTypes.DocumentHeader).RemoveValidation(ResolucionDeFacturacion);
            // The parking header validation is tied to the delivery date, the event start date and
            // IdFlujoDetalle of the order header.
            returnVal.Config.Behavior.EncBehavior.Concept(IConceptTypes.DocumentHeader).AddValidation(Parking.ValidarEncabezadoParkingAsync,
                pedidoEnc.GetMemberNames(g => new
                                              {
                                                  g.DatFechaEntrega,
                                                  g.DatFechaInicioEvento,
                                                  g.IdFlujoDetalle
                                              }));

            // Detail rows use Merlin_Movimientos_Pedidos as their alias, as in the sales order.
            returnVal.Config.Behavior.DetBehavior.DetailAlias = typeof(Merlin_Movimientos_Pedidos);

            SetEngineDocumentViewtaskId(returnVal);
            return returnVal;
        }

        #endregion Definition

        #region NotasCompra

        /// <summary>
        /// Purchase return note definition: no dummy mode, default processing mode and no
        /// CustomizationID. The confirm command is ComandoConfirmarDevolucion rather than
        /// ComandoConfirmarDocumento.
        /// </summary>
        public static EngineDocDefinition GetDocDefinitionNotaAplicarDevCompras()
        {
            var returnVal = new EngineDocDefinition()
                            {
                                Asset = "/EvvaRex.Recursos.Imagenes;component/Resources/Camera-WF.png",
                                Caption = "Devolución en Compras ",
                                MyGuid = "8469b371-3409-465e-9601-5daef08eb030",
                                Config = new EngineConfig
                                         {
                                             ModoDummie = EngineDocumentMode.NoDummy,
                                             ModoProcesamiento = default(ModoProcesamiento),
                                             IdTercero = decimal.Zero,
                                             Module = Modules.DebitNoteRefund,
                                             Credentials = UserCredentials.Serialized,
                                             ForzarConservarDummies = true,
                                             Behavior = GetBehaviorDefault(),
                                             CommandCreatorFuncs =
                                             [
                                                 new CommandSetElement(ComandoConfirmarDevolucion), new CommandSetElement(ComandoCancelarDocumento),
                                                 new CommandSetElement(ComandoImprimirDocumento)
                                             ]
                                         }
                            };
            SetEngineDocumentViewtaskId(returnVal);
            return returnVal;
        }

        #endregion Notas de Compra

        /// <summary>
        /// Calls GetAditionalCaptures for the EngineDocumentViewTask module, then ties the config's
        /// view task id to the definition's guid. Any code that later changes MyGuid must call this
        /// again, as the settlement factories do.
        /// </summary>
        private static void SetEngineDocumentViewtaskId(EngineDocDefinition def)
        {
            GetAditionalCaptures(Modules.EngineDocumentViewTask);
            def.Config.EngineDocumentViewTaskId = def.MyGuid;
        }

        #region Promociones y Descuentos

        #region Shared

        /// <summary>
        /// Static and shared by every document. It is filled only while it is null and is never
        /// cleared here, so the first load serves all later calls.
        /// </summary>
        public static List<DescuentosYPromociones> DyPActivos { get; set; }

        /// <summary>
        /// Reports whether idPromo is in the active list, loading the list through GetDyPActivos
        /// with this document the first time. Later calls ignore the document passed in and reuse
        /// the cached list.
        /// </summary>
        public static async Task<bool> PromoActiva(EngineDocument doc, DescuentosYPromociones idPromo)
        {
            if (DyPActivos == null)
                await GetDyPActivos(doc);
            var activa = DyPActivos.Contains(idPromo);
            return activa;
        }

        #endregion Shared

        #region DescuentoPiePagina

        /// <summary>
        /// Applies the footer discount after a header change. The branch depends on which header
        /// property changed last.
        /// </summary>
        public static async Task ProcesarDescuentoPiePagina(EngineDocument document)
        {
            // ReSharper disable once AccessToDisposedClosure Since we call and do not pass it over it is not disposed! at callee.
            using (var dpCx = Cx.Clone(document.Context))
            {
                // Runs only when the document's module computes discounts and the document is not
                // in the middle of loading.
                if (
                    document.Header.Merlin_Modulos.DocMgr_CalculaDescuentos 
                    && !document.Loading
                    )
                {
                    // Recalculation happens only when RevisarPrecioItems returns true. Example:
                    // the user sets PorcentajeDescuentoPiePagina to 5, LastPropertyChangedName
                    // equals that property name, and CalcularDescuentoPorcentaje runs. A change to
                    // any other header property does nothing here.
                    if (await RevisarPrecioItems(document))
                        switch (((BaseModel)document.Header).LastPropertyChangedName)
                        {
                            case nameof(document.Header.PorcentajeDescuentoPiePagina):
                                await CalcularDescuentoPorcentaje(document);
                                break;

                            // Editing the footer discount amount instead takes the value-based
                            // calculation.
                            case nameof(document.Header.ValorDescuentoPiePagina):
                                await CalcularDescuentoValor(document);
                                break;
                        }
                }
            }
        }

        #endregion DescuentoPiePagina

        #region Detalle

        /// <summary>
        /// Works out the discount mode for one detail line. It requires a loaded billing concept
        /// and the module's discount flag; otherwise the line is left untouched and nothing is
        /// queued for refresh.
        /// </summary>
        public static async Task ProcesarDescuento(EngineDocument document, IDetalleMovimiento det)
        {
            if (det.Merlin_ConceptosFacturacion != null  && document.Header.Merlin_Modulos.DocMgr_CalculaDescuentos)
            {
                // Runs before the flags below, so they read the discount values as
                // RevisarTasaDescuento leaves them.
                await RevisarTasaDescuento(document, det);
                // A discount applies when the line or the footer carries a percentage or a value
                // above zero. Example: the line has 0% and 0 value but the header has a 10% footer
                // discount, so aplicarDocu is true and SetDiscountMode still runs for the line.
                var aplicarItem = det.NumPorcentajeDescuento > decimal.Zero || det.NumValorDescuentoComercial > decimal.Zero;
                var aplicarDocu = document.Header.PorcentajeDescuentoPiePagina > decimal.Zero || document.Header.ValorDescuentoPiePagina > decimal.Zero;
                // A line that already has validation inconsistencies goes to the reset branch even
                // if discounts are present.
                if (!det.EstadoValidar.TieneInconsistencias && (aplicarItem || aplicarDocu))
                {
                    SetDiscountMode(document.Header, det);
                    // The price list detail is fetched by NumIdprecio only when the line does not
                    // already hold one.
                    det.Merlin_ListaPreciosdetalle = det.Merlin_ListaPreciosdetalle ?? await GetPrecioByIdAsync(det.NumIdprecio, document.Context);
                }
                else
                {
                    // Only the commercial discount value and the mode are reset;
                    // NumPorcentajeDescuento keeps its value.
                    det.NumValorDescuentoComercial = default;
                    det.ModoDescuento = default;
                }

                // Both discount fields are queued for refresh in either branch, so the view shows
                // reset values as well as new ones.
                document.AddToRefreshAndUpdateDetailList(nameof(det.NumPorcentajeDescuento));
                document.AddToRefreshAndUpdateDetailList(nameof(det.NumValorDescuentoComercial));
            }
        }

        #endregion Detalle

        #region Obsequios
        /// <summary>
        /// Checks the gift quantity on one detail line and clears it when any gift rule fails.
        /// Unlike the line discount, this does not check the module's discount flag.
        /// </summary>
        public static async Task ProcesarObsequio(EngineDocument document, IDetalleMovimiento det)
        {
            if (det.Merlin_ConceptosFacturacion == null) return;
            // All three checks below use this group name, so TieneInconsistenciasGrupo looks only
            // at gift errors and not at other errors on the line.
            string grupo = "Obsequios";
            await RevisarTasaDescuento(document, det);
            // Flags a gift quantity above zero when the company settings do not allow gifts.
            det.EstadoValidar.HandleError(!document.Config.ParametrosDyP.EmpresaPermiteObsequios && det.NumCantidadObsequio > 0, Errors.GENERAL_EmpresaNoPermiteObsequios, null, default, null, false, grupo);
            // Flags a line that has both a commercial discount value and a gift quantity, when
            // gifts are allowed.
            det.EstadoValidar.HandleError(det.NumValorDescuentoComercial > 0 && det.NumCantidadObsequio > 0 && document.Config.ParametrosDyP.EmpresaPermiteObsequios, Errors.GENERAL_NoPuedeAplicarObsequioItemDesuento, null, default, null, false, grupo);
            // Flags a gift quantity larger than the line quantity. Example: NumCantidad 3 and
            // NumCantidadObsequio 5 raise this error, and the gift quantity is then set to zero.
            det.EstadoValidar.HandleError(det.NumCantidadObsequio > det.NumCantidad && document.Config.ParametrosDyP.EmpresaPermiteObsequios, Errors.GENERAL_NoSePuedeAplicarCantidadObsequioMayorQueCantidadTotal, null, default, null, false, grupo);
            // Any gift error on the line resets the gift quantity to zero instead of keeping the
            // rejected amount.
            if (det.EstadoValidar.TieneInconsistenciasGrupo(grupo))
                det.NumCantidadObsequio = decimal.Zero;

            // Queued for refresh whether or not the quantity was reset.
            document.AddToRefreshAndUpdateDetailList(nameof(det.NumCantidadObsequio));
        }

        #endregion Obsequios 

        #endregion Promociones y Descuentos

    }
}
