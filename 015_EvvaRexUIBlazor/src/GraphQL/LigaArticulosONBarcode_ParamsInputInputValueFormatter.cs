/*
 * Turns a LigaArticulosONBarcode_ParamsInput into a field-name-to-value dictionary for a GraphQL
 * request. sessionToken is always written. printFunction and securityFlags are written only when
 * their optionals were set, each passed through the serializer that the static client returns for
 * that type name.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class LigaArticulosONBarcode_ParamsInputInputValueFormatter : InputValueFormatter<LigaArticulosONBarcode_ParamsInput>, IInputValueFormatter
    {
        /// <summary>
        /// Static, so every instance shares whichever client the most recent SetClient call stored;
        /// the client's constructor makes that call.
        /// </summary>
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(LigaArticulosONBarcode_ParamsInput);

        protected override object? Format(LigaArticulosONBarcode_ParamsInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }

            var fields = new List<(string, object?)>();

            var printFunction = runtimeValue.PrintFunction;
            var securityFlags = runtimeValue.SecurityFlags;
            fields.Add(("sessionToken", runtimeValue.SessionToken));
            // An unset optional leaves the key out entirely. If the optional is set but carries
            // null, or no client has been stored yet, the key is still written, with null. For
            // example, an input with only SessionToken set yields a single entry.
            if (runtimeValue.PrintFunction.HasValue)
            {
                fields.Add(("printFunction", printFunction is not null 
                    ? _client?.ResultDataFactory.Serializers.Get("PrintFunction").Format(printFunction.Value) 
                    : null));
            }
            if (runtimeValue.SecurityFlags.HasValue)
            {
                fields.Add(("securityFlags", securityFlags is not null 
                    ? _client?.ResultDataFactory.Serializers.Get("SecurityFlags").Format(securityFlags.Value) 
                    : null));
            }
            // The keys are distinct literals, so building the Dictionary cannot fail on a
            // duplicate key.
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
