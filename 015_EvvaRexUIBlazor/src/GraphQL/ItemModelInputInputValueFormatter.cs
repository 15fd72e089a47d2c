using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ItemModelInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter,
        global::StrawberryShake.Serialization.IInputValueFormatter,
        global::StrawberryShake.Serialization.ISerializer
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _documentoDetalleBaseInputFormatter
            = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter = default!;

        public string TypeName => "ItemModelInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _documentoDetalleBaseInputFormatter = serializerResolver.GetInputValueFormatter("DocumentoDetalleBaseInput");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }
            if (runtimeValue is not global::EvvaRex.UI.Blazor.GraphQL.ItemModelInput input ||
                runtimeValue is not global::EvvaRex.UI.Blazor.GraphQL.State.IItemModelInputInfo inputInfo)
            {
                throw new global::System.ArgumentException(nameof(runtimeValue));
            }

            var properties = new global::System.Collections.Generic.List<
                global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (inputInfo.IsDetalleBaseSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "detalleBase",
                    FormatDetalleBase(input.DetalleBase)));
            }

            if (inputInfo.IsNombreCampoQueCambiaSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "nombreCampoQueCambia",
                    FormatNombreCampoQueCambia(input.NombreCampoQueCambia)));
            }

            if (inputInfo.IsEsAlojamientoSet)
            {
                properties.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                    "esAlojamiento",
                    FormatEsAlojamiento(input.EsAlojamiento)));
            }
            return properties;
        }

        private object? FormatDetalleBase(
            global::EvvaRex.UI.Blazor.GraphQL.DocumentoDetalleBaseInput? input)
        {
            if (input is null)
            {
                return input;
            }

            return _documentoDetalleBaseInputFormatter.Format(input);
        }

        private object? FormatNombreCampoQueCambia(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatEsAlojamiento(bool input)
        {
            return _booleanFormatter.Format(input);
        }
    }
}
