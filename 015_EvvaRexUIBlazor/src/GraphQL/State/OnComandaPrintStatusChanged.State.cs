using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Json;
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintStatusChangedBuilder : OperationResultBuilder<IOnComandaPrintStatusChangedResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        public OnComandaPrintStatusChangedBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IOnComandaPrintStatusChangedResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??  throw new System.ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??  throw new System.ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override IOperationResultDataFactory<IOnComandaPrintStatusChangedResult>
            ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            HashSet<EntityId> entityIds = new();
            IEntityStoreSnapshot snapshot = null!;
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            return new global::EvvaRex.UI.Blazor.GraphQL.State.OnComandaPrintStatusChangedResultInfo(
                Deserialize_NonNullableIOnComandaPrintStatusChanged_OnComandaPrintStatusChanged(
                    obj.GetPropertyOrNull("onComandaPrintStatusChanged")),
                entityIds,
                snapshot.Version);
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintStatusData?
            Deserialize_NonNullableIOnComandaPrintStatusChanged_OnComandaPrintStatusChanged(
                JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            switch(obj.Value.GetProperty("__typename").GetString())
            {
                case "ComandaPrintStatus":
                    {
                        return new global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintStatusData(
                            "ComandaPrintStatus",
                            Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isPrinting")),
                            Deserialize_String(obj.GetPropertyOrNull("strPrintingBy")));
                    }

                default: throw new NotSupportedException();
            }
        }

        private string?
            Deserialize_String(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            return _stringParser.Parse(obj.Value.GetString()!);
        }

        private bool
            Deserialize_NonNullableBoolean(
                JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _booleanParser.Parse(obj.Value.GetBoolean());
        }
    }
}
