/*
 * Posts a cross-accounts document to the ledger. For each group of movements it fills in the
 * account, debit or credit side, amount, detail and cross reference, then hands the movement to
 * AsentarRegistroContable from the Contabilizador base. The constructor loads the
 * rounding-adjustment parameter, stores preview mode, lot and context, loads the accounting
 * variables and then calls ContabilizarDocumento, which checks permission before delegating to the
 * base. Each override returns an EstadoProceso built from its own list. Advances, items,
 * deductions, retentions and cash/bank lines produce entries; taxes and cartera produce none, and
 * deferred lines only raise an inconsistency.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

#endregion

namespace EvvaRex.ContabilidadBO
{
    #region Tesoreria > Cruce Cuentas

    /// <summary>
    /// Clase que realiza la contabilización de un documento de cruce de cuentas
    /// </summary>
    [IsSecured("ContabilizarCruceDeCuentas", SecurityModules.Tesoreria, "Contabiliza Cruce de cuentas * Contabiliza operaciones realizadas por el modulo de cruce de cuentas")]
    public class ContabilizarCruceDeCuentas : Contabilizador
    {
        /// <summary>
        /// ID of the billing concept treated as the rounding ("al peso") adjustment. While it is
        /// null, ContabilizarItems posts no items and only adds a warning.
        /// </summary>
        public decimal? IdItemAjusteAlPeso { get; set; }


        public ContabilizarCruceDeCuentas(Merlin_MovimientoDocumentosFacturacion_Enc doc, bool previewmode, EvvaRexEntities dbContext, Merlin_LotesContabilizados Lote)
        {
            try
            {
                // If the company parameter lookup throws NullReferenceException, the ID stays null
                // instead of aborting construction.
                IdItemAjusteAlPeso = (decimal?)EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa("IdItemAjusteAlPeso");
            }
            catch (NullReferenceException)
            {
                IdItemAjusteAlPeso = null;
            }

            // Posting runs inside the constructor, so preview mode, lot and context are assigned
            // before the two calls below.
            PreviewMode = previewmode;
            LoteContable = Lote;
            db = dbContext;

            // Variables are loaded from the document before it is posted. The EstadoProceso
            // returned by ContabilizarDocumento is discarded here.
            CargarVariablesContables(doc);
            ContabilizarDocumento(doc);
        }

        [SecurityOptions("ContabilizarCruceDeCuentas", "Contabilizar Pagos Cruce Cuentas* Contabiliza documento de pago / egreso elaborados por el cruce de cuentas", "ContabilizarDocumento", true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            // Without the "ContabilizarDocumento" permission nothing is posted, and an
            // EvvaRexException is thrown that combines the module label with the permission error.
            if (IsAllowed("ContabilizarDocumento"))
                return base.ContabilizarDocumento(Documento);

            throw new EvvaRexException(string.Format("{0}:{1}", Labels.MODULOS_CruceDeCuentas, Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar));
        }

        #region Implementación de miembros

        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            #region Anticipos

            // Deductions handled as advances get exactly the same entries as ordinary advances.
            return ContabilizarAnticipos(Anticipos);

            #endregion
        }

        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            #region Anticipos

            // Modules whose advances are posted as credits; an advance from any other module is
            // posted as a debit.
            List<Modules> modulesPinpCpp = new List<Modules>
            {
                Modules.GestionCompras,
                Modules.GestionContable
            };

            EstadoProceso estado = new EstadoProceso(Anticipos);

            foreach (IMovimientoContable ma in Anticipos)
            {
                ma.StrCuenta = ma.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                ma.StrTipoDetalleTotal = "D";
                // The movement header's IntIdModulo is cast to Modules; a GestionCompras header
                // gives "C", a sales-side header gives "D".
                if (modulesPinpCpp.Contains((Modules)ma.Merlin_MovimientoDocumentosFacturacion_Enc.IntIdModulo))
                    ma.StrIdCrDb = "C";
                else
                    ma.StrIdCrDb = "D";

                ma.NumValorContable = ma.NumValor;
                ma.NumValorBase = 0;
                ma.IntPlazo = PlazoCartera;
                ma.StrDetalle = ma.StrObservacionConcepto;
                // The cross reference comes from the document being crossed, not from the current
                // one.
                ma.StrIdDocContableCruce = IdDocCruceContable(ma.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                ma.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(ma, estado, ma.NumValor);
            }

            return estado;

            #endregion
        }

        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            #region Items

            MovimientosContablesEspeciales MovimientoContableEspecial = MovimientosContablesEspeciales.NoAplica;

            EstadoProceso estado = new EstadoProceso(Items);

            // With no adjustment item configured, every item is skipped and the state carries a
            // single warning.
            if (!IdItemAjusteAlPeso.HasValue)
            {
                #region IdItemAjusteAlPeso no está parametrizado

                estado.AddInconsistencia(Labels.TESORERIA_CruceDeCuentas, Errores.CONTABILIDAD_ItemAjusteAlPesoNoDefinido, TipoInconsistencia.Advertencia);

                #endregion
            }
            else
            {
                foreach (IMovimientoContable mi in Items)
                {
                    // Sums the item's tax amounts, giving 0 when the item has none.
                    decimal NumValorImpuestos = mi.Merlin_Movimientos_Impuestos.Count == 0 ? 0 : mi.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);

                    mi.StrCuenta = mi.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrCuentaContable;
                    mi.StrTipoDetalleTotal = "D";

                    // The debit or credit side is taken from the movement's own StrIdCr_Db.
                    mi.StrIdCrDb = mi.StrIdCr_Db;

                    #region Se identifica AjusteAlPeso para editar detalle y documento de cruce

                    // Adjustment item: uses the transaction-currency value, the concept's purchase
                    // account and description, and a cross reference to the local document, and is
                    // flagged AjusteAlpeso.
                    if (mi.Merlin_ConceptosFacturacion.NumIdConcepto == IdItemAjusteAlPeso)
                    {
                        mi.NumValorContable = mi.NumValorMonedaTrans;
                        mi.StrCuenta = mi.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                        mi.StrDetalle = mi.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                        mi.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                        MovimientoContableEspecial = MovimientosContablesEspeciales.AjusteAlpeso;
                    }
                    else
                    {
                        // The flag is set in both branches, so an adjustment earlier in the loop
                        // does not carry over to later items.
                        MovimientoContableEspecial = MovimientosContablesEspeciales.NoAplica;
                        // Regular items are posted gross of tax, for example NumValor 1000 with
                        // 190 in taxes gives NumValorContable 1190.
                        mi.NumValorContable = mi.NumValor + NumValorImpuestos;
                        mi.StrDetalle = mi.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrDescripcionConceptoTransaccional;
                        // When the crossed document's module applies to sales, its reference is
                        // built with IdDocCruceContable; otherwise its purchase reference string
                        // is used.
                        if (mi.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_Modulos.BitAplicaVentas)
                            mi.StrIdDocContableCruce = IdDocCruceContable(mi.Merlin_MovimientoDocumentosFacturacion_EncDocCruce);
                        else
                            mi.StrIdDocContableCruce = mi.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.StrDocReferenciaCompras;
                    }

                    #endregion

                    mi.NumValorBase = 0;
                    mi.IntPlazo = 0;
                    mi.NumPorcentajeImpuesto = 0;

                    AsentarRegistroContable(mi, estado, mi.NumValorContable, MovimientoContableEspecial);
                }
            }

            return estado;

            #endregion
        }

        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            #region Deducciones

            EstadoProceso estado = new EstadoProceso(Deducciones);

            foreach (IMovimientoContable md in Deducciones)
            {
                // Each deduction yields two entries for the same amount: a credit to the concept's
                // purchase account, then a debit to the crossed document's transactional concept
                // account.
                md.StrCuenta = md.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                md.StrTipoDetalleTotal = "D";
                md.StrIdCrDb = "C";

                md.NumValorContable = md.NumValor;
                md.NumValorBase = 0;
                md.IntPlazo = 0;
                md.StrDetalle = md.StrObservacionConcepto;
                md.StrIdDocContableCruce = md.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.StrDocReferenciaCompras;
                md.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(md, estado);

                // The same movement object is reused for the second entry, so its fields are
                // rewritten after the first AsentarRegistroContable call.
                md.StrCuenta = md.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.Merlin_ConceptosTransaccionales.StrCuentaContable;
                md.StrTipoDetalleTotal = "D";
                md.StrIdCrDb = "D";

                md.NumValorContable = md.NumValor;
                md.NumValorBase = 0;
                md.IntPlazo = 0;
                md.StrDetalle = md.StrObservacionConcepto;
                md.StrIdDocContableCruce = md.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.StrDocReferenciaCompras;
                md.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(md, estado);
            }

            return estado;

            #endregion
        }

        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            #region Retenciones

            EstadoProceso estado = new EstadoProceso(Retenciones);

            foreach (IMovimientoContable mr in Retenciones)
            {
                mr.StrCuenta = mr.Merlin_ConceptosFacturacion.StrCuentaDestinoCompras;
                mr.StrTipoDetalleTotal = "D";
                mr.StrIdCrDb = "C";

                mr.NumValorContable = mr.NumValor;
                // Retentions are the only lines here that carry a base and a rate, taken from
                // NumCantidad and NumValorFacturacion respectively.
                mr.NumValorBase = mr.NumCantidad;
                mr.IntPlazo = 0;
                mr.StrIdDocContableCruce = mr.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.StrDocReferenciaCompras;
                mr.StrDetalle = mr.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                mr.NumPorcentajeImpuesto = mr.NumValorFacturacion;

                AsentarRegistroContable(mr, estado);
            }

            return estado;

            #endregion
        }

        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {
            #region Impuestos

            // No tax entries are posted on their own, because ContabilizarItems already adds each
            // item's taxes to its value.
            return new EstadoProceso(Impuestos);

            #endregion
        }

        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {
            #region cajabancos

            EstadoProceso estado = new EstadoProceso(CajaBancos);

            foreach (IMovimientoContable mc in CajaBancos)
            {
                // Cash and bank lines are posted as totals ("T") and take the document ID,
                // company, contract and third party from the local document.
                mc.StrCuenta = mc.Merlin_cajas.StrCuentaContable;
                mc.StrIdDocumento = DocumentoLocal.StrIdDocumento;
                mc.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
                mc.StrTipoDetalleTotal = "T";
                mc.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                mc.NumIdContrato = DocumentoLocal.NumIdContrato;
                mc.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;

                mc.StrIdCrDb = mc.StrIdCr_Db;
                mc.NumValorContable = mc.NumValor;
                mc.NumValorBase = 0;
                mc.IntPlazo = 0;
                // The cross reference is the payment method of the document's first cash movement;
                // First() throws InvalidOperationException if the document has no cash movements.
                mc.StrIdDocContableCruce = DocumentoLocal.Merlin_Movimientos_Caja.First().StrIdMedioPago;
                mc.StrDetalle = DocumentoLocal.Merlin_Contratos.StrNombreUsuario;

                mc.IntIdModulo = DocumentoLocal.IntIdModulo;
                // Cash and bank entries carry no cost center.
                mc.IntIdCentroDeCostos = null;

                mc.NumPorcentajeImpuesto = 0;

                AsentarRegistroContable(mc, estado);
            }

            return estado;

            #endregion
        }

        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            #region Diferidos

            EstadoProceso estado = new EstadoProceso(Diferidos);
            // Any deferred line adds an inconsistency saying that deferred posting is not
            // implemented for purchases; an empty list returns a clean state.
            if (Diferidos.Count != 0)
                estado.AddInconsistencia(
                    DocumentoLocal.StrIdDocumento,
                    string.Format(
                        Errores.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo,
                        Labels.CONTABILIDAD_Diferidos,
                        Labels.GENERAL_Compras
                        )
                    );

            return estado;

            #endregion
        }

        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {

            #region Cartera

            // Cartera entries are not produced for this document type; the returned state is built
            // from null.
            return new EstadoProceso(null);

            #endregion
        }
        #endregion
    }
    #endregion
}
