/*
 * Declares a cache holding one in-memory catalog object, together with its load lifecycle: the
 * current state, any load error, and an argument-less event for state changes.
 */
using EvvaRex.Modelos.Shared;
using System;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Services;


/// <summary>
/// Idle, Loading, Loaded and Failed are the four states LoadState can report.
/// </summary>
public enum CatalogLoadState
{
    Idle,
    Loading,
    Loaded,
    Failed
}

public interface ICatalogCache
{
    string? CurrentTenantId { get; }
    bool IsLoaded { get; }
    bool IsLoading { get; }
    CatalogLoadState LoadState { get; }
    Exception? LoadError { get; }
    event Action? LoadStateChanged;

    EvvaRex_InMemoryCatalogAux Data { get; }

    void Store(EvvaRex_InMemoryCatalogAux data);
    void Invalidate();
    void ResetLoad();
    /// <summary>
    /// Takes a factory rather than a running task, so the implementation decides when, or whether,
    /// the load actually starts.
    /// </summary>
    void BeginLoad(Func<Task> loadFactory);
    Task WaitForLoadAsync();
}
