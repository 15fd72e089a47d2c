/*
 * Maps a type signature to an async loader delegate, so callers fetch data by result and argument
 * types without referencing the supplier. Register stores the delegate under a tuple key of those
 * types plus an optional tag; the matching Get method rebuilds the same key and casts back.
 * Registering the same key again replaces the loader.
 */
namespace EvvaRex.UI.Blazor.Services;

public class LoaderRegistry
{
    private readonly Dictionary<object, object> _loaders = new();

    public void Register<T,U>(Func<U, Task<List<T>>> loader)
    {
        // Keyed by the list type, so it is kept apart from a single-item loader of the same T and U.
        _loaders[(typeof(List<T>), typeof(U))] = loader;
    }

    public void Register<T,U>(Func<U, Task<T>> loader)
    {
        _loaders[(typeof(T), typeof(U))] = loader;
    }
    public void Register<T,U,V>(Func<U,V, Task<T>> loader)
    {
        _loaders[(typeof(T), typeof(U), typeof(V))] = loader;
    }
    public void Register<T, U>(object tag, Func<U, Task<T>> loader)
    {
        _loaders[(typeof(T), typeof(U), tag)] = loader;
    }

    /// <summary>
    /// With no registered loader the result is an empty list rather than null.
    /// </summary>
    public async Task<List<T>> GetListAsync<T,U>(U id)
    {
        if (_loaders.TryGetValue((typeof(List<T>), typeof(U)), out var loader))
        {
            return await ((Func<U, Task<List<T>>>)loader)(id);
        }
        return new List<T>();
    }
    public async Task<T?> GetAsync<T,U>(U id)
    {
        if (_loaders.TryGetValue((typeof(T), typeof(U)), out var loader))
        {
            return await ((Func<U, Task<T>>)loader)(id);
        }
        return default;
    }
    public async Task<T?> GetAsync<T,U,V>(U id, V id2)
    {
        if (_loaders.TryGetValue((typeof(T), typeof(U), typeof(V)), out var loader))
        {
            return await ((Func<U,V, Task<T>>)loader)(id,id2);
        }
        return default;
    }
    /// <summary>
    /// The tag must equal the registered one; otherwise default! is returned, which is null for
    /// reference types.
    /// </summary>
    public async Task<T> GetAsync<T, U>(object tag, U input)
    {
        if (_loaders.TryGetValue((typeof(T), typeof(U), tag), out var loader))
        {
            return await ((Func<U, Task<T>>)loader)(input);
        }
        return default!;
    }
}
