/*
 * Formats a ParkingSaveCheckInPhotoInput into a GraphQL input dictionary. sessionToken and
 * photoBase64 are always copied. printFunction and securityFlags are added when set, formatted
 * through serializers taken from the static client by type name. imageContentType is added when it
 * differs from its default.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class ParkingSaveCheckInPhotoInputInputValueFormatter : InputValueFormatter<ParkingSaveCheckInPhotoInput>, IInputValueFormatter
    {
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(ParkingSaveCheckInPhotoInput);

        protected override object? Format(ParkingSaveCheckInPhotoInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }

            var fields = new List<(string, object?)>();

            var printFunction = runtimeValue.PrintFunction;
            var securityFlags = runtimeValue.SecurityFlags;
            fields.Add(("sessionToken", runtimeValue.SessionToken));
            // The string is passed through unchanged; no encoding or size check happens here.
            fields.Add(("photoBase64", runtimeValue.PhotoBase64));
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
            // Tested against default rather than with HasValue, and written without a serializer,
            // so this entry does not depend on the client.
            if (runtimeValue.ImageContentType != default)
            {
                fields.Add(("imageContentType", runtimeValue.ImageContentType));
            }
            // The result has between two and five keys, depending on which optional fields are
            // present.
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
