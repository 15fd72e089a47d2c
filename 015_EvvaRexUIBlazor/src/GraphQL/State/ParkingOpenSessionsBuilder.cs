namespace EvvaRex.UI.Blazor.GraphQL.State
{
    using global::System.Collections.Generic;
    using global::System;
    using global::System.Linq;
    using global::System.Threading;
    using global::StrawberryShake;
    using global::StrawberryShake.Json;
    using global::System.Text.Json;
    using global::System.CodeDom.Compiler;


    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessionsBuilder
        : OperationResultBuilder<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, System.String> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Int32, System.Int32> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Boolean, System.Boolean> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, System.DateTimeOffset> _dateTimeParser;

        public ParkingOpenSessionsBuilder(
           IEntityStore entityStore,
           IEntityIdSerializer idSerializer,
           IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsResult> resultDataFactory,
           global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<System.String, System.String>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<System.Int32, System.Int32>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<System.Boolean, System.Boolean>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<System.String, System.DateTimeOffset>("DateTime") ?? throw new System.ArgumentException("No serializer for type `DateTime` found.");
        }

        protected override IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var updatedEntities = new System.Collections.Generic.HashSet<EntityId>();
            IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            var resultData = new ParkingOpenSessionsResultInfo(
                Deserialize_NonNullableIParkingOpenSessions_ParkingOpenSessions(obj.GetPropertyOrNull("parkingOpenSessions")),
                updatedEntities,
                snapshot!.Version);

            return resultData;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionsPageResultData Deserialize_NonNullableIParkingOpenSessions_ParkingOpenSessions(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            var shopTypeName = obj.Value.GetProperty("__typename").GetString();
            if (shopTypeName?.Equals("ParkingOpenSessionsPageResult", StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionsPageResultData(shopTypeName
                , Deserialize_NonNullableInt32(obj.GetPropertyOrNull("totalCount"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("hasMore"))
                , Deserialize_IParkingOpenSessions_ParkingOpenSessions_ItemsArray(obj.GetPropertyOrNull("items"))
                );
            }

            throw new System.NotSupportedException();
        }

        private System.Int32 Deserialize_NonNullableInt32(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _intParser.Parse(obj.Value.GetInt32())!;
        }

        private System.Boolean Deserialize_NonNullableBoolean(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _booleanParser.Parse(obj.Value.GetBoolean())!;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionListItemData?>? Deserialize_IParkingOpenSessions_ParkingOpenSessions_ItemsArray(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            
                var itemsList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionListItemData?>();
                foreach (var element in obj.Value.EnumerateArray())
                {
                    itemsList.Add(Deserialize_IParkingOpenSessions_ParkingOpenSessions_Items(element));
                }

                return itemsList;
            
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionListItemData? Deserialize_IParkingOpenSessions_ParkingOpenSessions_Items(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var shopTypeName = obj.Value.GetProperty("__typename").GetString();
            if (shopTypeName?.Equals("ParkingOpenSessionListItem", StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionListItemData(shopTypeName
                , Deserialize_String(obj.GetPropertyOrNull("strPlaca"))
                , Deserialize_DateTimeOffset(obj.GetPropertyOrNull("datEntrada"))
                , Deserialize_String(obj.GetPropertyOrNull("strIdDocumentoFinal"))
                );
            }

            throw new System.NotSupportedException();
        }

        private System.String? Deserialize_String(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private System.DateTimeOffset? Deserialize_DateTimeOffset(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString())!;
        }
    }
}
