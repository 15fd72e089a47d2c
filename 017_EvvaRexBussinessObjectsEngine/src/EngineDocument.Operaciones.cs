using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// Operations the business layer runs on a document: turning its events off and on, rebuilding
    /// its commands, the checks before saving and confirming, and deleting a line.
    /// </summary>
    public partial class EngineDocument : IDisposable
    {
        private int _eventsDisabledDepth;

        /// <summary>
        /// True between DisableAllEventsAsync and the matching EnableAllEventsAsync: changes of the
        /// header, lines, cash lines and totals are then neither validated nor reported.
        /// </summary>
        public bool EventsDisabled => _eventsDisabledDepth > 0;

        /// <summary>
        /// Turns the document's events off so no handler runs on a half-built line. Changes queued
        /// before are delivered first, so no debounce fires while the events are off. Calls nest:
        /// each one needs its own EnableAllEventsAsync.
        /// </summary>
        public async Task DisableAllEventsAsync()
        {
            foreach (var debouncer in new[] { HeaderDebouncer, HeaderAuxPedidosDebouncer, WithholdingDebouncer })
                if (debouncer != null)
                    await debouncer.FlushAsync();
            Interlocked.Increment(ref _eventsDisabledDepth);
        }

        /// <summary>
        /// Closes one DisableAllEventsAsync; the events come back when the outermost one is closed.
        /// </summary>
        public Task EnableAllEventsAsync()
        {
            if (Interlocked.Decrement(ref _eventsDisabledDepth) < 0)
                _eventsDisabledDepth = 0;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the document's commands again from Config.CommandCreatorFuncs, each one for this
        /// document, in their order, so their state follows the document (after a confirmation or
        /// a change of customer). Creators that give no command are skipped.
        /// </summary>
        public async Task RefreshCommands()
        {
            var commands = new List<DelegateCommandBase>();
            foreach (var creator in Config.CommandCreatorFuncs ?? new List<CommandSetElement>())
            {
                var command = creator.Func != null ? creator.Func(this)
                    : creator.AsyncFunc != null ? await creator.AsyncFunc(this) : null;
                if (command != null)
                    commands.Add(command);
            }
            Config.Commands = commands;
        }

        /// <summary>
        /// True when the document or its header has inconsistencies; warnings and info do not
        /// count. Lines are not looked at, so a bad line does not stop the others from being saved.
        /// </summary>
        public bool TieneErroresFuncionales()
        {
            return EstadoValidar.TieneInconsistencias || (Header?.EstadoValidar.TieneInconsistencias ?? false);
        }

        /// <summary>
        /// Checks a draft before it is confirmed and leaves what it finds on the header, which the
        /// confirmation reads next: the type of document to confirm to, at least one line, every
        /// line saved (RegistroConfirmado) and valid, valid cash lines and no open document
        /// errors. A check that passes removes its earlier error.
        /// </summary>
        public void ValidarDocumentoParaConfirmar()
        {
            var estado = Header.EstadoValidar;
            estado.HandleError(Header.IntIdDocumentoConfirmar == 0, Modelos.Shared.Base.Errors.DOCUMENTO_SintTipoDocParaConfirmar);
            estado.HandleError(Detail == null || Detail.Count == 0, Modelos.Shared.Base.Errors.DOCUMENTO_SinDetalle);
            estado.HandleError(Detail != null && Detail.Any(x => !x.RegistroConfirmado || x.EstadoValidar.TieneInconsistencias),
                Modelos.Shared.Base.Errors.DOCUMENTO_NoSePuedeConfirmarRegistrosNoConfirmados);
            estado.HandleError(MovimientoCaja != null && MovimientoCaja.Any(x => x.EstadoValidar.TieneInconsistencias),
                Modelos.Shared.Base.Errors.DOCUMENTO_CajaConInconsistencias);
            estado.HandleError(EstadoValidar.TieneInconsistencias, Modelos.Shared.Base.Errors.DOCUMENTO_NoSepudoConfirmarErroresSinResolver);
        }

        /// <summary>
        /// True for point-of-sale documents (POS sales and electronic POS invoices).
        /// </summary>
        public bool EsPOS => Config.Module == Modules.VentasPos || Config.Module == Modules.VentasFacturacionPOSElectronico;

        /// <summary>
        /// Deletes the line with this NumIdTransaccion from the database (table of the detail
        /// alias) and then from Detail. A line the document does not hold leaves nothing to delete;
        /// a failed delete keeps the line and is reported in the returned state.
        /// </summary>
        public async Task<EstadoProceso> DeleteDetalleById(decimal idTransaccion)
        {
            var estado = new EstadoProceso(idTransaccion);
            var detalle = Detail?.FirstOrDefault(x => x.NumIdTransaccion == idTransaccion);
            if (detalle == null)
                return estado;
            try
            {
                using (DapperContext dpCx = Cx.Clone(Context))
                    await dpCx.DeleteAsync(detalle, 0, Config.Behavior?.DetBehavior?.DetailAlias);
                Detail.Remove(detalle);
            }
            catch (Exception e)
            {
                estado.AddInconsistencia("", $"EngineDocument.DeleteDetalleById({idTransaccion})", e);
            }
            return estado;
        }

        /// <summary>
        /// Line of source where the exception was thrown (0 when the build carries no line
        /// information), for the error messages of the document.
        /// </summary>
        public int GetLastLineNumeber(Exception ex)
        {
            return new StackTrace(ex, true).GetFrame(0)?.GetFileLineNumber() ?? 0;
        }

        /// <summary>
        /// Starts timing the named step in the document's execution statistics; DocStats is set
        /// only while the CapturarEstadisticasEjecucion parameter is on, otherwise nothing happens.
        /// </summary>
        public void CodeInit(string clase, string metodo) => DocStats?.StartSub($"{clase}.{metodo}");

        /// <summary>
        /// The third party or contract with the given id among those the header carries, or null.
        /// </summary>
        public Merlin_Contratos GetContrato(decimal idContrato) =>
            new[] { Header?.Merlin_Contratos, Header?.Merlin_Contratos1, Header?.Merlin_Contratos2, Header?.Merlin_Contratos3, Header?.Merlin_Contratos4, Header?.Merlin_Contratos31 }
                .FirstOrDefault(c => c != null && c.NumIdContrato == idContrato);

        /// <summary>
        /// True while the document is being validated by its validate command (not by a change
        /// of a field).
        /// </summary>
        public bool ValidateCmd { get; set; }

        /// <summary>
        /// The command button being run on the document, or null when no button started the
        /// current work.
        /// </summary>
        public DelegateCommandBase ButtonCmd { get; set; }

        /// <summary>
        /// What the user may do with this document.
        /// </summary>
        public EngineDocumentSecurity Security { get; set; } = new EngineDocumentSecurity();

        /// <summary>
        /// Starts the transaction the document's work runs in through the given starter (that of
        /// the context the document shares) and returns it.
        /// </summary>
        public IDbTransaction BeginTransaction(Func<IDbTransaction> begin) => begin();

        /// <summary>
        /// The configuration of the document's module (Merlin_Modulos): the one the
        /// configuration carries, else the one read by the module id.
        /// </summary>
        public async Task<Merlin_Modulos> GetConfigAsync(DapperContext context)
        {
            if (Config.Modulo != null && Config.Modulo.IntIdModulo == (int)Config.Module)
                return Config.Modulo;
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<Merlin_Modulos>().Where(x => x.IntIdModulo == (int)Config.Module).FirstOrDefaultAsync();
        }

        /// <summary>
        /// The type of the document: the one its header carries, else the one read by the id
        /// of the header or, without one, of the configuration.
        /// </summary>
        public async Task<Merlin_TiposDocumentos> GetTypeDocAsync(DapperContext context)
        {
            int idTipoDocumento = Header?.IntIdDocumento > 0 ? Header.IntIdDocumento : Config.IdTipoDocumento;
            if (Header?.Merlin_TiposDocumentos != null && Header.Merlin_TiposDocumentos.IntIdDocumento == idTipoDocumento)
                return Header.Merlin_TiposDocumentos;
            using (var dpCx = Cx.Clone(context))
                return await dpCx.Select<Merlin_TiposDocumentos>().Where(x => x.IntIdDocumento == idTipoDocumento).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Drops the pending lists of detail fields to refresh and to write, as when the lines
        /// are written whole.
        /// </summary>
        public void ClearDetailVariables()
        {
            FieldsToRefreshDetail.Clear();
            FieldsToUpdateDetail.Clear();
        }

        /// <summary>
        /// Values the steps of the document hand on to later steps, by name.
        /// </summary>
        public Dictionary<EngineAtomGlobVars, object> Variables { get; } = new Dictionary<EngineAtomGlobVars, object>();

        /// <summary>
        /// Keeps a value for the later steps of this document, replacing the one kept before.
        /// </summary>
        public void SetVariable(EngineAtomGlobVars variable, object value) => Variables[variable] = value;

        /// <summary>
        /// Ends the document's work: pending debounced changes are dropped and the document stops
        /// listening to its header, order header and totals. The context is the caller's and stays open.
        /// </summary>
        public void Dispose()
        {
            foreach (var debouncer in new[] { HeaderDebouncer, HeaderAuxPedidosDebouncer, WithholdingDebouncer })
                debouncer?.Cancel();
            if (Header != null)
                Header.PropertyChanged -= Header_PropertyChanged;
            if (HeaderAuxPedidos != null)
                HeaderAuxPedidos.PropertyChanged -= HeaderAuxPedidos_PropertyChanged;
            if (Totals != null)
                Totals.PropertyChanged -= Totals_PropertyChanged;
        }

        /// <summary>
        /// Writes at once the changes of a record the document's lines depend on (as a kitchen
        /// order kept when its line is deleted); a failed write is reported in the returned state.
        /// </summary>
        public async Task<EstadoProceso> RecordarUpdateAsync<T>(T registro)
        {
            var estado = new EstadoProceso(registro);
            try
            {
                using (DapperContext dpCx = Cx.Clone(Context))
                    await dpCx.UpdateAsync(registro);
            }
            catch (Exception e)
            {
                estado.AddInconsistencia("", $"EngineDocument.RecordarUpdateAsync({typeof(T).Name})", e);
            }
            return estado;
        }

        /// <summary>
        /// The last unit value at which the item of the selected line was bought (Compras) or
        /// sold (Ventas): the value of its line in the latest document of a module that applies
        /// purchases or sales; 0 without a selected line or without such a document.
        /// </summary>
        public async Task<decimal> GetUltimoCostoCompraVenta(TipoHistoricoProducto tipo)
        {
            if (DetailSelectedItem == null)
                return decimal.Zero;
            string flag = tipo == TipoHistoricoProducto.Compras ? "BitAplicaCompras" : "BitAplicaVentas";
            using (DapperContext dpCx = Cx.Clone(Context))
                return await dpCx.ExecuteScalarAsync<decimal?>($@"select top 1 m.NumValor
                        from Merlin_Movimientos as m
                            inner join Merlin_MovimientoDocumentosFacturacion_Enc as e on e.StrIdDocumento = m.StrIdDocumento
                            inner join Merlin_Modulos as mo on mo.IntIdModulo = e.IntIdModulo
                        where m.NumIdConcepto = @idConcepto and mo.{flag} = 1 and e.StrIdDocumento <> @idDocumento
                        order by e.DatFechaDocumento desc, m.NumIdTransaccion desc",
                        new { idConcepto = DetailSelectedItem.NumIdConcepto, idDocumento = Header?.StrIdDocumento ?? "" }) ?? decimal.Zero;
        }

        /// <summary>
        /// The liquor consumption tax value the line's item carries in its own taxes
        /// (Merlin_Impuestos_x_Concepto, for a tax concept of type ImpoconsumoLicores); 0 when the
        /// item carries none, so the tax's own rate applies.
        /// </summary>
        public async Task<decimal> GetTasaImpoconsumoInventarioAsync(IDetalleMovimiento detalle)
        {
            using (DapperContext dpCx = Cx.Clone(Context))
                return await dpCx.ExecuteScalarAsync<decimal?>(@"select top 1 x.NumValorImpuesto
                        from Merlin_Impuestos_x_Concepto as x
                            inner join Merlin_ConceptosFacturacion as imp on imp.NumIdConcepto = x.NumIdConcepto_Impuesto
                        where x.NumIdConcepto = @idConcepto and imp.IntIdTipoImpuesto = @tipo",
                        new { idConcepto = detalle.NumIdConcepto, tipo = (int)TiposDeImpuestos.ImpoconsumoLicores }) ?? decimal.Zero;
        }
    }

    /// <summary>
    /// Which history of an item is read: its purchases or its sales.
    /// </summary>
    public enum TipoHistoricoProducto
    {
        Compras,
        Ventas
    }

    /// <summary>
    /// What the user may do with a document. BitFlujo: the user carries the document along its
    /// flow, so its validate command also works out the costs of its lines.
    /// </summary>
    public class EngineDocumentSecurity
    {
        public bool BitFlujo { get; set; }
    }

    /// <summary>
    /// Names of the values kept in EngineDocument.Variables.
    /// </summary>
    public enum EngineAtomGlobVars
    {
        MovimientosCaja_Actuales
    }
}
