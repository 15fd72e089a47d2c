using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Json;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetUbicacionesByTypeBuilder
        : OperationResultBuilder<IGetUbicacionesByTypeResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<decimal, decimal> _decimalParser;
        private readonly ILeafValueParser<string, System.DateTimeOffset> _dateTimeParser;

        public GetUbicacionesByTypeBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IGetUbicacionesByTypeResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new System.ArgumentException("No serializer for type `Decimal` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, System.DateTimeOffset>("DateTime") ?? throw new System.ArgumentException("No serializer for type `DateTime` found.");
        }

        protected override IOperationResultDataFactory<IGetUbicacionesByTypeResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var current = new HashSet<EntityId>();
            IEntityStoreSnapshot snapshot = null;

            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            return new GetUbicacionesByTypeResultInfo(Deserialize_NonNullableIGetUbicacionesByType_GetUbicacionesByTypeNonNullableArray(obj.GetPropertyOrNull("getUbicacionesByType")), current, snapshot.Version);
        }
        private IReadOnlyList<Merlin_BR_MesasData> Deserialize_NonNullableIGetUbicacionesByType_GetUbicacionesByTypeNonNullableArray(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var current = new List<Merlin_BR_MesasData>();
            foreach (var element in obj.Value.EnumerateArray())
            {
                current.Add(Deserialize_NonNullableIGetUbicacionesByType_GetUbicacionesByType(element));
            }

            return current;
        }
        private Merlin_BR_MesasData Deserialize_NonNullableIGetUbicacionesByType_GetUbicacionesByType(JsonElement? obj)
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
            if (string.Equals(current__typename, "Merlin_BR_Mesas", System.StringComparison.Ordinal))
            {
                return new Merlin_BR_MesasData(current__typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdMesa")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUbicacion")), Deserialize_String(obj.GetPropertyOrNull("strNombreMesa")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitAbierta")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitBloqueada")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDomicilio")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitFacturada")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTercero")), Deserialize_String(obj.GetPropertyOrNull("strUsuarioBloquea")), Deserialize_String(obj.GetPropertyOrNull("strEstacionBloquea")), Deserialize_String(obj.GetPropertyOrNull("strIdBloqueo")), Deserialize_NonNullableDateTimeOffset(obj.GetPropertyOrNull("datFechaUltimoCambio")), Deserialize_Int32(obj.GetPropertyOrNull("intNumeroPersonasReales")), Deserialize_Int32(obj.GetPropertyOrNull("tagEstado")), Deserialize_Int32(obj.GetPropertyOrNull("tagTipoUbicacion")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esSeleccionable")), Deserialize_String(obj.GetPropertyOrNull("colorDelModo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("locked")), Deserialize_String(obj.GetPropertyOrNull("lockedFor")), Deserialize_String(obj.GetPropertyOrNull("lockedFrom")), Deserialize_String(obj.GetPropertyOrNull("lockId")));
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
        private decimal Deserialize_NonNullableDecimal(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _decimalParser.Parse(obj.Value.GetDecimal());
        }
        private System.DateTimeOffset Deserialize_NonNullableDateTimeOffset(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _dateTimeParser.Parse(obj.Value.GetString());
        }
        private int? Deserialize_Int32(JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            return _intParser.Parse(obj.Value.GetInt32());
        }
    }
}
