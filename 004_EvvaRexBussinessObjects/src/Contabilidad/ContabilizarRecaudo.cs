/*
 * Sets the accounting fields (account, debit or credit side, value, base, term, detail,
 * cross-reference document and tax rate) on movement items, with one method per kind of document
 * line. Info must be set before any method that reads it, since Documento and PlazoCartera are
 * read without null checks. Most methods only fill the item and leave posting to the caller.
 * ContabilizarDeduccion and ContabilizarRetencion post the debit themselves through
 * ContabFuncs.GenerarRegistroContable, then overwrite the same item with the credit.
 * ContabilizarImpuesto builds a separate Merlin_Movimientos for each tax and posts each one,
 * leaving the parent item untouched.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using System.Linq;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    public class ContabilizarRecaudo : IContabilizable
    {
        /// <summary>
        /// Shared by every method that reads it; it carries the source document and the term used
        /// for advance and tax lines.
        /// </summary>
        public ContabilizarDocInfo Info { get; set; }
        /// <summary>
        /// Delegates entirely, so a deduction handled this way gets the same account, side and
        /// cross-reference rules as an advance.
        /// </summary>
        public void ContabilizarDeduccionComoAnticipo(IMovimientoContable item)
        {
            ContabilizarAnticipo(item);
        }
        public void ContabilizarAnticipo(IMovimientoContable item)
        {
            item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
            item.StrTipoDetalleTotal = "D";
            // The default cross reference is the document itself; only the advance-portfolio
            // branch below replaces it with the crossed document.
            item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(Info.Documento);
            // Without advance legalization the side is always credit. With it, the side is credit
            // and the crossed document becomes the cross reference only when that document belongs
            // to the CarteraAnticipos module; any other module gives a debit that keeps the
            // document's own cross reference.
            if (Info.Documento.BitLegalizarAnticipos)
            {
                if (item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.IntIdModulo == (int)Modules.CarteraAnticipos)
                {
                    item.StrIdCrDb = "C";
                    item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce); ;
                }
                else item.StrIdCrDb = "D";
            }
            else item.StrIdCrDb = "C";
            item.NumValorContable = item.NumValor;
            item.NumValorBase = decimal.Zero;
            // Advances take the portfolio term from Info, whereas product, deduction and retention
            // lines use a term of 0.
            item.IntPlazo = Info.PlazoCartera;
            item.StrDetalle = item.StrObservacionConcepto;
            item.NumPorcentajeImpuesto = decimal.Zero;
        }
        public void ContabilizarProductoServicio(IMovimientoContable item)
        {
            // Sums the item's tax values; with no taxes this is zero. For example, NumValor 100
            // with taxes of 19 and 5 gives NumValorContable 124 in either branch.
            var totImpuesto = item.Merlin_Movimientos_Impuestos.Count == 0 ? decimal.Zero : item.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);
            // Applies only to documents that are not advances and are flagged for unaccrued other
            // income or expenses. The side then comes from the item's own StrIdCr_Db, and the line
            // has no cross reference.
            if (Info.Documento.BitAnticipos == false && Info.Documento.BitOtrosIngresosEgresosNoCausados)
            {
                item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                item.StrTipoDetalleTotal = "D";
                item.StrIdCrDb = item.StrIdCr_Db;
                item.NumValorContable = item.NumValor + totImpuesto;
                item.NumValorBase = decimal.Zero;
                item.IntPlazo = 0;
                item.StrDetalle = item.StrObservacionConcepto;
                item.StrIdDocContableCruce = string.Empty;
                item.NumPorcentajeImpuesto = decimal.Zero;
            }
            else
            {
                // Otherwise the account and detail come from the crossed document's transactional
                // concept, and the line is always a credit against that document.
                item.StrCuenta = item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrCuentaContable;
                item.StrTipoDetalleTotal = "D";
                item.StrIdCrDb = "C";
                item.NumValorContable = item.NumValor + totImpuesto;
                item.NumValorBase = decimal.Zero;
                item.IntPlazo = 0;
                item.StrDetalle = item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
                item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                item.NumPorcentajeImpuesto = decimal.Zero;
            }
        }
        /// <summary>
        /// Both sides use the full line value with zero base and zero tax rate. The debit is
        /// posted here; the item then carries the credit, which the caller posts.
        /// </summary>
        public void ContabilizarDeduccion(IMovimientoContable item)
        {
            //DEBITO
            item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestino;
            item.StrTipoDetalleTotal = "D";
            item.StrIdCrDb = "D";
            item.NumValorContable = item.NumValor;
            item.NumValorBase = decimal.Zero;
            item.IntPlazo = 0;
            item.StrDetalle = item.StrObservacionConcepto;
            item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
            item.NumPorcentajeImpuesto = decimal.Zero;
            // Posts with the debit fields set just above. The credit block that follows overwrites
            // them, so this call must stay between the two blocks.
            ContabFuncs.GenerarRegistroContable(Info, item, item.NumValor, ContabFuncs.ModoContabilizarRegistro.Deduccion, null);
            //CREDITO
            item.StrCuenta = item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrCuentaContable;
            item.StrTipoDetalleTotal = "D";
            item.StrIdCrDb = "C";
            item.NumValorContable = item.NumValor;
            item.NumValorBase = decimal.Zero;
            item.IntPlazo = 0;
            item.StrDetalle = item.StrObservacionConcepto;
            item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
            item.NumPorcentajeImpuesto = decimal.Zero;
        }

        /// <summary>
        /// The debit is posted here; the item then carries the credit, which the caller posts.
        /// </summary>
        public void ContabilizarRetencion(IMovimientoContable item)
        {
            //DEBITO
            item.StrCuenta = item.Merlin_ConceptosFacturacion.StrCuentaDestino;
            item.StrTipoDetalleTotal = "D";
            item.StrIdCrDb = "D";
            item.NumValorContable = item.NumValor;
            // Only the retention debit carries a base (from NumCantidad) and a rate (from
            // NumValorFacturacion); the credit below resets both to zero.
            item.NumValorBase = item.NumCantidad;
            item.IntPlazo = 0;
            item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
            item.StrDetalle = item.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
            item.NumPorcentajeImpuesto = item.NumValorFacturacion;
            // As in ContabilizarDeduccion, this must run before the credit assignments overwrite
            // the item.
            ContabFuncs.GenerarRegistroContable(Info, item, item.NumValor, ContabFuncs.ModoContabilizarRegistro.Retencion, null);

            //CREDITO
            item.StrCuenta = item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrCuentaContable;
            item.StrTipoDetalleTotal = "D";
            item.StrIdCrDb = "C";
            item.NumValorContable = item.NumValor;
            item.NumValorBase = decimal.Zero;
            item.IntPlazo = 0;
            item.StrDetalle = item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
            item.StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
            item.NumPorcentajeImpuesto = decimal.Zero;
        }

        /// <summary>
        /// Item is the parent line and item is each of its taxes. One tax detail is built and posted
        /// per tax on the parent's debit or credit side.
        /// </summary>
        public void ContabilizarImpuesto(IMovimientoContable Item)
        {
            // An empty tax list posts nothing. Each detail takes its side and cross reference from
            // the parent but its value, base and rate from the tax. For a tax with NumValor 100,
            // NumTasa 19 and NumValorImpuesto 19, the detail carries value 19, base 100 and rate
            // 19.
            foreach (var item in Item.Merlin_Movimientos_Impuestos)
            {
                var detalle = new Merlin_Movimientos
                {
                    StrCuenta = item.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestinoCompras,
                    StrIdDocumento = Item.StrIdDocumento,
                    StrIdDocumentoCruce = Item.StrIdDocumentoCruce,
                    StrTipoDetalleTotal = "I",
                    IntIdEmpresa = Info.Documento.IntIdEmpresa,
                    NumIdContrato = Info.Documento.NumIdContrato,
                    StrNit = Info.Documento.StrNitUsuario,
                    StrIdCrDb = Item.StrIdCr_Db,
                    NumValorContable = item.NumValorImpuesto,
                    NumValorBase = item.NumValor,
                    IntPlazo = Info.PlazoCartera,
                    StrIdDocContableCruce = ContabFuncs.IdDocCruceContable(Item.Merlin_MovimientoDocumentosFacturacion_EncDocCruce),
                    StrDetalle = item.Merlin_ConceptosFacturacion_Impuesto.StrDescripcionConcepto,
                    IntIdModulo = Info.Documento.IntIdModulo,
                    IntIdCentroDeCostos = Item.IntIdCentroDeCostos,
                    NumPorcentajeImpuesto = item.NumTasa
                };
                // The tax amount is passed as the posted value, matching the detail's
                // NumValorContable.
                ContabFuncs.GenerarRegistroContable(Info, detalle, item.NumValorImpuesto, ContabFuncs.ModoContabilizarRegistro.Impuesto, null);
            }
        }

        public void ContabilizarCajaBanco(IMovimientoContable item)
        {
            // The cash or bank line is the total ("T") line. Its account and detail come from the
            // cash box, and its side from the item's own StrIdCr_Db.
            item.StrCuenta = item.Merlin_cajas.StrCuentaContable;
            item.StrIdDocumento = Info.Documento.StrIdDocumento;
            item.StrIdDocumentoCruce = Info.Documento.StrIdDocumento;
            item.StrTipoDetalleTotal = "T";
            item.IntIdEmpresa = Info.Documento.IntIdEmpresa;
            item.NumIdContrato = Info.Documento.NumIdContrato;
            item.StrNit = Info.Documento.StrNitUsuario;
            item.StrIdCrDb = item.StrIdCr_Db;
            item.NumValorContable = item.NumValor;
            item.NumValorBase = decimal.Zero;
            item.IntPlazo = 0;
            // The cross reference is the document's purchase reference rather than a crossed
            // document, and the cost center is cleared.
            item.StrIdDocContableCruce = Info.Documento.StrDocReferenciaCompras;
            item.StrDetalle = item.Merlin_cajas.StrNombreCaja;
            item.IntIdModulo = Info.Documento.IntIdModulo;
            item.IntIdCentroDeCostos = null;
            item.NumPorcentajeImpuesto = decimal.Zero;
        }
        public void ContabilizarDiferido(IMovimientoContable item)
        {
            // Sets no accounting fields; it only reports the not-implemented code through
            // HandleError with the arguments "Diferidos" and "Compras".
            item.HandleError(item != null, Errors.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo, new object[] { "Diferidos", "Compras" });
        }

        public void ContabilizarCartera(IMovimientoContable item)
        {
        }

        public void ContabilizarMaterial(IMovimientoContable item)
        {
            // Sets no accounting fields either; it reports the materials code at Advertencia
            // level, with the document description and the support message as arguments.
            item.HandleError(item != null, Errors.CONTABILIDAD_MaterialesSoloProduccion, new object[] { Info.Documento.StrDescripcion, Errors.PregunteASoporte.Descripcion }, TipoInconsistencia.Advertencia);
        }
    }
}
