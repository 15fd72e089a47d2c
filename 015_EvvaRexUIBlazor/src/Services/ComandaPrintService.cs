/*
 * Keeps the UI's per-document view of comanda print alerts and of who is printing each document.
 * It loads an initial snapshot in RefreshAsync and then follows two server push streams opened in
 * EnsureSubscriptions. Alerts and server print statuses sit in dictionaries keyed
 * case-insensitively by document id, next to a set of documents this client has started printing.
 * TryBeginLocalPrint and EndLocalPrint bracket a print so the same document is not sent twice, and
 * MergePrintStatus hands that lock over to the server once it reports printing. Every state change
 * raises OnChange so components can re-render.
 */
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.UI.Blazor.Services
{
    /// <summary>
    /// Estado UI de impresión de comandas. Las alertas CEN y el progreso global se sincronizan por
    /// GraphQL Join/WebSocket (derivados del documento GT), no por timers locales.
    /// </summary>
    public sealed class ComandaPrintService : IComandaPrintService, IAsyncDisposable
    {
        readonly IAbhService _abhService;
        readonly VldHelperService _vldHelperService;
        readonly LayoutService _layoutService;

        /// <summary>
        /// Holds only alerts with at least one failed CEN; MergeAlert removes a document as soon as
        /// an alert for it arrives with none.
        /// </summary>
        readonly Dictionary<string, ComandaPrintAlert> _alertsByDocument = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, ComandaPrintStatus> _statusByDocument = new(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Documents whose print this client started and the server has not yet reported as
        /// printing; cleared by EndLocalPrint or by MergePrintStatus.
        /// </summary>
        readonly HashSet<string> _localPrintPending = new(StringComparer.OrdinalIgnoreCase);

        IDisposable _alertSubscription;
        IDisposable _statusSubscription;
        /// <summary>
        /// Guards EnsureSubscriptions so that repeated InitializeAsync calls do not open a second
        /// pair of streams.
        /// </summary>
        bool _subscriptionsStarted;

        public event Action OnChange;

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Builds a new list on each read, ordered by table name, so callers get a snapshot that
        /// later merges do not change.
        /// </summary>
        public IReadOnlyList<ComandaPrintAlert> ComandaPrintAlerts =>
            _alertsByDocument.Values.OrderBy(x => x.StrNombreMesa).ToList();

        public ComandaPrintService(
            IAbhService abhService,
            VldHelperService vldHelperService,
            LayoutService layoutService)
        {
            _abhService = abhService;
            _vldHelperService = vldHelperService;
            _layoutService = layoutService;
        }

        public async Task InitializeAsync()
        {
            // Streams are opened before the fetch, so the push feed is already listening when the
            // snapshot is loaded.
            EnsureSubscriptions();
            await RefreshAsync();
            // Set even when the refresh failed or got an invalid response, since RefreshAsync
            // reports its errors itself instead of throwing.
            IsInitialized = true;
            NotifyChange();
        }

        public async Task RefreshAsync()
        {
            _layoutService.Bussy("Esperando ....");
            try
            {
                var alertsResponse = await _abhService.GetComandaPrintAlertsAsync();
                // On an invalid response the previous alerts are kept untouched; the finally block
                // still clears the busy indicator.
                if (!alertsResponse.IsValid || alertsResponse.Data == null)
                {
                    return;
                }

                // Clearing first makes the fetched list a full replacement, so documents missing
                // from it drop out; entries with no failed CENs are then skipped by MergeAlert.
                _alertsByDocument.Clear();
                MergeAlerts(alertsResponse.Data);
                NotifyChange();
            }
            catch
            {
                _vldHelperService.NotificarError("Error al obtener las alertas de impresión de comandas.");
            }
            finally
            {
                _layoutService.NotBussy();
            }
        }

        public async Task ReprintFailedCensAsync(ComandaPrintAlert alert)
        {
            if (alert?.FailedCens == null || alert.FailedCens.Count == 0)
            {
                return;
            }

            // Fails when the server already reports this document printing or another local print
            // is pending; the warning then names who is printing.
            if (!TryBeginLocalPrint(alert.StrIdDocumento))
            {
                _vldHelperService.NotificarAdvertencia(GetPrintingHint(alert.StrIdDocumento));
                return;
            }

            try
            {
                // Only the CENs listed as failed are resent, together with the alert's print
                // version.
                var cenIds = alert.FailedCens.Select(x => x.IntIdCEN).ToArray();
                var print = await _abhService.ImprimirComandaAbhAsync(
                    alert.StrIdDocumento, alert.PrintVersion, cenIds);
                if (!print.IsValid)
                {
                    _vldHelperService.NotificarError(print.EstadoValidar.ToString());
                }
                // El éxito se refleja cuando el server limpia la alerta (monitoreo GraphQL).
            }
            finally
            {
                // Runs even if the call throws, so the pending mark is released; the exception
                // itself still reaches the caller.
                EndLocalPrint(alert.StrIdDocumento);
            }
        }

        /// <summary>
        /// Acts as a per-document lock: returns true only when it added the id, and each true
        /// result must be paired with EndLocalPrint. Blank ids are refused.
        /// </summary>
        public bool TryBeginLocalPrint(string strIdDocumento)
        {
            if (string.IsNullOrWhiteSpace(strIdDocumento))
            {
                return false;
            }

            if (IsServerPrinting(strIdDocumento) || _localPrintPending.Contains(strIdDocumento))
            {
                return false;
            }

            _localPrintPending.Add(strIdDocumento);
            NotifyChange();
            return true;
        }

        public void EndLocalPrint(string strIdDocumento)
        {
            if (string.IsNullOrWhiteSpace(strIdDocumento))
            {
                return;
            }

            // OnChange is raised only when an id was actually removed, for example not when
            // MergePrintStatus already cleared it.
            if (!_localPrintPending.Remove(strIdDocumento))
            {
                return;
            }

            NotifyChange();
        }

        public bool IsPrinting(string strIdDocumento)
        {
            if (string.IsNullOrWhiteSpace(strIdDocumento))
            {
                return false;
            }

            // A document counts as printing if either the server says so or this client has a
            // print pending for it.
            return IsServerPrinting(strIdDocumento) || _localPrintPending.Contains(strIdDocumento);
        }

        public string GetPrintingBy(string strIdDocumento)
        {
            if (!IsServerPrinting(strIdDocumento))
            {
                return null;
            }

            // The key exists here because IsServerPrinting just found it; a blank printer name is
            // returned as null.
            var by = _statusByDocument[strIdDocumento].StrPrintingBy;
            return string.IsNullOrWhiteSpace(by) ? null : by;
        }

        bool IsServerPrinting(string strIdDocumento)
        {
            // True only when a status for the id is stored and that status reports IsPrinting.
            return _statusByDocument.TryGetValue(strIdDocumento, out var status) && status.IsPrinting;
        }

        string GetPrintingHint(string strIdDocumento)
        {
            var by = GetPrintingBy(strIdDocumento);
            // Example: with StrPrintingBy "Caja 1" the hint reads "Imprimiendo: Caja 1"; with no
            // printer name it falls back to the generic message.
            return !string.IsNullOrWhiteSpace(by)
                ? $"Imprimiendo: {by}"
                : "La comanda se está imprimiendo.";
        }

        void EnsureSubscriptions()
        {
            if (_subscriptionsStarted)
            {
                return;
            }

            // Each pushed alert goes through the same MergeAlert path as the alerts from the
            // initial fetch.
            _alertSubscription = _abhService.WatchComandaPrintAlertChanged()
                .Subscribe(MergeAlert);

            _statusSubscription = _abhService.WatchComandaPrintStatusChanged()
                .Subscribe(MergePrintStatus);

            _subscriptionsStarted = true;
        }

        void MergeAlerts(IEnumerable<ComandaPrintAlert> alerts)
        {
            foreach (var alert in alerts)
            {
                MergeAlert(alert);
            }
        }

        void MergeAlert(ComandaPrintAlert alert)
        {
            if (alert == null || string.IsNullOrWhiteSpace(alert.StrIdDocumento))
            {
                return;
            }

            // An alert with no failed CENs means nothing is left to reprint, so the document is
            // removed rather than stored; this is how a successful reprint becomes visible.
            if (alert.FailedCens == null || alert.FailedCens.Count == 0)
            {
                _alertsByDocument.Remove(alert.StrIdDocumento);
            }
            else
            {
                _alertsByDocument[alert.StrIdDocumento] = alert;
            }

            NotifyChange();
        }

        void MergePrintStatus(ComandaPrintStatus status)
        {
            if (status == null || string.IsNullOrWhiteSpace(status.StrIdDocumento))
            {
                return;
            }

            // Once the server reports printing it owns the lock, so the local pending mark is
            // dropped; a non-printing status removes the entry and frees the document.
            if (status.IsPrinting)
            {
                _statusByDocument[status.StrIdDocumento] = status;
                _localPrintPending.Remove(status.StrIdDocumento);
            }
            else
            {
                _statusByDocument.Remove(status.StrIdDocumento);
            }

            NotifyChange();
        }

        void NotifyChange()
        {
            OnChange?.Invoke();
        }

        public ValueTask DisposeAsync()
        {
            // Stops the push updates; the cached alerts and statuses stay as they are.
            _alertSubscription?.Dispose();
            _statusSubscription?.Dispose();
            return ValueTask.CompletedTask;
        }
    }
}
