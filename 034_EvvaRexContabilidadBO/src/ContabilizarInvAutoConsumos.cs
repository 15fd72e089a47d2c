/*
 * Posts inventory self-consumption documents as balanced entries: every inventory-controlled item
 * is credited at its total cost to its concept's destination inventory account, and every tax
 * attached to a record is credited to the tax concept's account. Both steps add their amounts to
 * ResumenInventario under the record's inventory movement type. ContabilizarCartera then reads
 * those per-type totals and debits each movement type's bridge account. It must run after the item
 * and tax steps, or the debits will not match the credits. Advances, deductions and deferred
 * records are turned away as inconsistencies, while retention and cash records are accepted with
 * no entries.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using System.Collections.Generic;

namespace EvvaRex.ContabilidadBO
{
    /// <summary>
    /// The security key registered here must match the one checked at run time; the text after the
    /// asterisk is the description shown for the permission.
    /// </summary>
    [IsSecured("ContabilizarInvAutoConsumos", SecurityModules.Contabilidad, "Contabilizar Auto Consumos de  Inventario* Contabilzia los documentos generadso pro el modulo de autoconsumos de inventarios.")]
    public class ContabilizarInvAutoConsumos : Contabilizador
    {
        /// <summary>
        /// Builds the poster and runs the whole posting at once. The preview flag, batch and
        /// context are set before CargarVariablesContables so that loading the accounting variables
        /// and posting both see them, and the variables are loaded before ContabilizarDocumento
        /// because the steps read values such as InventarioPermanente and PlazoCartera.
        /// </summary>
        public ContabilizarInvAutoConsumos(
             Merlin_MovimientoDocumentosFacturacion_Enc doc,
             bool previewmode,
             EvvaRexEntities dbContext,
             Merlin_LotesContabilizados Lote)
        {
            this.PreviewMode = previewmode;
            this.LoteContable = Lote;
            db = dbContext;
            CargarVariablesContables(doc);
            ContabilizarDocumento(doc);
        }

        [SecurityOptions("ContabilizarInvAutoConsumos", "Contabilizar Inventarios Autoconsumos* Contabiliza autoconsumos", "ContabilizarDocumento", true)]
        public override EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {
            // Without the permission nothing is posted and a EvvaRexException is thrown, rather
            // than returning an inconsistency.
            if (IsAllowed("ContabilizarDocumento"))
                return base.ContabilizarDocumento(Documento);
            else
                throw new EvvaRexException(string.Format("{0}:{1}", Labels.INVENTARIO_AutoConsumo, Errores.CONTABILIDAD_SeguridadSinPermisoParaContabilizar), null);
        }
        /// <summary>
        /// Any deduction that would be posted as an advance is refused; an empty list gives a
        /// result with no inconsistency.
        /// </summary>
        public override EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso Resultado = new EstadoProceso(Anticipos);
            if (Anticipos.Count > 0)
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos);
            return Resultado;
        }

        /// <summary>
        /// Advances are not posted for this document type; one inconsistency is added whatever the
        /// list length, and none when it is empty.
        /// </summary>
        public override EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos)
        {
            EstadoProceso Resultado = new EstadoProceso(Anticipos);
            if (Anticipos.Count > 0)
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ModuloVentasNoPuedeProcesarAnticipos);
            return Resultado;
        }

        public override EstadoProceso ContabilizarItems(List<IMovimientoContable> Items)
        {
            EstadoProceso Resultado = new EstadoProceso(Items);
            // Without permanent inventory there is no cost to post, so the whole item list is
            // refused with a single inconsistency and nothing is posted.
            if (!InventarioPermanente)
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento, Errores.CONTABILIDAD_ContabilizarInventarioRequiereInvPermanente);
            else
                foreach (IMovimientoContable Item in Items)
                {
                    // Only concepts marked for inventory control carry a cost that can be
                    // credited; any other item is reported and skipped, and the loop goes on.
                    if (InventarioPermanente && Item.Merlin_ConceptosFacturacion.BitControlInventario)
                    {

                        // The credit goes to the concept's inventory destination account, while
                        // the matching debit is posted later per movement type in
                        // ContabilizarCartera.
                        Item.StrCuenta = Item.Merlin_ConceptosFacturacion.StrCuentaDestinoInventario;

                        // Item lines are detail ("D") credits ("C") valued at cost with no taxable
                        // base or tax rate, because a self-consumption moves stock at cost rather
                        // than selling it.
                        Item.StrTipoDetalleTotal = "D";
                        Item.StrIdCrDb = "C";
                        Item.NumValorContable = Item.NumCostoTotal;
                        Item.NumValorBase = 0;
                        Item.IntPlazo = PlazoCartera;
                        Item.StrDetalle = Item.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                        Item.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                        Item.NumPorcentajeImpuesto = 0;
                        //esta operación se acumula por tipo de movimiento para la cuenta puente.
                        AsentarRegistroContable(Item,
                                                Resultado,
                                                Item.NumCostoTotal);
                        // Example: two items of movement type A costing 100 and 50 leave 150 under
                        // A, and the tax step may add more to that same total.
                        ResumenInventario.Add(Item.Merlin_INV_TipoMovimiento, Item.NumCostoTotal);
                    }
                    else
                    {
                        // The message names the offending concept and the self-consumption label
                        // so the user can find the item that lacks the inventory mark.
                        Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_ItemInventarioSinMarcaInventario, Item.Merlin_ConceptosFacturacion.StrDescripcionConcepto, Labels.INVENTARIO_AutoConsumo));
                    }
                }
            return Resultado;
        }

        public override EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones)
        {
            EstadoProceso Resultado = new EstadoProceso(Deducciones);
            foreach (IMovimientoContable Deduccion in Deducciones)
            {
                // The message is built from the document id, not from the deduction, so one
                // message is enough.
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_ModuloVentasNoProcesaDeducciones, Labels.CONTABILIDAD_Deducciones, DocumentoLocal.StrIdDocumento));
                // The break keeps the result to a single inconsistency however many deductions
                // there are.
                break;
            }
            return Resultado;
        }
        public override EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones)
        {
            // Retentions are accepted but produce no entries for this document.
            return new EstadoProceso(Retenciones);
        }
        public override EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos)
        {
            EstadoProceso Resultado = new EstadoProceso(Impuestos);

            // Each record may hold several taxes, and every one of them becomes its own credit
            // line, so a record with two taxes yields two lines.
            foreach (IMovimientoContable Impuesto in Impuestos)
            {
                //Esta lógica está programada para que cuando un registro
                //tenga Impuestos (no los lee directamente) genera una operación por cada Impuesto que contenga, modificando únicamente la cuenta contable…
                //o sea que para cada impuesto del item se genera una nueva cabecera contable en el documento.
                foreach (Merlin_Movimientos_Impuestos Var in Impuesto.Merlin_Movimientos_Impuestos)
                {
                    Merlin_Movimientos mov_prov = new Merlin_Movimientos();
                    mov_prov.StrCuenta = Var.Merlin_ConceptosFacturacion_Impuesto.StrCuentaDestino;
                    mov_prov.StrIdDocumento = Impuesto.StrIdDocumento;
                    mov_prov.StrIdDocumentoCruce = Impuesto.StrIdDocumentoCruce;
                    // Tax lines are marked "I" and carry the taxed amount as base and the tax
                    // rate, unlike item lines.
                    mov_prov.StrTipoDetalleTotal = "I";
                    mov_prov.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                    mov_prov.NumIdContrato = DocumentoLocal.NumIdContrato;
                    // The third party of the tax line is taken from the document's contract, not
                    // from the record.
                    mov_prov.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                    mov_prov.StrIdCrDb = "C";
                    mov_prov.NumValorContable = Var.NumValorImpuesto;
                    mov_prov.NumValorBase = Var.NumValor;
                    mov_prov.IntPlazo = PlazoCartera;
                    mov_prov.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                    mov_prov.StrDetalle = Var.Merlin_ConceptosFacturacion_Impuesto.StrDescripcionConcepto;
                    mov_prov.IntIdModulo = DocumentoLocal.IntIdModulo;
                    mov_prov.IntIdCentroDeCostos = Impuesto.IntIdCentroDeCostos;
                    mov_prov.NumPorcentajeImpuesto = Var.NumTasa;
                    AsentarRegistroContable(mov_prov, Resultado);
                    // The tax amount joins the record's movement-type total, so the bridge debit
                    // covers cost plus tax. Example: cost 100 plus a tax of 19 under type A gives
                    // a debit of 119 to A's account.
                    ResumenInventario.Add(Impuesto.Merlin_INV_TipoMovimiento, mov_prov.NumValorContable);
                }
            }

            return Resultado;
        }
        public override EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos)
        {
            // Cash and bank records produce no entries for this document.
            return new EstadoProceso(CajaBancos);
        }
        public override EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos)
        {
            EstadoProceso Resultado = new EstadoProceso(Diferidos);
            // Deferred records have no posting rule for this module, so any of them makes the
            // document inconsistent.
            if (Diferidos.Count > 0)
                Resultado.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(Errores.CONTABILIDAD_SinImplementarTipoRegistroContableParaElModulo, Labels.CONTABILIDAD_Diferidos, Labels.GENERAL_Ventas));
            return Resultado;
        }
        public override EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento)
        {
            // The result is built without the movement list, since the lines posted here come from
            // the per-type totals and not from the records passed in.
            EstadoProceso Resultado = new EstadoProceso(null);


            decimal TotalMovimientos = SubTotalesTipo.GetValue(SubTotalesTipo.Items) + SubTotalesTipo.GetValue(SubTotalesTipo.Impuestos);
            //esta operación integra los resultados por tipo de movimiento para posteriperamente grabar la cuenta puente

            List<TipoMovimientoInventarioResumen> Resumen = ResumenInventario.Resumen();

            // One total line is written for each movement type collected by the item and tax
            // steps; with no qualifying items or taxes, no debit is posted.
            foreach (TipoMovimientoInventarioResumen item in Resumen)
            {
                Merlin_Movimientos mov_prov = new Merlin_Movimientos();
                mov_prov.StrCuenta = item.TipoMovimiento.CuentaContable;
                mov_prov.StrIdDocumento = DocumentoLocal.StrIdDocumento;
                mov_prov.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
                // Total lines are debits ("D") of type "T" against the movement type's own
                // account, each balancing that type's credits.
                mov_prov.StrTipoDetalleTotal = "T";
                mov_prov.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
                mov_prov.NumIdContrato = DocumentoLocal.NumIdContrato;
                mov_prov.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
                mov_prov.StrIdCrDb = "D";
                mov_prov.NumValorContable = item.Valor;
                mov_prov.NumValorBase = 0;
                mov_prov.IntPlazo = PlazoCartera;
                mov_prov.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
                // The detail joins the trimmed module description and the movement type
                // description with a comma.
                mov_prov.StrDetalle = $"{DocumentoLocal.Merlin_Modulos.StrDescripcion.Trim()}, {item.TipoMovimiento.StrDescripcionMovimientoInv}";
                mov_prov.IntIdModulo = DocumentoLocal.IntIdModulo;
                // The bridge debit carries no cost center, because one line sums records that may
                // carry different cost centers.
                mov_prov.IntIdCentroDeCostos = null;
                mov_prov.NumPorcentajeImpuesto = 0;
                AsentarRegistroContable(mov_prov, Resultado);
            }
            return Resultado;
        }
    }
}
