/*
 * Declares typed reading and writing of user preferences, keyed by enum plus an optional string
 * key, with per-key invalidation and a change event that carries the enum value.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.UI.Blazor.Services;

public interface IUserPreferencesService
{
    Task<T?> GetAsync<T>(PreferenciasUsuarioEnum preference, T? defaultValue, string? prefKey = null);
    Task SetAsync<T>(PreferenciasUsuarioEnum preference, T? value, string? prefKey = null);
    void Invalidate(PreferenciasUsuarioEnum preference, string? prefKey = null);
    event Action<PreferenciasUsuarioEnum>? PreferenceChanged;
}
