/*
 * Turns a purchase document into accounting entries. Each override takes the movements of one kind
 * (items, taxes, withholdings, deductions, advances, cash/bank, payable), picks an account from
 * the billing concept, sets the debit or credit side and the values, and posts each one with
 * AsentarRegistroContable, gathering the outcome in an EstadoProceso. The shared Devolucion flag
 * flips the sides and swaps in return accounts throughout. Unsupported kinds (advances, deferrals)
 * only report an inconsistency when their list is not empty. The payable entry is built from the
 * subtotals of the other kinds, so those subtotals must be filled before ContabilizarCartera runs.
 */
#region

using System.Collections.Generic;
using System.Reflection;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;

#endregion

namespace EvvaRex.ContabilidadBO
{
    //Contabilidad de compras

    [IsSecured("ContabilizarCompras", SecurityModules.Contabilidad, "Contabiliza compras")]
    public class ContabilizarCompra : Contabilizador
    {
        /// <summary>
        /// True when the document is a return. Every posting method below reads it to reverse the
        /// debit/credit side and, for items, withholdings and taxes, to use the returns account.
        /// </summary>
        public bool Devolucion { get; set; }

        //BUSINESS
        public ContabilizarCompra()
        {
        }

        /// <summary>
        /// Order matters: PreviewMode, LoteContable, db and Devolucion are all set before
        /// CargarVariablesContables and ContabilizarDocumento run, because the posting methods read
        /// Devolucion and the loaded variables while they work.
        /// </summary>
        public ContabilizarCompra(Merlin_MovimientoDocumentosFacturacion_Enc doc, bool previewmode,
                                  EvvaRexEntities dbContext, Merlin_LotesContabilizados Lote)
        {
            PreviewMode = previewmode;
            LoteContable = Lote;
            db = dbContext;
            // A module id of 21 marks the document as a return; any other module id is posted as a
            // normal purchase.
            Devolucion = doc.IntIdModulo == 21;
            CargarVariablesContables(doc);
            ContabilizarDocumento(doc);
        }

        //ORCHESTRA
        [SecurityOptions("ContabilizarCompras", "Contabilizar compras* Contabiliza documento de compras",
                         "ContabilizarDocumento", true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            // The permission is looked up by the running method's name through reflection, which
            // must match the "ContabilizarDocumento" given in SecurityOptions; renaming the method
            // changes the name that is checked.
            if (IsAllowed(MethodInfo.GetCurrentMethod().Name))
                return base.ContabilizarDocumento(Documento);

            // Without permission nothing is posted and the caller gets an exception whose message
            // joins the purchases label and the no-permission error.
            throw new EvvaRexException(Labels.GENERAL_Compras + ":" + Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar);
        }

        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            // Advances taken as deductions are credited to the concept's destination account and,
            // like deductions, debited on a return.
            var Resultado = new EstadoProceso(Anticipos);

            // Side example: a normal purchase credits the advance, while a return (Devolucion)
            // debits it instead.
            foreach (var anticipo in Anticipos)
            {
                anticipo.StrCuenta = anticipo.Merlin_ConceptosFacturacion.StrCuentaDestino;
                anticipo.StrTipoDetalleTotal = "D";
                anticipo.StrIdCrDb = "C";
                if (Devolucion)
                    anticipo.StrIdCrDb = "D";
                anticipo.NumValorContable = anticipo.NumValor;
                anticipo.NumValorBase = 0;
                anticipo.IntPlazo = PlazoCartera;
                anticipo.StrDetalle = anticipo.StrObservacionConcepto;
                // The cross-reference document is the purchase reference, so the entry can be
                // matched to the supplier's document.
                anticipo.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                anticipo.NumPorcentajeImpuesto = 0;
                // The movement's own NumValor is passed to AsentarRegistroContable here, whereas
                // withholdings, taxes, cash and payable entries pass null.
                AsentarRegistroContable(anticipo, Resultado, anticipo.NumValor, MovimientosContablesEspeciales.NoAplica,
                                        MethodInfo.GetCurrentMethod().Name);
            }

            return Resultado;
        }

        /// <summary>
        /// Purchases do not post advances through this path. An empty list returns an empty result,
        /// and any advance adds a single inconsistency for the document without posting anything.
        /// </summary>
        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            var Resultado = new EstadoProceso(Anticipos);

            if (Anticipos.Count > 0)
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento,
                                            Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos);

