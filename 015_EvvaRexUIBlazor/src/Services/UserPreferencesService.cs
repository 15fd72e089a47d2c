/*
 * Reads and writes per-user preferences over GraphQL, caching each value in memory under the
 * preference id plus an optional trimmed key. GetAsync answers from the cache when it holds a
 * value of the requested type, otherwise queries the server and caches the read value or the
 * caller's default. SetAsync updates the cache before sending the mutation, then raises
 * PreferenceChanged. Values travel in one typed column per type, written by BuildInput and read
 * back by TryReadValue.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.GraphQL;
using EvvaRex.UI.Blazor.Services;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Services
{
    public partial class UserPreferencesService : IUserPreferencesService
    {
        public UserPreferencesService(IAbhGraphQLClient graphQlClient, GrapQLHelperService helperService)
        {
            this.graphQlClient = graphQlClient;
            this.helperService = helperService;
            this._cache = new ConcurrentDictionary<string, object?>();
        }

        private IAbhGraphQLClient graphQlClient;
        private GrapQLHelperService? helperService;

        private readonly ConcurrentDictionary<string, object?> _cache;

        public event Action<PreferenciasUsuarioEnum>? PreferenceChanged;

        public async Task<T> GetAsync<T>(PreferenciasUsuarioEnum preference, T defaultValue, string? prefKey = null)
        {
            var cacheKey = BuildCacheKey(preference, prefKey);
            // A cached null never matches "is T", so a preference cached as null is fetched again
            // on each call.
            if (_cache.TryGetValue(cacheKey, out var cached) && cached is T t)
                return t;

            var result = await this.helperService!.ExecuteGql<IGetUserPreferenceResult, EvvaRex_PreferenciasUsuario>(
                ()=> this.graphQlClient.GetUserPreference.ExecuteAsync((int)preference, prefKey), 
                d => d?.GetUserPreference);

            // Falls back to defaultValue when the query is not valid, returns no row, or the row
            // has no usable value for T.
            var value = !result.IsValid|| result.Data == null
                || !TryReadValue<T>(result.Data, out var read)
                ? defaultValue
                : read;

            // The default is cached too, so later calls skip the server until Invalidate removes
            // the entry.
            _cache[cacheKey] = value;
            return value;
        }
        public async Task SetAsync<T>(PreferenciasUsuarioEnum preference, T value, string? prefKey = null)
        {
            var cacheKey = BuildCacheKey(preference, prefKey);
            // The cache takes the new value before the mutation runs and keeps it whatever the
            // server answers.
            _cache[cacheKey] = value;

            var input = BuildInput<T>(preference, value, prefKey);

            await this.helperService!.ExecuteGql<ISetUserPreferenceResult, EvvaRex_PreferenciasUsuario>(
                ()=> this.graphQlClient.SetUserPreference.ExecuteAsync(input),
                d => d?.SetUserPreference);

            PreferenceChanged?.Invoke(preference);
        }
        public void Invalidate(PreferenciasUsuarioEnum preference, string? prefKey = null)
        {
            var cacheKey = BuildCacheKey(preference, prefKey);
            _cache.TryRemove(cacheKey, out _);
        }
        /// <summary>
        /// Example: preference 3 with key " abc " gives "3|abc", and with a null key gives "3|".
        /// </summary>
        private static string BuildCacheKey(PreferenciasUsuarioEnum preference, string? prefKey) =>
            $"{(int)preference}|{prefKey?.Trim() ?? string.Empty}";
        /// <summary>
        /// The input of setUserPreference: the value goes to the column of its type, the one
        /// ReadValue reads back.
        /// </summary>
        private static EvvaRex_PreferenciasUsuarioInput BuildInput<T>(PreferenciasUsuarioEnum preference, T value, string? prefKey)
        {
            var input = new EvvaRex_PreferenciasUsuarioInput
            {
                IdPreferencia = (int)preference,
                PrefKey = prefKey
            };
            // A nullable value arrives boxed as its underlying type, so an int? of 5 matches case
            // int; a type outside these five sets no value column.
            switch (value)
            {
                case int i: input.IntValue = i; break;
                case bool b: input.BitValue = b; break;
                case string s: input.StringValue = s; break;
                case decimal d: input.NumValue = d; break;
                case DateTime dt: input.DateValue = dt; break;
            }
            return input;
        }
        /// <summary>
        /// Same read as TryReadValue, but returns default(T) instead of reporting failure.
        /// </summary>
        private static T? ReadValue<T>(EvvaRex_PreferenciasUsuario row) =>
            TryReadValue<T>(row, out var value) ? value : default;
        private static bool TryReadValue<T>(EvvaRex_PreferenciasUsuario row, out T value)
        {
            value = default!;
            var t = typeof(T);
            // Each supported type reads its own column; any other T reads nothing and reports no
            // value.
            object? raw =
                t == typeof(int) || t == typeof(int?) ? row.IntValue :
                t == typeof(bool) || t == typeof(bool?) ? row.BitValue :
                t == typeof(string) ? row.StringValue :
                t == typeof(decimal) || t == typeof(decimal?) ? row.NumValue :
                t == typeof(DateTime) || t == typeof(DateTime?) ? row.DateValue :
                (object?)null;

            // A null column reports no value, so GetAsync uses its default.
            if (raw is null) return false;
            // Direct match, for example an int column read as int or int?.
            if (raw is T typed) { value = typed; return true; }
            try
            {
                // Covers a column value whose runtime type differs from T; a failed conversion
                // reports no value instead of throwing.
                value = (T)Convert.ChangeType(raw, typeof(T));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
