/*
 * Generates the accounting entries for debit and credit notes raised in purchasing processes, as a
 * subclass of Contabilizador that overrides its per-category posting hooks. The constructor stores
 * the preview flag, lot and context, loads the accounting variables and then posts the whole
 * document through ContabilizarDocumento, which first checks the permission. Items, retentions,
 * taxes, advance-style deductions and, in one case, the payable balance are written through
 * AsentarRegistroContable. Advances, plain deductions, cash and banks, and deferrals produce an
 * empty EstadoProceso.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;
using System.Linq;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.ContabilidadBO
{
    /// <summary>
    /// Este documento debe contabilizar los movimientos propios de Notas DB o CR en procesos compras
    /// </summary>
    [IsSecuredAttribute("ContabilizarNotasDbCrCompras", SecurityModules.Contabilidad_procesos_empresa, "Contabilizar Notas DB / CR*Contabiliza Notas debito y credito generadas en procesos de compras")]
    public class ContabilizarNotasDbCrCompras : EvvaRex.ContabilidadBO.Contabilizador
    {
        /// <summary>
        /// Contabilizar Documento de notas Dv y Cr
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="previewmode"></param>
        /// <param name="dbContext"></param>
        public ContabilizarNotasDbCrCompras(Merlin_MovimientoDocumentosFacturacion_Enc doc, bool previewmode, EvvaRexEntities dbContext, Merlin_LotesContabilizados Lote) : base()
        {
            // The preview flag, lot and context are assigned before CargarVariablesContables and
            // ContabilizarDocumento run, so both calls, which execute inside the constructor, can
            // already read them.
            PreviewMode = previewmode;           
            LoteContable = Lote;
            db = dbContext;
            CargarVariablesContables(doc);           
            ContabilizarDocumento(doc);
        }

        /// <summary>
        /// Sobrecarga del Metodo Virtual donde se realiza la contabilizacion del Documento
        /// </summary>
        /// <param name="Documento"></param>
        /// <returns></returns>
        [SecurityOptionsAttribute("ContabilizarNotasDbCrCompras", "Contabilizar Nota DB CR compras* Contabiliza documento de notas DB Cr en compras ", "ContabilizarDocumento", true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            // Posting only goes to the base workflow when the caller holds the
            // "ContabilizarDocumento" option; otherwise an EvvaRexException is thrown whose
            // message joins the note label and the permission error with a colon.
            if (IsAllowed("ContabilizarDocumento"))
                return base.ContabilizarDocumento(Documento);
            else
                throw new EvvaRexException(
                            string.Format("{0}:{1}",
                                        Labels.GENERAL_NotasDbCrCompras, Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar));
        }

        /// <summary>
        /// Para este caso especifico las deducciones se contabilizan como anticipos
        /// </summary>
        /// <param name="Anticipos"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            // Each advance yields two entries, credit then debit, built by overwriting fields on
            // the same movement object between the two AsentarRegistroContable calls.
            EstadoProceso Ep = new EstadoProceso(Anticipos);

            foreach (var Anticipo in Anticipos)
            {
                #region Crédito o Abono

                // The first entry keeps the movement's own side, uses the concept's destination
                // account, carries the portfolio term PlazoCartera and crosses to the accounting
                // id of the cross document.
                Anticipo.StrCuenta = Anticipo.Merlin_ConceptosFacturacion.StrCuentaDestino;
                Anticipo.StrTipoDetalleTotal = "D";
                Anticipo.StrIdCrDb = Anticipo.StrIdCr_Db;
                Anticipo.NumValorContable  = Anticipo.NumValor;
                Anticipo.NumValorBase = 0;
                Anticipo.IntPlazo = PlazoCartera;
                Anticipo.StrDetalle = Anticipo.StrObservacionConcepto;
                Anticipo.StrIdDocContableCruce = IdDocCruceContable(Anticipo.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                Anticipo.NumPorcentajeImpuesto = 0;

                // Only this first entry passes NumValor as the third argument; the offsetting
                // entry below passes 0.
                AsentarRegistroContable(Anticipo, Ep, Anticipo.NumValor);
                #endregion

                #region Débito o Cargo
                // The account defaults to the purchase-returns account and switches to the
                // purchase account when the concept's class controls other income or expense
                // concepts or is a fixed asset; with no group, the default stands.
                string StrCuentaContable = Anticipo.Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones;
                if (Anticipo.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos != null)
                {
                    var ClaseCFAct = Anticipo.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases;

                    if (ClaseCFAct.BitControlOtrosConceptosIngresoEgreso || ClaseCFAct.Bit_AF_EsActivoFijo)
                        StrCuentaContable = Anticipo.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                }
                Anticipo.StrCuenta = StrCuentaContable;
                Anticipo.StrTipoDetalleTotal = "D";
                // ContraPartida flips the side, so the offset lands opposite the first entry for
                // the same NumValor and the pair balances.
                Anticipo.StrIdCrDb = ConstantesContabilidad.ContraPartida(Anticipo.StrIdCr_Db);
                Anticipo.NumValorContable = Anticipo.NumValor;
                Anticipo.NumValorBase = 0;
                Anticipo.IntPlazo = 0;
                Anticipo.StrDetalle = Anticipo.StrObservacionConcepto;
                // The offsetting entry crosses to the local document's purchase reference, not to
                // the cross document.
                Anticipo.StrIdDocContableCruce = DocumentoLocal.StrDocReferenciaCompras;
                Anticipo.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(Anticipo, Ep, 0);
                #endregion
            }

            return Ep;
        }

        /// <summary>
        /// no contabiliza anticipos
        /// </summary>
        /// <param name="Anticipos"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            return new EstadoProceso();
        }

        /// <summary>
        /// Debe contabilizar los items del area financiera
        /// </summary>
        /// <param name="Items"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            EstadoProceso Ep = new EstadoProceso(Items);
            foreach (var Item in Items)
            {
                // Sum of all tax lines on the item, 0 when there are none, folded into the
                // payable-side total below.
                decimal Impuestos =  Item.Merlin_Movimientos_Impuestos.Count == 0 ? 0 : Item.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);

                #region Credito o Abono (C X P - Cxc)
                // The total line goes to the cross document's transactional concept account for
                // the item value plus its taxes; for NumValor 100 with one tax of 19, this entry
                // is 119.
                Item.StrCuenta = Item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrCuentaContable;
                Item.StrTipoDetalleTotal = "T";
                Item.StrIdCrDb = Item.StrIdCr_Db;
                Item.NumValorContable  = Item.NumValor + Impuestos; 
                Item.NumValorBase = 0;
                Item.IntPlazo = 0;
                Item.StrDetalle = Item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
                Item.StrIdDocContableCruce = IdDocCruceContable(Item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                Item.NumPorcentajeImpuesto = 0;

                // The same total, 119 in the example, is passed as the third argument; the detail
                // entry below passes 0.
                AsentarRegistroContable(Item, Ep, Item.NumValor + Impuestos);
                #endregion

                #region Debito o Cargo
                // Same account choice as for advances: purchase-returns account unless the class
                // is a fixed asset or controls other income or expense concepts.
                string StrCuentaContable =  Item.Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones;
                if (Item.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos != null)
                {
                    var ClaseCFAct = Item.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases;
                    if (ClaseCFAct.BitControlOtrosConceptosIngresoEgreso || ClaseCFAct.Bit_AF_EsActivoFijo)
                        StrCuentaContable = Item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;

                }                
                Item.StrCuenta = StrCuentaContable;
                Item.StrTipoDetalleTotal = "D";
                // The detail entry sits on the opposite side for the net value only, 100 in the
                // example; the 19 of tax is posted on that same opposite side by
                // ContabilizarImpuestos, so 100 + 19 offsets the 119 total.
                Item.StrIdCrDb = ConstantesContabilidad.ContraPartida(Item.StrIdCr_Db);
                Item.NumValorContable = Item.NumValor;
                Item.NumValorBase = 0;
                Item.IntPlazo = 0;
                Item.StrDetalle = Item.StrObservacionConcepto;
                Item.StrIdDocContableCruce = IdDocCruceContable(Item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                Item.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(Item, Ep, 0);
                #endregion
            }
            return Ep;
        }


        /// <summary>
        /// Contabiliza Deducciones
        /// </summary>
        /// <param name="Deducciones"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            return new EstadoProceso();
        }

        /// <summary>
        /// contabiliza retenciones
        /// </summary>
        /// <param name="Retenciones"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            // Each retention produces a single detail entry on the movement's own side, posted to
            // the concept's purchase account.
            EstadoProceso Ep = new EstadoProceso(Retenciones);
            foreach (var Retencion in Retenciones)
            {
                #region Debito o Cargo
                Retencion.StrCuenta = Retencion.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                Retencion.StrTipoDetalleTotal = "D";
                Retencion.StrIdCrDb = Retencion.StrIdCr_Db;
                Retencion.NumValorContable = Retencion.NumValor;
                // The base is taken from NumCantidad and the cross reference is the cross
                // document's purchase reference.
                Retencion.NumValorBase = Retencion.NumCantidad;
                Retencion.IntPlazo = 0;
                Retencion.StrIdDocContableCruce = Retencion.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.StrDocReferenciaCompras;
                Retencion.StrDetalle = Retencion.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                //se almcaena el % de la tasa asociada a la retencion del proveedor
                Retencion.NumPorcentajeImpuesto = Retencion.NumValorFacturacion;

                // No third argument is passed here, unlike the item and advance entries.
                AsentarRegistroContable(Retencion, Ep);
                #endregion
            }

            return Ep;
        }

        /// <summary>
        /// contabiliza Impuestos
        /// </summary>
        /// <param name="Impuestos"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {

            // A fresh movement is created for every tax line of every movement, so one item with
            // two taxes yields two "I" entries.
            EstadoProceso Ep = new EstadoProceso(Impuestos);
            foreach (var Impuesto in Impuestos)  
            {
                foreach (var ImpuestoDoc in Impuesto.Merlin_Movimientos_Impuestos)
                {
                    Merlin_Movimientos Mov = new Merlin_Movimientos();
                    // Tax entries always use the tax concept's purchase-returns account, with
                    // company, contract, third-party id and module copied from the local document.
                    Mov.StrCuenta = ImpuestoDoc.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestinoComprasDevoluciones;
                    Mov.StrIdDocumento = Impuesto.StrIdDocumento;
                    Mov.StrIdDocumentoCruce = Impuesto.StrIdDocumentoCruce;
                    Mov.StrTipoDetalleTotal = "I";
                    Mov.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                    Mov.NumIdContrato = DocumentoLocal.NumIdContrato;
                    Mov.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                    // The side is the opposite of the parent movement's, matching the side of the
                    // item's detail entry.
                    Mov.StrIdCrDb = ConstantesContabilidad.ContraPartida(Impuesto.StrIdCr_Db);
                    // The entry amount is the tax value, with the taxed value as base and the
                    // line's rate as percentage.
                    Mov.NumValorContable  = ImpuestoDoc.NumValorImpuesto;                    
                    Mov.NumValorBase = ImpuestoDoc.NumValor;
                    Mov.IntPlazo = 0;
                    Mov.StrIdDocContableCruce = IdDocCruceContable(Impuesto.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                    Mov.StrDetalle = ImpuestoDoc.Merlin_ConceptosFacturacion_Impuesto.StrDescripcionConcepto;
                    Mov.IntIdModulo = DocumentoLocal.IntIdModulo;
                    Mov.NumPorcentajeImpuesto = ImpuestoDoc.NumTasa;

                    AsentarRegistroContable(Mov,Ep);
                }
            }
            return Ep;
        }

        /// <summary>
        /// Contabiliza caja y bancos
        /// </summary>
        /// <param name="CajaBancos"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {
            return new EstadoProceso();
        }

        /// <summary>
        /// Contabiliza Diferidos
        /// </summary>
        /// <param name="Diferidos"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            return new EstadoProceso();
        }


        /// <summary>
        /// Contabiliza cartera (cuenta por pagar o cobrar)
        /// </summary>
        /// <param name="TodoElmovimiento"></param>
        /// <returns></returns>
        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {
            EstadoProceso Ep = new EstadoProceso();

            // A payable line is posted only when none of the movements is a non-retention concept,
            // that is, when the note carries retentions alone.
            if (TodoElmovimiento.Where(x => !x.Merlin_ConceptosFacturacion.BitEsretencion.Value).Count() == 0)
            {
                // The cross document id and its accounting id come from the first movement, and
                // the side is the opposite of the module's default side.
                Merlin_Movimientos Mov = new Merlin_Movimientos
                {
                    StrCuenta = DocumentoLocal.Merlin_ConceptosTransaccionales.StrCuentaContable,
                    StrIdDocumento = DocumentoLocal.StrIdDocumento,
                    StrIdDocumentoCruce = TodoElmovimiento.First().Merlin_MovimientoDocumentosFacturacion_EncDocCruce.StrIdDocumento,
                    StrTipoDetalleTotal = "T",
                    IntIdEmpresa = DocumentoLocal.IntIdEmpresa,
                    NumIdContrato = DocumentoLocal.NumIdContrato,
                    StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario,
                    StrIdCrDb = ConstantesContabilidad.ContraPartida(DocumentoLocal.Merlin_Modulos.DocMgr_Id_Cr_Db),
                    StrIdDocContableCruce = IdDocCruceContable(TodoElmovimiento.First().Merlin_MovimientoDocumentosFacturacion_EncDocCruce),
                };

                // The amount is the absolute value of items plus taxes minus retentions from the
                // running subtotals; with items 100, taxes 19 and retentions 150 it is |119 - 150|
                // = 31.
                Mov.NumValorContable = Math.Abs(SubTotalesTipo.GetValue(SubTotalesTipo.Items) + SubTotalesTipo.GetValue(SubTotalesTipo.Impuestos) - SubTotalesTipo.GetValue(SubTotalesTipo.Retenciones));
                Mov.NumValorBase = 0;
                // This payable line carries the portfolio term and no cost center.
                Mov.IntPlazo = PlazoCartera;
                Mov.StrDetalle = DocumentoLocal.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
                Mov.IntIdModulo = DocumentoLocal.IntIdModulo;
                Mov.IntIdCentroDeCostos = null;
                Mov.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(Mov, Ep);
            }
            return Ep;
        }
    }
}