            return Resultado;
        }

        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            var Resultado = new EstadoProceso(Items);
            foreach (var item in Items)
            {
                // Account choice for a normal purchase: inventory-controlled concepts go to the
                // inventory account under perpetual inventory, otherwise to the purchases account.
                // Other concepts follow the cost/expense rule unless it is switched off.
                if (item.Merlin_ConceptosFacturacion.BitControlInventario)
                {
                    // Cuando el producto maneja costeo por inventario debe contabilizarse
                    // en la cuenta de destino de inventario especificdada en el concepto
                    if (InventarioPermanente)
                        item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoInventario;
                    else
                        item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                }
                else
                {
                    // Cuando el concepto no maneja costeo por inventario el centro de costo debe
                    // determinar en que cuenta se contabiliza . IdCostoGasto
                    if (IgnorarReglaClasificarCostoGasto)
                        item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                    else
                    {
                        // With no cost/expense classification an Error inconsistency is recorded
                        // for the concept instead of choosing an account, so StrCuenta keeps
                        // whatever value it already had.
                        if (item.IdCostoGasto == null)
                        {
                            Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento,
                                                        string.Format(Errores.CONTABILIDAD_CompraNoClasificadaAdecuadamente,
                                                                      item.Merlin_ConceptosFacturacion.NumIdConcepto,
                                                                      item.StrObservacionConcepto,
                                                                      DocumentoLocal.StrIdDocumento), TipoInconsistencia.Error);
                        }
                        else
                        {
                            // Example: IdCostoGasto 1 sends the item to the purchases account; any
                            // other non-null value, such as 2, sends it to the expenses account.
                            item.StrCuenta = item.IdCostoGasto == 1
                                                 ? item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras
                                                 : item.Merlin_ConceptosFacturacion.StrCuentaDestinoGastos;
                        }
                    }
                }

                // Items are detail lines ("D") and are debited on a normal purchase.
                item.StrTipoDetalleTotal = "D";
                item.StrIdCrDb = "D";
                // On a return the account picked above is replaced. It starts as the
                // purchase-returns account; if the concept has a group, fixed-asset or
                // other-income/expense classes go back to the purchases account, and the rest use
                // the inventory account under perpetual inventory or the returns account
                // otherwise. The side becomes credit.
                if (Devolucion)
                {
                    item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones;
                    if (item.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos != null)
                    {
                        // The class is reached through the group's line, so the group's line and
                        // class are read directly once the group is present.
                        var grupoClase =
                            item.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas
                                .Merlin_ConceptosFacturacion_Clases;
                        if (grupoClase.BitControlOtrosConceptosIngresoEgreso || grupoClase.Bit_AF_EsActivoFijo)
                            item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                        else
                        {
                            if (InventarioPermanente)
                                item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoInventario;
                            else
                                item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones;
                        }
                    }
                    item.StrIdCrDb = "C";
                }
                // The accounting value is the full item value with no tax base or rate, and the
                // payment term follows the document's PlazoCartera.
                item.NumValorContable = item.NumValor;
                item.NumValorBase = 0;
                item.IntPlazo = PlazoCartera;
                item.StrDetalle = item.StrObservacionConcepto;
                item.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                item.NumPorcentajeImpuesto = 0;
                AsentarRegistroContable(item, Resultado, item.NumValor, MovimientosContablesEspeciales.NoAplica,
                                        MethodInfo.GetCurrentMethod().Name);
            }

            return Resultado;
        }

        /// <summary>
        /// Deductions are credited to the concept's destination account, or debited on a return,
        /// with the same value, term and cross-reference as items.
        /// </summary>
        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            var Resultado = new EstadoProceso(Deducciones);

            foreach (var deduccion in Deducciones)
            {
                deduccion.StrCuenta = deduccion.Merlin_ConceptosFacturacion.StrCuentaDestino;
                deduccion.StrTipoDetalleTotal = "D";
                deduccion.StrIdCrDb = "C";
                if (Devolucion)
                    deduccion.StrIdCrDb = "D";
                deduccion.NumValorContable = deduccion.NumValor;
                deduccion.NumValorBase = 0;
                deduccion.IntPlazo = PlazoCartera;
                deduccion.StrDetalle = deduccion.StrObservacionConcepto;
                deduccion.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                deduccion.NumPorcentajeImpuesto = 0;
                AsentarRegistroContable(deduccion, Resultado, deduccion.NumValor, MovimientosContablesEspeciales.NoAplica,
                                        MethodInfo.GetCurrentMethod().Name);
            }

            return Resultado;
        }

        /// <summary>
        /// Withholdings are credited to the concept's purchases account; on a return they are
        /// debited to its purchase-returns account instead.
        /// </summary>
        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            var Resultado = new EstadoProceso(Retenciones);

            foreach (var retencion in Retenciones)
            {
                retencion.StrCuenta = retencion.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                retencion.StrTipoDetalleTotal = "D";
                retencion.StrIdCrDb = "C";
                if (Devolucion)
                {
                    retencion.StrCuenta = retencion.Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones;
                    retencion.StrIdCrDb = "D";
                }
                retencion.NumValorContable = retencion.NumValor;
                // The base amount is taken from NumCantidad and the rate from NumValorFacturacion,
                // so these entries carry base and percentage while the term is fixed at 0.
                retencion.NumValorBase = retencion.NumCantidad;
                retencion.IntPlazo = 0;
                retencion.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                retencion.StrDetalle = retencion.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                retencion.NumPorcentajeImpuesto = retencion.NumValorFacturacion;
                AsentarRegistroContable(retencion, Resultado, null, MovimientosContablesEspeciales.NoAplica,
                                        MethodInfo.GetCurrentMethod().Name);
            }

            return Resultado;
        }

        /// <summary>
        /// Each incoming movement can hold several tax lines, and each line becomes its own new
        /// entry. For example, an item with two taxes produces two tax entries, each with its own
        /// account, value, base and rate.
        /// </summary>
        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {
            var Resultado = new EstadoProceso(Impuestos);

            foreach (var movimientoImpuestoBase in Impuestos)
            {
                foreach (var impuesto in movimientoImpuestoBase.Merlin_Movimientos_Impuestos)
                {
                    var movimientoImpuesto = new Merlin_Movimientos();
                    movimientoImpuesto.StrCuenta = impuesto.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestinoCompras;
                    // A new movement starts empty, so the document ids are copied from the base
                    // movement, while company, contract and NIT are copied from the document
                    // header.
                    movimientoImpuesto.StrIdDocumento = movimientoImpuestoBase.StrIdDocumento;
                    movimientoImpuesto.StrIdDocumentoCruce = movimientoImpuestoBase.StrIdDocumentoCruce;
                    // Taxes are marked as type "I" and debited on a purchase; on a return they are
                    // credited to the tax concept's purchase-returns account.
                    movimientoImpuesto.StrTipoDetalleTotal = "I";
                    movimientoImpuesto.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                    movimientoImpuesto.NumIdContrato = DocumentoLocal.NumIdContrato;
                    movimientoImpuesto.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                    movimientoImpuesto.StrIdCrDb = "D";
                    if (Devolucion)
                    {
                        movimientoImpuesto.StrCuenta =
                            impuesto.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestinoComprasDevoluciones;
                        movimientoImpuesto.StrIdCrDb = "C";
                    }
                    // The value is the tax amount, the base is the taxed amount, and NumTasa is
                    // the rate. Example: a base of 1000 at a 19 rate gives an
                    // impuesto.NumValorImpuesto of 190 when the tax line holds it that way.
                    movimientoImpuesto.NumValorContable = impuesto.NumValorImpuesto;
                    movimientoImpuesto.NumValorBase = impuesto.NumValor;
                    movimientoImpuesto.IntPlazo = PlazoCartera;
                    movimientoImpuesto.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                    movimientoImpuesto.StrDetalle = impuesto.Merlin_ConceptosFacturacion_Impuesto.StrDescripcionConcepto;
                    movimientoImpuesto.IntIdModulo = DocumentoLocal.IntIdModulo;
                    // The tax entry keeps the cost center of the movement it came from.
                    movimientoImpuesto.IntIdCentroDeCostos = movimientoImpuestoBase.IntIdCentroDeCostos;
                    movimientoImpuesto.NumPorcentajeImpuesto = impuesto.NumTasa;
                    AsentarRegistroContable(movimientoImpuesto, Resultado, null, MovimientosContablesEspeciales.NoAplica,
                                            MethodInfo.GetCurrentMethod().Name);
                }
            }

            return Resultado;
        }

        /// <summary>
        /// Cash and bank entries are posted only for non-credit transactions; credit documents post
        /// nothing here and the payable entry is made in ContabilizarCartera instead.
        /// </summary>
        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {
            var Resultado = new EstadoProceso(CajaBancos);

            if (!DocumentoLocal.Merlin_ConceptosTransaccionales.BitTransaccionCredito)
            {
                foreach (var movimientoCaja in CajaBancos)
                {
                    movimientoCaja.StrCuenta = movimientoCaja.Merlin_cajas.StrCuentaContable;
                    movimientoCaja.StrIdDocumento = DocumentoLocal.StrIdDocumento;
                    movimientoCaja.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
                    movimientoCaja.StrTipoDetalleTotal = "T";
                    movimientoCaja.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                    movimientoCaja.NumIdContrato = DocumentoLocal.NumIdContrato;
                    movimientoCaja.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                    // The side is taken from the movement's own StrIdCr_Db, so Devolucion does not
                    // flip it as it does for the other kinds.
                    movimientoCaja.StrIdCrDb = movimientoCaja.StrIdCr_Db;
                    movimientoCaja.NumValorContable = movimientoCaja.NumValor;
                    movimientoCaja.NumValorBase = 0;
                    movimientoCaja.IntPlazo = 0;
                    movimientoCaja.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                    movimientoCaja.StrDetalle = movimientoCaja.Merlin_cajas.StrNombreCaja;
                    movimientoCaja.IntIdModulo = DocumentoLocal.IntIdModulo;
                    // Cash/bank totals ("T") carry no cost center, base, rate or term.
                    movimientoCaja.IntIdCentroDeCostos = null;
                    movimientoCaja.NumPorcentajeImpuesto = 0;
                    AsentarRegistroContable(movimientoCaja, Resultado, null, MovimientosContablesEspeciales.NoAplica,
                                            MethodInfo.GetCurrentMethod().Name);
                }
            }
            return Resultado;
        }

        /// <summary>
        /// Deferrals are not implemented for purchases: a non-empty list adds one inconsistency
        /// naming deferrals and purchases, and nothing is posted.
        /// </summary>
        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            var Resultado = new EstadoProceso(Diferidos);

            if (Diferidos.Count > 0)
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento,
                                            string.Format(
                                                          Errores.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo,
                                                          Labels.CONTABILIDAD_Diferidos, Labels.GENERAL_Compras));
            return Resultado;
        }

        /// <summary>
        /// Builds a single payable entry for credit transactions. Its result starts without a
        /// movement list, unlike the other methods.
        /// </summary>
        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {
            var Resultado = new EstadoProceso();

            // Cuando el concepto Transaccional es de crédito
            if (DocumentoLocal.Merlin_ConceptosTransaccionales.BitTransaccionCredito)
            {
                // Permite sacar las cuentas por pagar a proveedores
                var movimientoCredito = new Merlin_Movimientos();
                // The payable account comes from the transactional concept rather than from a
                // billing concept.
                movimientoCredito.StrCuenta = DocumentoLocal.Merlin_ConceptosTransaccionales.StrCuentaContable;
                movimientoCredito.StrIdDocumento = DocumentoLocal.StrIdDocumento;
                movimientoCredito.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
                movimientoCredito.StrTipoDetalleTotal = "T";
                movimientoCredito.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                movimientoCredito.NumIdContrato = DocumentoLocal.NumIdContrato;
                movimientoCredito.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                // On a normal purchase the payable is credited; on a return it is debited.
                movimientoCredito.StrIdCrDb = "C";
                if (Devolucion)
                    movimientoCredito.StrIdCrDb = "D";
                // The net payable is items + taxes - withholdings - deductions - advances taken as
                // discounts. Example: 1000 + 190 - 25 - 0 - 100 = 1065. With the sides used above,
                // the debits (1000 + 190 = 1190) equal the credits (25 + 0 + 100 + 1065 = 1190).
                movimientoCredito.NumValorContable = SubTotalesTipo.GetValue(SubTotalesTipo.Items) +
                                                     SubTotalesTipo.GetValue(SubTotalesTipo.Impuestos) -
                                                     SubTotalesTipo.GetValue(SubTotalesTipo.Retenciones) -
                                                     SubTotalesTipo.GetValue(SubTotalesTipo.Deducciones) -
                                                     SubTotalesTipo.GetValue(SubTotalesTipo.AnticiposComoDescuentos);
                movimientoCredito.NumValorBase = 0;
                movimientoCredito.IntPlazo = PlazoCartera;
                movimientoCredito.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                movimientoCredito.StrDetalle = DocumentoLocal.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
                movimientoCredito.IntIdModulo = DocumentoLocal.IntIdModulo;
                // Like cash entries, the payable total has no cost center, base or rate, but it
                // keeps the document's PlazoCartera as its term.
                movimientoCredito.IntIdCentroDeCostos = null;
                movimientoCredito.NumPorcentajeImpuesto = 0;
                AsentarRegistroContable(movimientoCredito, Resultado, null,
                                        MovimientosContablesEspeciales.NoAplica,
                                        MethodInfo.GetCurrentMethod().Name);
            }
            return Resultado;
        }
    }
}
