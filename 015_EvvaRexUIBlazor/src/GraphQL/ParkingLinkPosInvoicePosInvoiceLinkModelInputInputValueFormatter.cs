/*
 * Formats a ParkingLinkPosInvoicePosInvoiceLinkModelInput into a GraphQL input dictionary.
 * sessionToken, invoiceToken, posWebApi and orderID are copied as they are on every call.
 * printFunction and securityFlags are added only when their optionals are set, converted through
 * the serializers that the static client returns for those type names.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class ParkingLinkPosInvoicePosInvoiceLinkModelInputInputValueFormatter : InputValueFormatter<ParkingLinkPosInvoicePosInvoiceLinkModelInput>, IInputValueFormatter
    {
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(ParkingLinkPosInvoicePosInvoiceLinkModelInput);

        protected override object? Format(ParkingLinkPosInvoicePosInvoiceLinkModelInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }

            var fields = new List<(string, object?)>();

            var printFunction = runtimeValue.PrintFunction;
            var securityFlags = runtimeValue.SecurityFlags;
            fields.Add(("sessionToken", runtimeValue.SessionToken));
            fields.Add(("invoiceToken", runtimeValue.InvoiceToken));
            fields.Add(("posWebApi", runtimeValue.PosWebApi));
            // These four plain values go in without any serializer, so they do not depend on the
            // client.
            fields.Add(("orderID", runtimeValue.OrderID));
            if (runtimeValue.PrintFunction.HasValue)
            {
                // The ?. on _client means that, before SetClient has run, a set printFunction is
                // written as null instead of throwing.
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
            // With both optionals set, the dictionary has six keys; with neither, it has four.
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
