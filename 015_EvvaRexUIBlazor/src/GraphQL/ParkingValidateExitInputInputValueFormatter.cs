/*
 * Formats a ParkingValidateExitInput into a GraphQL input dictionary. sessionToken is always
 * present. printFunction and securityFlags are added only when their optionals are set, converted
 * through the serializers that the static client returns for those type names.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class ParkingValidateExitInputInputValueFormatter : InputValueFormatter<ParkingValidateExitInput>, IInputValueFormatter
    {
        /// <summary>
        /// Shared by all instances and set from the client's constructor. It is null until then.
        /// </summary>
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(ParkingValidateExitInput);

        protected override object? Format(ParkingValidateExitInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }

            var fields = new List<(string, object?)>();

            var printFunction = runtimeValue.PrintFunction;
            var securityFlags = runtimeValue.SecurityFlags;
            fields.Add(("sessionToken", runtimeValue.SessionToken));
            if (runtimeValue.PrintFunction.HasValue)
            {
                fields.Add(("printFunction", printFunction is not null 
                    ? _client?.ResultDataFactory.Serializers.Get("PrintFunction").Format(printFunction.Value) 
                    : null));
            }
            // When SecurityFlags is set but no client has been stored, the entry is still added,
            // with a null value.
            if (runtimeValue.SecurityFlags.HasValue)
            {
                fields.Add(("securityFlags", securityFlags is not null 
                    ? _client?.ResultDataFactory.Serializers.Get("SecurityFlags").Format(securityFlags.Value) 
                    : null));
            }
            // At most three keys result, so the list-then-dictionary step handles only a few
            // items.
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
