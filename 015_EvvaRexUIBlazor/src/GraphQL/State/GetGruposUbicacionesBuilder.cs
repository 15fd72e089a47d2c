using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Json;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetGruposUbicacionesBuilder
        : OperationResultBuilder<IGetGruposUbicacionesResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;

        public GetGruposUbicacionesBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IGetGruposUbicacionesResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override IOperationResultDataFactory<IGetGruposUbicacionesResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var current = new HashSet<EntityId>();
            IEntityStoreSnapshot snapshot = null;

            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            return new GetGruposUbicacionesResultInfo(Deserialize_NonNullableIGetGruposUbicaciones_GetGruposUbicacionesNonNullableArray(obj.GetPropertyOrNull("getGruposUbicaciones")), current, snapshot.Version);
        }
        private IReadOnlyList<Merlin_BR_UbicacionesData> Deserialize_NonNullableIGetGruposUbicaciones_GetGruposUbicacionesNonNullableArray(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var current = new List<Merlin_BR_UbicacionesData>();
            foreach (var element in obj.Value.EnumerateArray())
            {
                current.Add(Deserialize_NonNullableIGetGruposUbicaciones_GetGruposUbicaciones(element));
            }

            return current;
        }
        private Merlin_BR_UbicacionesData Deserialize_NonNullableIGetGruposUbicaciones_GetGruposUbicaciones(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var current__typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals(current__typename, "Merlin_BR_Ubicaciones", System.StringComparison.Ordinal))
            {
                return new Merlin_BR_UbicacionesData(current__typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUbicacion")), Deserialize_String(obj.GetPropertyOrNull("strDescripcionUbicacion")), Deserialize_String(obj.GetPropertyOrNull("strLinkImage")), Deserialize_String(obj.GetPropertyOrNull("strRGB_Ubi")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDomicilios")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitMostrarEnVisorMesas")), Deserialize_String(obj.GetPropertyOrNull("strTipoubicacion")), Deserialize_String(obj.GetPropertyOrNull("strLinkImage2")));
            }

            throw new System.NotSupportedException();
        }
        private int Deserialize_NonNullableInt32(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _intParser.Parse(obj.Value.GetInt32());
        }
        private string Deserialize_String(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            return _stringParser.Parse(obj.Value.GetString());
        }
        private bool Deserialize_NonNullableBoolean(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _booleanParser.Parse(obj.Value.GetBoolean());
        }
    }
}
