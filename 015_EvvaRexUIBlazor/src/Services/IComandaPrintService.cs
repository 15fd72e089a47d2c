/*
 * Declares an async-disposable service that exposes comanda print alerts and tracks, by document
 * id string, which documents are being printed and by whom, raising OnChange with no arguments.
 */
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.UI.Blazor.Models;
using System.Collections.Concurrent;

namespace EvvaRex.UI.Blazor.Services;

public interface IComandaPrintService : IAsyncDisposable
{
    event Action? OnChange;
    bool IsInitialized { get; }
    IReadOnlyList<ComandaPrintAlert> ComandaPrintAlerts { get; }
    Task InitializeAsync();
    Task RefreshAsync();
    Task ReprintFailedCensAsync(ComandaPrintAlert alert);

    bool IsPrinting(string strIdDocumento);
    string? GetPrintingBy(string strIdDocumento);
    /// <summary>
    /// Returns a bool so a caller can skip printing when it cannot begin; its counterpart
    /// EndLocalPrint takes the same document id.
    /// </summary>
    bool TryBeginLocalPrint(string strIdDocumento);
    void EndLocalPrint(string strIdDocumento);
}
