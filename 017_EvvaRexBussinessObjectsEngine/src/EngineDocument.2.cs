using System;
using System.Collections.Generic;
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
    public partial class EngineDocument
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
    }
}
