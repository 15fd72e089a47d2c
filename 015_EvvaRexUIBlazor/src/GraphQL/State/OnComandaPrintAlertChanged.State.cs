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
    public class OnComandaPrintAlertChangedBuilder : OperationResultBuilder<IOnComandaPrintAlertChangedResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, PrintVersionOptions> _printVersionOptionsParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, System.DateTimeOffset> _dateTimeParser;
        public OnComandaPrintAlertChangedBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IOnComandaPrintAlertChangedResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _printVersionOptionsParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions>("PrintVersionOptions") ??  throw new System.ArgumentException("No serializer for type `PrintVersionOptions` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??  throw new System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??  throw new System.ArgumentException("No serializer for type `Int` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, System.DateTimeOffset>("DateTime") ??  throw new System.ArgumentException("No serializer for type `DateTime` found.");
        }

        protected override IOperationResultDataFactory<IOnComandaPrintAlertChangedResult>
            ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            HashSet<EntityId> entityIds = new();
            IEntityStoreSnapshot snapshot = null!;
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            return new global::EvvaRex.UI.Blazor.GraphQL.State.OnComandaPrintAlertChangedResultInfo(
                Deserialize_NonNullableIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged(
                    obj.GetPropertyOrNull("onComandaPrintAlertChanged")),
                entityIds,
                snapshot.Version);
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData?
            Deserialize_NonNullableIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged(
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
                case "ComandaPrintAlert":
                    {
                        return new global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData(
                            "ComandaPrintAlert",
                            Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                            Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdMesa")),
                            Deserialize_String(obj.GetPropertyOrNull("strNombreMesa")),
                            Deserialize_NonNullablePrintVersionOptions(obj.GetPropertyOrNull("printVersion")),
                            Deserialize_NonNullableDateTimeOffset(obj.GetPropertyOrNull("lastAttemptUtc")),
                            Deserialize_IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCensArray(obj.GetPropertyOrNull("failedCens"))!);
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

        private int
            Deserialize_NonNullableInt32(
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
            return _intParser.Parse(obj.Value.GetInt32());
        }

        private global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions
            Deserialize_NonNullablePrintVersionOptions(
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
            return _printVersionOptionsParser.Parse(obj.Value.GetString()!);
        }

        private System.DateTimeOffset
            Deserialize_NonNullableDateTimeOffset(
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
            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        private IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData>?
            Deserialize_IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCensArray(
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
            List<global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData> list = new();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens(element)!);
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData?
            Deserialize_IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens(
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
            switch(obj.Value.GetProperty("__typename").GetString())
            {
                case "ComandaCenPrintFailure":
                    {
                        return new global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData(
                            "ComandaCenPrintFailure",
                            Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCEN")),
                            Deserialize_String(obj.GetPropertyOrNull("strNombreCEN")),
                            Deserialize_String(obj.GetPropertyOrNull("message")));
                    }

                default: throw new NotSupportedException();
            }
        }
    }
}
