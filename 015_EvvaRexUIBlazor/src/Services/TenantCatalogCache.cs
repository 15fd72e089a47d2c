/*
 * Gives each Blazor circuit an ICatalogCache view over the shared tenant slots: every member looks
 * up the current tenant's slot in CatalogCacheStore and forwards to it. The slot is resolved on
 * each access, so a tenant change within the circuit switches to another slot, and the
 * LoadStateChanged subscription moves with it.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Tenant-scoped catalog cache (registered per Blazor circuit).
/// </summary>
public sealed class TenantCatalogCache : ICatalogCache, IDisposable
{
    private readonly CatalogCacheStore _store;
    private readonly ICurrentTenantAccessor _tenantAccessor;
    private CatalogTenantSlot? _subscribedSlot;

    public TenantCatalogCache( CatalogCacheStore store, ICurrentTenantAccessor tenantAccessor )
    {
        _store = store;
        _tenantAccessor = tenantAccessor;
    }

    public string CurrentTenantId => _tenantAccessor.TenantId;
    public bool IsLoaded => ActiveSlot.IsLoaded;
    public bool IsLoading => ActiveSlot.IsLoading;
    public CatalogLoadState LoadState => ActiveSlot.LoadState;
    public Exception? LoadError => ActiveSlot.LoadError;

    public event Action? LoadStateChanged;

    public EvvaRex_InMemoryCatalogAux? Data => ActiveSlot.Data;

    public void Store( EvvaRex_InMemoryCatalogAux data )
    {
        ActiveSlot.Store( data );
    }

    public void Invalidate()
    {
        ActiveSlot.Invalidate();
    }

    public void ResetLoad()
    {
        ActiveSlot.ResetLoad();
    }

    public void BeginLoad( Func< Task > loadFactory )
    {
        ActiveSlot.BeginLoad( loadFactory );
    }

    public Task WaitForLoadAsync()
    {
        return ActiveSlot.WaitForLoadAsync();
    }

    private CatalogTenantSlot ActiveSlot
    {
        get
        {
            // A null tenant id becomes an empty string, which the store maps to its anonymous key.
            var slot = _store.GetSlot( _tenantAccessor.TenantId ?? string.Empty );
            EnsureSubscribed( slot );
            return slot;
        }
    }

    /// <summary>
    /// Keeps exactly one slot subscription, removing the previous slot's handler before adding the
    /// new one. Comparing by reference works because the store returns the same instance per key.
    /// No subscription exists until some member reads ActiveSlot, so LoadStateChanged cannot fire
    /// before first use; CurrentTenantId does not trigger it.
    /// </summary>
    private void EnsureSubscribed( CatalogTenantSlot slot )
    {
        if ( ReferenceEquals( _subscribedSlot, slot ) )
        {
            return;
        }

        if ( _subscribedSlot != null )
        {
            _subscribedSlot.LoadStateChanged -= OnSlotLoadStateChanged;
        }

        _subscribedSlot = slot;
        slot.LoadStateChanged += OnSlotLoadStateChanged;
    }

    private void OnSlotLoadStateChanged()
    {
        LoadStateChanged?.Invoke();
    }

    /// <summary>
    /// Slots stay in the store after the circuit ends, so removing the handler stops the slot from
    /// keeping this instance reachable and invoking it.
    /// </summary>
    public void Dispose()
    {
        if ( _subscribedSlot != null )
        {
            _subscribedSlot.LoadStateChanged -= OnSlotLoadStateChanged;
        }
    }
}
