/*
 * Keeps one shared catalog slot per normalized tenant key and coordinates a single in-flight
 * catalog load per slot. CatalogCacheStore hands out CatalogTenantSlot instances from a concurrent
 * dictionary, so every caller with the same key gets the same slot object. A load starts with
 * BeginLoad, which runs the supplied factory in the background. It ends with Store, FailLoad,
 * ResetLoad or Invalidate, each of which releases anyone awaiting WaitForLoadAsync and raises
 * LoadStateChanged. All slot state changes happen under one lock, and the event is raised only
 * after that lock is released.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Process-wide catalog cache keyed by tenant + user (survives circuit disposal).
/// </summary>
public sealed class CatalogCacheStore
{
    /// <summary>
    /// Keys compare case-insensitively, so "ACME" and "acme" map to the same slot.
    /// </summary>
    private readonly ConcurrentDictionary<string, CatalogTenantSlot> _slots = new( StringComparer.OrdinalIgnoreCase );

    public CatalogTenantSlot GetSlot( string? tenantId )
    {
        var key = NormalizeTenantKey( tenantId );
        // Under contention GetOrAdd may run the factory more than once, but it returns one stored
        // instance per key, so callers that compare slots by reference see the same object.
        return _slots.GetOrAdd( key, _ => new CatalogTenantSlot() );
    }

    public void Invalidate( string? tenantId )
    {
        GetSlot( tenantId ).Invalidate();
    }

    /// <summary>
    /// Null or whitespace ids map to "anonymous"; any other id gets "-anonymous" appended, so
    /// "acme" becomes "acme-anonymous".
    /// </summary>
    internal static string NormalizeTenantKey( string? tenantId )
    {
        return string.IsNullOrWhiteSpace( tenantId ) ? CatalogCacheSlotKey.AnonymousKey : tenantId! + "-" + CatalogCacheSlotKey.AnonymousKey;
    }
}

/// <summary>
/// In-memory cache lifecycle for circuit-scoped catalog access.
/// </summary>
public interface ICatalogCache
{
    string CurrentTenantId { get; }
    bool IsLoaded { get; }
    bool IsLoading { get; }
    CatalogLoadState LoadState { get; }
    Exception? LoadError { get; }
    EvvaRex_InMemoryCatalogAux? Data { get; }

    event Action? LoadStateChanged;

    void Store( EvvaRex_InMemoryCatalogAux data );
    void Invalidate();
    void ResetLoad();
    void BeginLoad( Func< Task > loadFactory );
    Task WaitForLoadAsync();
}

/// <summary>
/// Shared cache state for one tenant across all Blazor circuits.
/// </summary>
public sealed class CatalogTenantSlot
{
    private readonly object _gate = new();
    /// <summary>
    /// Created lazily by BeginLoad or WaitForLoadAsync and shared by all waiters on the current
    /// load. It is completed with true by Store, Invalidate and ResetLoad and with false by
    /// FailLoad, then cleared so the next load gets a fresh one.
    /// </summary>
    private TaskCompletionSource< bool >? _loadWaiter;

    public EvvaRex_InMemoryCatalogAux? Data { get; private set; }
    public bool IsLoading { get; private set; }
    public CatalogLoadState LoadState { get; private set; } = CatalogLoadState.Unloaded;
    public Exception? LoadError { get; private set; }
    public bool IsLoaded => Data != null;

    public event Action? LoadStateChanged;

    public void Store( EvvaRex_InMemoryCatalogAux data )
    {
        lock ( _gate )
        {
            Data = data;
            LoadError = null;
            IsLoading = false;
            LoadState = CatalogLoadState.Ready;
            // Because the source is created with RunContinuationsAsynchronously, awaiting code
            // does not run inline here while the gate is still held.
            _loadWaiter?.TrySetResult( true );
            _loadWaiter = null;
        }

        // Raised outside the lock, so handlers that read the slot's properties or call back into
        // it do not run while the gate is held.
        LoadStateChanged?.Invoke();
    }

    public void Invalidate()
    {
        lock ( _gate )
        {
            Data = null;
            LoadError = null;
            IsLoading = false;
            LoadState = CatalogLoadState.Unloaded;
            _loadWaiter?.TrySetResult( true );
            _loadWaiter = null;
        }

        LoadStateChanged?.Invoke();
    }

    /// <summary>
    /// Ends a load without new data and derives the state from what remains: existing data gives
    /// Ready, a recorded error gives Failed, and anything else gives Unloaded.
    /// </summary>
    public void ResetLoad()
    {
        lock ( _gate )
        {
            IsLoading = false;
            _loadWaiter?.TrySetResult( true );
            _loadWaiter = null;

            if ( Data != null )
            {
                LoadError = null;
                LoadState = CatalogLoadState.Ready;
            }
            else if ( LoadError != null )
            {
                LoadState = CatalogLoadState.Failed;
            }
            else
            {
                LoadState = CatalogLoadState.Unloaded;
            }
        }

        LoadStateChanged?.Invoke();
    }

    public void BeginLoad( Func< Task > loadFactory )
    {
        lock ( _gate )
        {
            // A slot that already has data never reloads; this branch only reasserts Ready and
            // returns without raising the event.
            if ( Data != null )
            {
                LoadState = CatalogLoadState.Ready;
                return;
            }

            // A load already running for this slot, possibly started from another circuit, absorbs
            // this call, so the second caller's factory is never run.
            if ( IsLoading )
            {
                return;
            }

            IsLoading = true;
            LoadState = CatalogLoadState.Loading;
            _loadWaiter ??= new TaskCompletionSource< bool >( TaskCreationOptions.RunContinuationsAsynchronously );
        }

        LoadStateChanged?.Invoke();

        // Fire-and-forget. A factory that succeeds does not change the slot itself, so the slot
        // stays Loading until Store, ResetLoad, Invalidate or FailLoad is called.
        _ = RunLoadAsync( loadFactory );
    }

    /// <summary>
    /// With no data, all callers share one waiter. If no load is running, the task completes only
    /// when a later Store, Invalidate, ResetLoad or FailLoad arrives. The true or false result is
    /// hidden behind the non-generic Task, so callers must check LoadState or LoadError afterwards.
    /// </summary>
    public Task WaitForLoadAsync()
    {
        lock ( _gate )
        {
            if ( Data != null )
            {
                return Task.CompletedTask;
            }

            _loadWaiter ??= new TaskCompletionSource< bool >( TaskCreationOptions.RunContinuationsAsynchronously );

            return _loadWaiter.Task;
        }
    }

    public void FailLoad( Exception error )
    {
        lock ( _gate )
        {
            LoadError = error;
            IsLoading = false;
            LoadState = CatalogLoadState.Failed;
            _loadWaiter?.TrySetResult( false );
            _loadWaiter = null;
        }

        LoadStateChanged?.Invoke();
    }

    private async Task RunLoadAsync( Func< Task > loadFactory )
    {
        try
        {
            await loadFactory();
        }
        catch ( Exception ex )
        {
            FailLoad( ex );
        }
    }
}

internal static class CatalogCacheSlotKey
{
    public const string AnonymousKey = "anonymous";
}
