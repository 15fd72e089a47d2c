/*
 * Turns a MotivosInput into a dictionary of GraphQL field names to values. id and descripcion are
 * always present; tipoInconsistencia is added only when its optional has a value.
 */
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    public class MotivosInputInputValueFormatter : InputValueFormatter<MotivosInput>, IInputValueFormatter
    {
        private static IJalsaliaGraphQLClient? _client;

        public static void SetClient(IJalsaliaGraphQLClient client)
        {
            _client = client;
        }

        public string InputTypeName => nameof(MotivosInput);

        protected override object? Format(MotivosInput? runtimeValue)
        {
            if (runtimeValue == null)
            {
                // A null input formats to null, not to an empty dictionary.
                return null;
            }

            var fields = new List<(string, object?)>();

            fields.Add(("id", runtimeValue.ID));
            fields.Add(("descripcion", runtimeValue.Descripcion));
            if (runtimeValue.TipoInconsistencia.HasValue)
            {
                // The value is added as it is, with no serializer lookup through the client, so
                // this Format does not depend on SetClient having run.
                fields.Add(("tipoInconsistencia", runtimeValue.TipoInconsistencia.Value));
            }
            return new Dictionary<string, object?>(fields.ConvertAll(f => new KeyValuePair<string, object?>(f.Item1, f.Item2)));
        }
    }
}
