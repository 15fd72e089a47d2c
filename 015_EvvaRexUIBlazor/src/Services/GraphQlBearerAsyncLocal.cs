namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Propaga el JWT al HttpClient del StrawberryShake durante la ejecución de una operación,
/// sin depender del Authorization heredado del CircuitServices (vulnerable en Server + WS).
/// </summary>
public static class GraphQlBearerAsyncLocal
{
    /// <summary>
    /// AsyncLocal keeps the token per async flow, so concurrent operations do not see each other's
    /// token.
    /// </summary>
    static readonly AsyncLocal<string> _token = new();

    public static string Current => _token.Value;

    /// <summary>
    /// Returns a scope that restores the previous token on dispose, so nested uses unwind
    /// correctly.
    /// </summary>
    public static IDisposable Use(string token)
    {
        var previous = _token.Value;
        _token.Value = token;
        return new RestoreScope(previous);
    }

    sealed class RestoreScope : IDisposable
    {
        readonly string _previous;
        bool _disposed;

        public RestoreScope(string previous)
        {
            _previous = previous;
        }

        public void Dispose()
        {
            // Disposing twice would restore a stale value over a later change, so only the first
            // dispose counts.
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _token.Value = _previous;
        }
    }
}
