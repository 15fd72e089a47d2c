using System.Collections.Generic;
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Construye el resultado de RemoveItemFromOrder.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class RemoveItemFromOrderBuilder : OperationResultBuilder<IRemoveItemFromOrderResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<decimal, decimal> _decimalParser;

        public RemoveItemFromOrderBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IRemoveItemFromOrderResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new ArgumentException("No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new ArgumentException("No serializer for type `Decimal` found.");
        }

        protected override IOperationResultDataFactory<IRemoveItemFromOrderResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            HashSet<EntityId> updatedEntityIds = new HashSet<EntityId>();

            IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            return new RemoveItemFromOrderResultInfo(Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("removeItemFromOrder")), updatedEntityIds, snapshot!.Version);
        }

        private bool Deserialize_NonNullableBoolean(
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

            return this._booleanParser.Parse(obj.Value.GetBoolean());
        }
    }
}
