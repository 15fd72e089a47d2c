using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class SetUserPreferenceBuilder
        : global::StrawberryShake.OperationResultBuilder<ISetUserPreferenceResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<decimal, decimal> _decimalParser;


        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::System.DateTimeOffset>
            _dateTimeParser;

        public SetUserPreferenceBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<ISetUserPreferenceResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new global::System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ??
                                throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??
                         throw new global::System.ArgumentException($"No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??
                            throw new global::System.ArgumentException($"No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??
                             throw new global::System.ArgumentException($"No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ??
                             throw new global::System.ArgumentException($"No serializer for type `Decimal` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, global::System.DateTimeOffset>("DateTime") ??
                              throw new global::System.ArgumentException($"No serializer for type `DateTime` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<ISetUserPreferenceResult>
            ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(
            global::System.Text.Json.JsonElement obj)
        {
            var entityIds = new HashSet<global::StrawberryShake.EntityId>();
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null!;
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            return new SetUserPreferenceResultInfo(
                Deserialize_NonNullableISetUserPreference_SetUserPreference(obj.GetPropertyOrNull("setUserPreference")),
                entityIds, snapshot.Version);
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_PreferenciasUsuarioData Deserialize_NonNullableISetUserPreference_SetUserPreference(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                throw new ArgumentNullException();

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                throw new ArgumentNullException();

            global::System.String objDiscriminator = obj.Value.GetProperty("__typename").GetString()!;
            if (objDiscriminator?.Equals("EvvaRex_PreferenciasUsuario", global::System.StringComparison.Ordinal) ==
                true)
                return new EvvaRex_PreferenciasUsuarioData(objDiscriminator,
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("idPreferencia")),
                    Deserialize_String(obj.GetPropertyOrNull("prefKey")),
                    Deserialize_String(obj.GetPropertyOrNull("tipoDatoPreferencia")),
                    Deserialize_Int32(obj.GetPropertyOrNull("intValue")),
                    Deserialize_Boolean(obj.GetPropertyOrNull("bitValue")),
                    Deserialize_String(obj.GetPropertyOrNull("stringValue")),
                    Deserialize_Decimal(obj.GetPropertyOrNull("numValue")),
                    Deserialize_DateTimeOffset(obj.GetPropertyOrNull("dateValue")));

            throw new NotSupportedException();
        }

        private int Deserialize_NonNullableInt32(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                throw new ArgumentNullException();

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                throw new ArgumentNullException();

            return _intParser.Parse(obj.Value.GetInt32());

        }

        private string? Deserialize_String(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                return null;


            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                return null;

            return _stringParser.Parse(obj.Value.GetString()!);

        }

        private int? Deserialize_Int32(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                return null;


            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                return null;

            return _intParser.Parse(obj.Value.GetInt32());

        }

        private bool? Deserialize_Boolean(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                return null;


            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                return null;

            return _booleanParser.Parse(obj.Value.GetBoolean());

        }

        private decimal? Deserialize_Decimal(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                return null;


            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                return null;

            return _decimalParser.Parse(obj.Value.GetDecimal());

        }

        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(
            global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
                return null;


            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
                return null;

            return _dateTimeParser.Parse(obj.Value.GetString()!);

        }

    }
}
