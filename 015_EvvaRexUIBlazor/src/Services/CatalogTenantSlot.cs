using System;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Ranura que combina el dato cacheado con métodos de sincronización para
/// la precarga asíncrona por empresa.
/// - <c>BeginLoad</c>: ejecuta el load una sola vez si no hay caché ni en curso.
/// - <c>WaitForLoadAsync</c>: espera la precarga activa o devuelve inmediatamente
///   si ya hay dato o no se inició ninguna carga.
/// - <c>ResetLoad</c>: borra dato en caché y deja el slot en estado <c>Idle</c>
///   listo para recargar.
/// </summary>
public sealed class CatalogTenantSlot
{
    /// <summary>
    /// The shared Empty instance always reports no data and Idle, and ignores Store, ResetLoad and
    /// BeginLoad.
    /// </summary>
    private readonly bool _isEmptySentinel;

    public CatalogTenantSlot() { }

    private CatalogTenantSlot(bool isEmptySentinel)
    {
        _isEmptySentinel = isEmptySentinel;
    }

    private EvvaRex_InMemoryCatalogAux? _data;
    private CatalogLoadState _loadState;
    private Exception? _loadError;
    private readonly object _sync = new();
    private Task _loadTask = Task.CompletedTask;
    private int _generation;
    private readonly AsyncLocal<int?> _loadGeneration = new();

    /// <summary>
    /// The read happens without the lock. It relies on a single reference read, so it may briefly
    /// lag a concurrent Store or reset.
    /// </summary>
    public bool IsLoaded => !_isEmptySentinel && _data is not null;
    public bool IsLoading => !_isEmptySentinel && _loadState == CatalogLoadState.Loading;
    public CatalogLoadState LoadState => _isEmptySentinel ? CatalogLoadState.Idle : _loadState;
    public Exception? LoadError => _isEmptySentinel ? null : _loadError;

    public EvvaRex_InMemoryCatalogAux? Data => _isEmptySentinel ? null : _data;

    public event Action? LoadStateChanged;

    public void Store(EvvaRex_InMemoryCatalogAux data)
    {
        if (_isEmptySentinel)
            return;

        // The load factory calls this during a load. RunLoadAsync then checks afterwards whether
        // data arrived.
        lock (_sync)
        {
            if (_loadGeneration.Value is int gen && gen != _generation)
                return;
            _data = data;
        }
    }

    public void Invalidate()
    {
        ResetLoad();
    }

    /// <summary>
    /// Limpia dato, error y estado de precarga para forzar carga nueva.
    /// </summary>
    public void ResetLoad()
    {
        if (_isEmptySentinel)
            return;

        lock (_sync)
        {
            _data = null;
            _generation++;
            _loadState = CatalogLoadState.Idle;
            _loadError = null;
            _loadTask = Task.CompletedTask;
        }

        // Raised outside the lock, so handlers that call back into the slot cannot deadlock on
        // _sync.
        LoadStateChanged?.Invoke();
    }

    /// <summary>
    /// Dispara la precarga en background (idempotente). Si ya hay dato o ya
    /// está cargando, no hace nada.
    /// </summary>
    public void BeginLoad(Func<Task> loadFactory)
    {
        if (_isEmptySentinel)
            return;

        lock (_sync)
        {
            // Data stored by Store without BeginLoad leaves the state stale. This path brings the
            // state back in line with Loaded.
            if (IsLoaded)
            {
                if (_loadState != CatalogLoadState.Loaded)
                    SetStateLocked(CatalogLoadState.Loaded);
                return;
            }

            if (_loadState == CatalogLoadState.Loading)
                return;

            _loadState = CatalogLoadState.Loading;
            _loadError = null;
            // The task is assigned under the lock, so WaitForLoadAsync either sees Idle or this
            // exact task.
            _loadTask = RunLoadAsync(loadFactory, _generation);
        }

        LoadStateChanged?.Invoke();
    }

    /// <summary>
    /// Espera la precarga activa (si existe). No inicia carga por sí solo.
    /// </summary>
    public Task WaitForLoadAsync()
    {
        if (_isEmptySentinel)
            return Task.CompletedTask;

        lock (_sync)
        {
            // Returns at once when nothing was started. Callers must call BeginLoad first, or they
            // get no data without any error.
            if (IsLoaded || _loadState == CatalogLoadState.Idle)
                return Task.CompletedTask;

            // After a failure this completed task is still returned. Waiters do not see the
            // exception and must check LoadError.
            return _loadTask;
        }
    }

    private async Task RunLoadAsync(Func<Task> loadFactory, int generation)
    {
        _loadGeneration.Value = generation;
        try
        {
            // Any exception from the factory is caught below and stored, so the returned task
            // never faults.
            await loadFactory();

            lock (_sync)
            {
                if (generation != _generation)
                    return;
                if (IsLoaded)
                    SetStateLocked(CatalogLoadState.Loaded);
                else
                {
                    // A load that completes but stores no data is reported as Failed with this
                    // error, not as Loaded.
                    _loadError = new InvalidOperationException("Catalog response was empty or invalid.");
                    SetStateLocked(CatalogLoadState.Failed);
                }
            }
        }
        catch (Exception ex)
        {
            lock (_sync)
            {
                if (generation != _generation)
                    return;
                _loadError = ex;
                SetStateLocked(CatalogLoadState.Failed);
            }
        }

        LoadStateChanged?.Invoke();
    }

    private void SetStateLocked(CatalogLoadState state)
    {
        _loadState = state;
    }

    public static readonly CatalogTenantSlot Empty = new(isEmptySentinel: true);
}
