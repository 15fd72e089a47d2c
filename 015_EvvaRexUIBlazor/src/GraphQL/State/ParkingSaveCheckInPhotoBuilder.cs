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
    public class ParkingSaveCheckInPhotoBuilder
        : OperationResultBuilder<global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, System.String> _stringParser;

        public ParkingSaveCheckInPhotoBuilder(
           IEntityStore entityStore,
           IEntityIdSerializer idSerializer,
           IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoResult> resultDataFactory,
           global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<System.String, System.String>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
        }

        protected override IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var updatedEntities = new System.Collections.Generic.HashSet<EntityId>();
            IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            var resultData = new ParkingSaveCheckInPhotoResultInfo(
                Deserialize_NonNullableIParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto(obj.GetPropertyOrNull("parkingSaveCheckInPhoto")),
                updatedEntities,
                snapshot!.Version);

            return resultData;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingSaveCheckInPhotoResultData Deserialize_NonNullableIParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto(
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
            if (shopTypeName?.Equals("ParkingSaveCheckInPhotoResult", StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingSaveCheckInPhotoResultData(shopTypeName
                , Deserialize_String(obj.GetPropertyOrNull("strIdArchivoFoto"))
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
    }
}
