/*
 * Posts the inventory movements of one billing document to the ledger, running the whole posting
 * from the constructor behind a permission check. Item lines under inventory control are each
 * posted on the debit or credit side chosen by their movement type, and their costs are summed per
 * movement type in ResumenInventario. ContabilizarCartera then posts one total line per movement
 * type on the opposite side to balance them, so items must be posted first for those totals to
 * exist. Advances, deductions and deferrals are reported as inconsistencies when present, while
 * withholdings, taxes and cash lines pass through without any posting.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.ContabilidadBO
{
    [IsSecuredAttribute("ContabilizarInvOtrosMovimientos", SecurityModules.Contabilidad, @"Contabilizar Inventarios* Contabiliza entradas, salidas y traslados de inventarios")]
    public class ContabilizarInvOtrosMovimientos : Contabilizador
    {
        /// <summary>
        /// Posting happens during construction: PreviewMode, the batch and the context are set
        /// first because CargarVariablesContables and the posting run right after with them. The
        /// EstadoProceso returned by ContabilizarDocumento is dropped here, and a permission
        /// exception propagates out of the constructor.
        /// </summary>
        public ContabilizarInvOtrosMovimientos(Merlin_MovimientoDocumentosFacturacion_Enc doc, bool previewmode, EvvaRexEntities dbContext, Merlin_LotesContabilizados Lote)
        {
            PreviewMode = previewmode;
            LoteContable = Lote;
            db = dbContext;
            CargarVariablesContables(doc);
            ContabilizarDocumento(doc);
        }

        [SecurityOptions("ContabilizarInvOtrosMovimientos", "Contabilizar ventas* Contabiliza un Documento de ventas", nameof(ContabilizarDocumento), true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            // Without permission nothing is posted and an exception is thrown whose message pairs
            // the inventory label with the missing-permission error.
            if (IsAllowed(nameof(ContabilizarDocumento)))
                return base.ContabilizarDocumento(Documento);
            throw new EvvaRexException(string.Format("{0}:{1}", Labels.GENERAL_Inventarios, Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar));
        }

        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso Rta = new EstadoProceso(Anticipos);
            // An empty list gives a status with no inconsistency; any entries produce a single
            // inconsistency for the whole document.
            if (Anticipos.Count != 0)
                Rta.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos);
            return Rta;
        }

        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso Rta = new EstadoProceso(Anticipos);

            if (Anticipos.Count != 0)
                Rta.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos);

            return Rta;
        }

        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            EstadoProceso Rta = new EstadoProceso(Items);
            // When the item's movement type is neither entry nor exit, the method returns at once,
            // so the remaining items in the list are not posted.
            foreach (IMovimientoContable it in Items)
            {
                // Both flags must be true; items without inventory control, or any item when
                // permanent inventory is off, are skipped without a posting.
                if (InventarioPermanente & it.Merlin_ConceptosFacturacion.BitControlInventario)
                {
                    Merlin_INV_TipoMovimiento MovInv = it.Merlin_INV_TipoMovimiento;
                    Merlin_INV_Bodegas _bprinc = it.Merlin_INV_Bodegas;
                    Merlin_INV_Bodegas _bsec = it.Merlin_INV_Bodegas_Para;
                    // Starts at 0, so the fallback to the warehouse's cost center only happens
                    // when a remission's novedad has a null cost center.
                    int? Idcentrocosto = 0;
                    string Crdb = "";

                    if (it.NumIdtransaccionreferencia != null)
                    {
                        // First throws if no header matches the item's document id, and likewise
                        // below if no novedad matches the referenced transaction.
                        Merlin_MovimientoDocumentosFacturacion_Enc Doc = db.Merlin_MovimientoDocumentosFacturacion_Enc.First(Doc1 => Doc1.StrIdDocumento == it.StrIdDocumento);
                        if ((bool)(Doc.Merlin_Modulos.BitRemisionesCompras | Doc.Merlin_Modulos.BitRemisionesVentas)) //Si Es Remision Debe Grabarse en su Movimiento de Inventarios
                        {
                            // For remissions, the movement type, warehouse and cost center come
                            // from the referenced inventory novedad instead of from the item
                            // itself.
                            Merlin_Movimientos_Novedades _NovedadInv = db.Merlin_Movimientos_Novedades.First(Nov => Nov.NumIdTransaccion == it.NumIdtransaccionreferencia);
                            MovInv = _NovedadInv.Merlin_INV_TipoMovimiento;
                            _bprinc = _NovedadInv.Merlin_INV_Bodegas;
                            Idcentrocosto = _NovedadInv.IntIdCentroDeCostos;
                        }
                    }

                    if (!Idcentrocosto.HasValue)
                        Idcentrocosto = _bprinc.IntIdCentroDeCostos;

                    switch (EvvaRex.BussinessObjects.Inventario.ValidarInventario.TipoMovimiento(MovInv.IntIdMovimientoInv))
                    {
                        // An entry debits the destination inventory account and an exit credits
                        // it; ContabilizarCartera uses the reverse sides for the balancing line.
                        case TipoMovimientoInventario.Entrada:
                            Crdb = "D";
                            break;
                        case TipoMovimientoInventario.Salida:
                            Crdb = "C";
                            break;
                        case TipoMovimientoInventario.Ninguno:
                            return Rta;
                        default:
                            return Rta;
                    }

                    Merlin_Movimientos ContbilizarInv = new Merlin_Movimientos();
                    // The item is reused as the ledger line, with its cost as the amount. For
                    // example, an entry costing 100 becomes a 100 debit to the concept's
                    // StrCuentaDestinoInventario.
                    it.StrCuenta = it.Merlin_ConceptosFacturacion.StrCuentaDestinoInventario;
                    it.StrTipoDetalleTotal = "D";
                    it.StrIdCrDb = Crdb;
                    it.NumValorContable = it.NumCostoTotal;
                    it.StrIdDocContableCruce = string.Empty;
                    it.StrDetalle = it.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                    AsentarRegistroContable( it, Rta, it.NumCostoTotal, MovimientosContablesEspeciales.NoAplica);
                    // Accumulates the cost under the item's own movement type; ContabilizarCartera
                    // reads these sums later.
                    ResumenInventario.Add(it.Merlin_INV_TipoMovimiento, it.NumCostoTotal);
                }
            }

            return Rta;
        }

        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            EstadoProceso Rta = new EstadoProceso(Deducciones);
            // The break leaves at most one inconsistency, added only when the list has at least
            // one deduction.
            foreach (IMovimientoContable item in Deducciones)
            {
                Rta.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_ModuloVentasNoProcesaDeducciones, Labels.CONTABILIDAD_Deducciones, DocumentoLocal.StrIdDocumento));
                break;
            }
            return Rta;
        }

        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            // Withholdings, taxes and cash lines in this and the next two methods are accepted
            // with no posting and no inconsistency.
            return new EstadoProceso(Retenciones);
        }

        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {
            return new EstadoProceso(Impuestos);
        }

        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {
            return new EstadoProceso(CajaBancos);
        }

        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            EstadoProceso Rta = new EstadoProceso(Diferidos);
            if (Diferidos.Count != 0)
                Rta.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo, Labels.CONTABILIDAD_Diferidos, Labels.GENERAL_Ventas));
            return Rta;
        }

        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {
            EstadoProceso Rta = new EstadoProceso();
            decimal Totalvalor = SubTotalesTipo.GetValue(SubTotalesTipo.Items) + SubTotalesTipo.GetValue(SubTotalesTipo.Impuestos);
            // One line per movement type summarised from the items. For example, entries totalling
            // 100 were debited to the inventory account, so here 100 is credited to the movement
            // type's CuentaContable.
            List<TipoMovimientoInventarioResumen> invmov = ResumenInventario.Resumen();
            foreach (var item in invmov)
            {
                string crdb = "";
                switch (EvvaRex.BussinessObjects.Inventario.ValidarInventario.TipoMovimiento(item.TipoMovimiento.IntIdMovimientoInv))
                {
                    case TipoMovimientoInventario.Entrada:
                        crdb = "C";
                        break;
                    case TipoMovimientoInventario.Salida:
                        crdb = "D";
                        break;
                    case TipoMovimientoInventario.Ninguno:
                        // A movement type that is neither entry nor exit ends the method, so later
                        // summary entries get no balancing line.
                        return Rta;
                    default:
                        return Rta;
                }

                // The total line ("T") cross-references the document itself, uses the contract's
                // user NIT, the cartera term, zero base and tax, and no cost center.
                Merlin_Movimientos MovContableInv = new Merlin_Movimientos()
                {
                    StrCuenta = item.TipoMovimiento.CuentaContable,
                    StrIdDocumento = DocumentoLocal.StrIdDocumento,
                    StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento,
                    StrTipoDetalleTotal = "T",
                    IntIdEmpresa = DocumentoLocal.IntIdEmpresa,
                    NumIdContrato = DocumentoLocal.NumIdContrato,
                    StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario,
                    StrIdCrDb = crdb,
                    NumValorContable = item.Valor,
                    NumValorBase = 0,
                    IntPlazo = PlazoCartera,
                    StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal),
                    StrDetalle = string.Format("{0}, {1}", DocumentoLocal.Merlin_Modulos.StrDescripcion, item.TipoMovimiento.StrDescripcionMovimientoInv),
                    IntIdModulo = DocumentoLocal.IntIdModulo,
                    IntIdCentroDeCostos = null,
                    NumPorcentajeImpuesto = 0
                };

                AsentarRegistroContable(MovContableInv, Rta, null, MovimientosContablesEspeciales.NoAplica);
            }
            return Rta;
        }
    }
}
