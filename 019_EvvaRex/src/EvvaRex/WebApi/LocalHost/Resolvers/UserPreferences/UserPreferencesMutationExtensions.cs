/*
 * Saves one user preference through a single authorized mutation and returns the stored row. A
 * non-blank PrefKey, after trimming, selects the keyed UpdatePreferenceByKeyAsync path, while a
 * null or whitespace key selects SetValue. On either path, the first value present is written,
 * checked in the order int, bit, string, number, date, and the row is then read back.
 */
using HotChocolate.Authorization;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;
using EvvaRex.BussinessObjects;

namespace EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences
{
    [ExtendObjectType(typeof(EvvaRexMutations))]
    public class UserPreferencesMutationExtensions
    {
        [GraphQLName("setUserPreference")]
        [Authorize]
        public async Task<EvvaRex_PreferenciasUsuario> SetUserPreference(
            EvvaRex_PreferenciasUsuario input,
            [Service] DapperContext context)
        {
            PreferenciasUsuarioEnum tipo = (PreferenciasUsuarioEnum)input.IdPreferencia;
            // A whitespace-only key counts as no key, so "  " goes to the unkeyed SetValue path.
            string? prefKey = string.IsNullOrWhiteSpace(input.PrefKey) ? null : input.PrefKey.Trim();

            if (prefKey != null)
            {
                // Only one value is written. With IntValue 5 and StringValue "x" both set, just 5
                // is stored and the string is ignored. An input with no value at all throws
                // ArgumentException.
                if (input.IntValue.HasValue)
                    await Funcs.UpdatePreferenceByKeyAsync<int>(tipo, prefKey, input.IntValue.Value, context);
                else if (input.BitValue.HasValue)
                    await Funcs.UpdatePreferenceByKeyAsync<bool>(tipo, prefKey, input.BitValue.Value, context);
                else if (input.StringValue != null)
                    await Funcs.UpdatePreferenceByKeyAsync<string?>(tipo, prefKey, input.StringValue, context);
                else if (input.NumValue.HasValue)
                    await Funcs.UpdatePreferenceByKeyAsync<decimal>(tipo, prefKey, input.NumValue.Value, context);
                else if (input.DateValue.HasValue)
                    await Funcs.UpdatePreferenceByKeyAsync<DateTime>(tipo, prefKey, input.DateValue.Value, context);
                else
                    throw new ArgumentException("A preference value is required.");
            }
            else if (input.IntValue.HasValue)
                await Funcs.SetValue(tipo, input.IntValue.Value, context);
            else if (input.BitValue.HasValue)
                await Funcs.SetValue(tipo, input.BitValue.Value, context);
            else if (input.StringValue != null)
                await Funcs.SetValue(tipo, input.StringValue, context);
            else if (input.NumValue.HasValue)
                await Funcs.SetValue(tipo, input.NumValue.Value, context);
            else if (input.DateValue.HasValue)
                await Funcs.SetValue(tipo, input.DateValue.Value, context);
            else
                throw new ArgumentException("A preference value is required.");

            // The reread uses the trimmed key, or null. If nothing is found, the original input is
            // echoed back with its untrimmed PrefKey.
            var row = await Funcs.GetPreferenceRowAsync(tipo, prefKey, context);
            return row ?? input;
        }
    }
}
