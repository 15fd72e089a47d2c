using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocumentoDetalleBaseInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter,
        global::StrawberryShake.Serialization.IInputValueFormatter,
        global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _decimalFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = default!;

        public string TypeName => "DocumentoDetalleBaseInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
            if (runtimeValue is not global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput input ||
                runtimeValue is not global::EvvaRex.UI.Blazor.GraphQL.State.IDocumentoDetalleBaseInputInfo inputInfo)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var properties = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (inputInfo.IsNumIdTransaccionSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numIdTransaccion",
                    FormatNumIdTransaccion(input.NumIdTransaccion)));
            }

            if (inputInfo.IsStrIdDocumentoSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "strIdDocumento",
                    FormatStrIdDocumento(input.StrIdDocumento)));
            }

            if (inputInfo.IsNumIdConceptoSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numIdConcepto",
                    FormatNumIdConcepto(input.NumIdConcepto)));
            }

            if (inputInfo.IsNumIdtransaccionParentSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numIdtransaccionParent",
                    FormatNumIdtransaccionParent(input.NumIdtransaccionParent)));
            }

            if (inputInfo.IsStrDescripcionConceptoSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "strDescripcionConcepto",
                    FormatStrDescripcionConcepto(input.StrDescripcionConcepto)));
            }

            if (inputInfo.IsStrObservacionConceptoSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "strObservacionConcepto",
                    FormatStrObservacionConcepto(input.StrObservacionConcepto)));
            }

            if (inputInfo.IsNumCantidadSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numCantidad",
                    FormatNumCantidad(input.NumCantidad)));
            }

            if (inputInfo.IsNumCantidadDigitadaSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numCantidadDigitada",
                    FormatNumCantidadDigitada(input.NumCantidadDigitada)));
            }

            if (inputInfo.IsFieldsToUpdateSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "fieldsToUpdate",
                    FormatFieldsToUpdate(input.FieldsToUpdate)));
            }
            return properties;
        }

        private object? FormatNumIdTransaccion(decimal input)
        {
            return _decimalFormatter.Format(input);
        }

        private object? FormatStrIdDocumento(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatNumIdConcepto(decimal input)
        {
            return _decimalFormatter.Format(input);
        }

        private object? FormatNumIdtransaccionParent(decimal? input)
        {
            if (input is null)
            {
                return input;
            }

            return _decimalFormatter.Format(input);
        }

        private object? FormatStrDescripcionConcepto(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatStrObservacionConcepto(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatNumCantidad(decimal? input)
        {
            if (input is null)
            {
                return input;
            }

            return _decimalFormatter.Format(input);
        }

        private object? FormatNumCantidadDigitada(decimal? input)
        {
            if (input is null)
            {
                return input;
            }

            return _decimalFormatter.Format(input);
        }

        private object? FormatFieldsToUpdate(global::System.Collections.Generic.IReadOnlyList<string>? input)
        {
            if (input is null)
            {
                return input;
            }

            var list = new global::System.Collections.Generic.List<object?>();

            foreach (var element in input)
            {
                if (element is null)
                {
                    list.Add(element);
                }
                else
                {
                    list.Add(_stringFormatter.Format(element));
                }
            }

            return list;
        }
    }
}
