using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_Condiciones_x_PedidoInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter,
        global::StrawberryShake.Serialization.IInputValueFormatter,
        global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _decimalFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter = default!;

        public string TypeName => "Merlin_BR_Condiciones_x_PedidoInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
            if (runtimeValue is not
                    global::EvvaRex.UI.Blazor.GraphQL.Merlin_BR_Condiciones_x_PedidoInput input ||
                runtimeValue is not
                    global::EvvaRex.UI.Blazor.GraphQL.State.IMerlin_BR_Condiciones_x_PedidoInputInfo inputInfo)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var properties = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (inputInfo.IsStrIdDocumentoSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "strIdDocumento",
                    FormatStrIdDocumento(input.StrIdDocumento)));
            }

            if (inputInfo.IsNumIdTransaccionSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numIdTransaccion",
                    FormatNumIdTransaccion(input.NumIdTransaccion)));
            }

            if (inputInfo.IsIntIdCondicionSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "intIdCondicion",
                    FormatIntIdCondicion(input.IntIdCondicion)));
            }

            if (inputInfo.IsNumIdConceptoComponenteSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "numIdConceptoComponente",
                    FormatNumIdConceptoComponente(input.NumIdConceptoComponente)));
            }
            return properties;
        }

        private object? FormatStrIdDocumento(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatNumIdTransaccion(decimal input)
        {
            return _decimalFormatter.Format(input);
        }

        private object? FormatIntIdCondicion(int input)
        {
            return _intFormatter.Format(input);
        }

        private object? FormatNumIdConceptoComponente(decimal? input)
        {
            if (input is null)
            {
                return input;
            }

            return _decimalFormatter.Format(input);
        }
    }
}
