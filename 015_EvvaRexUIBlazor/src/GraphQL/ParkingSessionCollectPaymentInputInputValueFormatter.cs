/*
 * Formats a ParkingSessionCollectPaymentInput into a GraphQL input dictionary. sessionToken is
 * always written, and printFunction and securityFlags are added only when set. Those two are
 * converted by serializers fetched by type name from the client stored through SetClient.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class ParkingSessionCollectPaymentInputInputValueFormatter : InputValueFormatter<ParkingSessionCollectPaymentInput>, IInputValueFormatter
    {
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(ParkingSessionCollectPaymentInput);

        protected override object? Format(ParkingSessionCollectPaymentInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                // A null input yields null, so an absent input object is sent as null rather than
                // as an empty object.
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
            // Example: an input with SessionToken set and only SecurityFlags set produces two
            // keys, sessionToken and securityFlags.
            if (runtimeValue.SecurityFlags.HasValue)
            {
                fields.Add(("securityFlags", securityFlags is not null 
                    ? _client?.ResultDataFactory.Serializers.Get("SecurityFlags").Format(securityFlags.Value) 
                    : null));
            }
            // Converts the collected pairs into the dictionary that Format returns.
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
