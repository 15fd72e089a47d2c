using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// What SaveDet stores with a line, inside the line's transaction: the footer discount the
    /// lines really carry, who modified the document, its totals; and, once committed, the line's
    /// own children. Also the step that follows a confirmation.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// With a footer rate, the footer discount value is what the rate takes off each line's
        /// value after the line's own discount (rounded to cents), so the stored value matches the
        /// lines.
        /// </summary>
        static async Task AjustarDescuentosRealesAPieFactura(this EngineDocument doc, DapperContext dpCx)
        {
            var header = doc.Header;
            if (header.PorcentajeDescuentoPiePagina <= 0) return;
            header.ValorDescuentoPiePagina = Math.Round((doc.Detail ?? new AsyncObservableCollection<MovimientoBase>())
                .Where(d => d.Merlin_ConceptosFacturacion?.BitEsretencion != true)
                .Sum(d => d.NumValorFacturacionDigitado.GetValueOrDefault() * d.NumCantidad
                    * (1 - d.NumPorcentajeDescuento.GetValueOrDefault() / 100M) * header.PorcentajeDescuentoPiePagina / 100M), 2);
            doc.AddToRefreshHeaderList(nameof(header.ValorDescuentoPiePagina));
            await dpCx.UpdateAsync(header, header.GetMemberNames(g => new { g.ValorDescuentoPiePagina }));
        }

        /// <summary>
        /// Records who changed the document and when.
        /// </summary>
        static async Task FacturaModificada(this EngineDocument doc, DapperContext dpCx)
        {
            doc.Header.StrUsuarioModifica = dpCx.UserName;
            doc.Header.DatFechaModifica = DateTime.Now;
            await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => new { g.StrUsuarioModifica, g.DatFechaModifica }));
        }

        /// <summary>
        /// Totals the document again from its lines and cash movements.
        /// </summary>
        static Task AjustarTotalesGenerales(this EngineDocument doc, DapperContext dpCx) => doc.TotalizarDocumentoInteractivo();

        /// <summary>
        /// Stores the document's debit and credit totals on its header.
        /// </summary>
        static async Task SaveTotales(this EngineDocument doc, DapperContext dpCx)
        {
            doc.Header.NumValor_DB = doc.Totals.TotalDebito;
            doc.Header.NumValor_CR = doc.Totals.TotalCredito;
            await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => new { g.NumValor_DB, g.NumValor_CR }));
        }

        /// <summary>
        /// After a line is stored: its reservations, and its taxes under its transaction number (the
        /// stored taxes are replaced; those of no value are not kept).
        /// </summary>
        static async Task PostSave(this IDetalleMovimiento detalle, DapperContext dpCx)
        {
            await GuardarDetalleReservaAsync(detalle, dpCx);
            var impuestos = detalle.Impuestos ?? new List<IImpuestos>();
            Type alias = impuestos.FirstOrDefault()?.GetType() ?? detalle.TableType ?? typeof(Merlin_Movimientos_Impuestos);
            await dpCx.ExecuteAsync("delete from " + alias.Name + " where NumIdTransaccion = @NumIdTransaccion ", new { detalle.NumIdTransaccion });
            foreach (IImpuestos imp in impuestos)
            {
                imp.NumIdTransaccion = detalle.NumIdTransaccion;
                if (imp.NumValorImpuesto > 0)
                    await dpCx.InsertAsync(imp, false, null, alias);
            }
        }

        /// <summary>
        /// After a confirmation that went through: receivables, printing, costs and tags
        /// (Rows_Finish); nothing when it did not.
        /// </summary>
        static async Task PostProcesoConfirmar(this EngineDocument doc, EngineDocument docNota, bool generado = true, bool dontPrint = false)
        {
            if (generado)
                await doc.Rows_Finish(docNota, dontPrint);
        }

        /// <summary>
        /// Stores a document built by code inside the caller's transaction: its unsaved lines (with
        /// their taxes and reservations), its totals, and its confirmation. The caller commits and
        /// then runs PostProcesoConfirmar. Returns the document's id.
        /// </summary>
        public static async Task<string> SaveProgramaticDocumentInExternalContext(EngineDocument doc, DapperContext dpCx)
        {
            foreach (var det in (doc.Detail ?? new AsyncObservableCollection<MovimientoBase>()).Where(d => d.NumIdTransaccion == 0).ToList())
            {
                det.IdDoc = doc.Header.Id;
                det.StrIdDocumento = doc.Header.StrIdDocumento;
                det.RegistroConfirmado = true;
                await dpCx.InsertAsync(det, false, null, doc.Config.Behavior.DetBehavior.DetailAlias);
                await det.PostSave(dpCx);
            }
            await doc.AjustarTotalesGenerales(dpCx);
            await doc.SaveTotales(dpCx);
            await ConfirmarDocumentoEnContextoExterno(doc, dpCx, true);
            return doc.Header.StrIdDocumento;
        }

        /// <summary>
        /// Stores and confirms a document built by code in a transaction of its own, then runs the
        /// confirmation's follow-up (printing only when asked). Returns null when nothing was
        /// stored.
        /// </summary>
        public static async Task<string> SaveProgramaticDocument(EngineDocument doc, bool imprimir)
        {
            string idDoc = null;
            using (var dpCx = Cx.Clone(doc.Context))
            {
                dpCx.BeginTransaction();
                try
                {
                    idDoc = await SaveProgramaticDocumentInExternalContext(doc, dpCx);
                    if (doc.Header.EstadoValidar.TieneInconsistencias)
                    {
                        dpCx.Rollback();
                        return null;
                    }
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    dpCx.Rollback();
                    doc.Header.EstadoValidar.AddInconsistencia("", "EngineFuncs.SaveProgramaticDocument()", ex);
                    return null;
                }
            }
            await doc.PostProcesoConfirmar(null, true, !imprimir);
            return idDoc;
        }
    }
}
