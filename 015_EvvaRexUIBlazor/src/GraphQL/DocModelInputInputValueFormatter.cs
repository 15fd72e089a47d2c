using System.Collections.Generic;
using System.CodeDom.Compiler;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocModelInputInputValueFormatter : StrawberryShake.Serialization.IInputObjectFormatter
    {
        private StrawberryShake.Serialization.IInputValueFormatter _intFormatter = default!;
        private StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = default!;
        private StrawberryShake.Serialization.IInputValueFormatter _decimalFormatter = default!;
        private StrawberryShake.Serialization.IInputValueFormatter _modulesFormatter = default!;

        public string TypeName => "DocModelInput";

        public void Initialize(StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
            _modulesFormatter = serializerResolver.GetInputValueFormatter("Modules");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue == null)
            {
                return null;
            }

            if (!(runtimeValue is DocModelInput modelInput &&
                runtimeValue is State.IDocModelInputInfo stateInfo))
            {
                throw new System.ArgumentException(nameof(runtimeValue));
            }

            var result = new List<KeyValuePair<string, object?>>();

            if (stateInfo.IsIdUbicacionSet)
            {
                result.Add(new KeyValuePair<string, object?>("idUbicacion",
                FormatIdUbicacion(modelInput.IdUbicacion)));
            }

            if (stateInfo.IsIdDocSet)
            {
                result.Add(new KeyValuePair<string, object?>("idDoc",
                FormatIdDoc(modelInput.IdDoc)));
            }

            if (stateInfo.IsPersonIdSet)
            {
                result.Add(new KeyValuePair<string, object?>("personId",
                FormatPersonId(modelInput.PersonId)));
            }

            if (stateInfo.IsModuleSet)
            {
                result.Add(new KeyValuePair<string, object?>("module",
                FormatModule(modelInput.Module)));
            }

            if (stateInfo.IsCustomizationIdSet)
            {
                result.Add(new KeyValuePair<string, object?>("customizationId",
                FormatCustomizationId(modelInput.CustomizationId)));
            }

            if (stateInfo.IsIdDocumentoBaseNotaSet)
            {
                result.Add(new KeyValuePair<string, object?>("idDocumentoBaseNota",
                FormatIdDocumentoBaseNota(modelInput.IdDocumentoBaseNota)));
            }

            if (stateInfo.IsPrintVersionOptionSet)
            {
                result.Add(new KeyValuePair<string, object?>("printVersionOption",
                FormatPrintVersionOption(modelInput.PrintVersionOption)));
            }

            return result;
        }

        private object? FormatIdUbicacion(int input)
        {
            return _intFormatter.Format(input);
        }

        private object? FormatIdDoc(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatPersonId(decimal input)
        {
            return _decimalFormatter.Format(input);
        }

        private object? FormatModule(Modules input)
        {
            return _modulesFormatter.Format(input);
        }

        private object? FormatCustomizationId(int input)
        {
            return _intFormatter.Format(input);
        }

        private object? FormatIdDocumentoBaseNota(string? input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format(input);
        }

        private object? FormatPrintVersionOption(int input)
        {
            return _intFormatter.Format(input);
        }
    }
}
