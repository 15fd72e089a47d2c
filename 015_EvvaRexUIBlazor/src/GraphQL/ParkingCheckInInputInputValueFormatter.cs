/*
 * Formats a ParkingCheckInInput into the dictionary sent as a GraphQL input object. plate is
 * always written, printFunction and securityFlags only when set, and expectedIssueDate only when
 * it differs from its default. The enum and date values go through serializers looked up by type
 * name on the static client, so meaningful output relies on the client's constructor having called
 * SetClient first.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class ParkingCheckInInputInputValueFormatter : InputValueFormatter<ParkingCheckInInput>, IInputValueFormatter
    {
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(ParkingCheckInInput);

        protected override object? Format(ParkingCheckInInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }

            var fields = new List<(string, object?)>();

            var printFunction = runtimeValue.PrintFunction;
            var securityFlags = runtimeValue.SecurityFlags;
            // Read once into a local, so the null check and the Value read below look at the same
            // copy.
            var expectedIssueDate = runtimeValue.ExpectedIssueDate;
            fields.Add(("plate", runtimeValue.Plate));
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
            // This field is tested against default rather than with HasValue. When it passes, the
            // date is formatted by the serializer registered under the name DateTimeOffset. If no
            // client has been stored yet, the entry is null.
            if (runtimeValue.ExpectedIssueDate != default)
            {
                fields.Add(("expectedIssueDate", expectedIssueDate is not null 
                    ? _client?.ResultDataFactory.Serializers.Get("DateTimeOffset").Format(expectedIssueDate.Value) 
                    : null));
            }
            // Entries appear in the order they were added, plate first; at most four keys result.
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
