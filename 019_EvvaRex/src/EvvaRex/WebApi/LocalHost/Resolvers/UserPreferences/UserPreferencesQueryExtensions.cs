/*
 * Reads one user preference: the stored row for the id and key when one exists, otherwise a
 * snapshot built from the plain preference value, or null if neither exists.
 */
using HotChocolate.Authorization;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;
using EvvaRex.BussinessObjects;

namespace EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences
{
    [ExtendObjectType(typeof(EvvaRexQueries))]
    public class UserPreferencesQueryExtensions
    {
        [GraphQLName("getUserPreference")]
        [Authorize]
        public async Task<EvvaRex_PreferenciasUsuario?> GetUserPreference(
            int idPreferencia,
            string? prefKey,
            [Service] DapperContext context)
        {
            PreferenciasUsuarioEnum tipo = (PreferenciasUsuarioEnum)idPreferencia;
            var row = await Funcs.GetPreferenceRowAsync(tipo, prefKey, context);
            if (row != null) return row;

            // The fallback lookup takes no key. The key only labels the snapshot, trimmed and with
            // a blank key treated as null, while the row lookup above received prefKey untrimmed.
            var value = await Funcs.GetPreferenceValue(tipo, context);
            if (value == null) return null;

            return Funcs.BuildPreferenceSnapshot(
                tipo,
                string.IsNullOrWhiteSpace(prefKey) ? null : prefKey.Trim(),
                value);
        }
    }
}
