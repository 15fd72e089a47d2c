using System;
using System.CodeDom.Compiler;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using JsonElement = System.Text.Json.JsonElement;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetComandaPrintAlertsBuilder
        : OperationResultBuilder<IGetComandaPrintAlertsResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, PrintVersionOptions> _printVersionOptionsParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<int, int> _intParser;
        private readonly ILeafValueParser<string, global::System.DateTimeOffset> _dateTimeParser;

        public GetComandaPrintAlertsBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IGetComandaPrintAlertsResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ??
                throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ??
                throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ??
                throw new ArgumentNullException(nameof(resultDataFactory));
            _printVersionOptionsParser =
                serializerResolver
                    .GetLeafValueParser<
                    string, PrintVersionOptions>("PrintVersionOptions") ??
                throw new ArgumentException("No serializer for type `PrintVersionOptions` found.");
            _stringParser =
                serializerResolver
                    .GetLeafValueParser<
                    string, string>("String") ??
                throw new ArgumentException("No serializer for type `String` found.");
            _intParser =
                serializerResolver
                    .GetLeafValueParser<
                    int, int>("Int") ??
                throw new ArgumentException("No serializer for type `Int` found.");
            _dateTimeParser =
                serializerResolver
                    .GetLeafValueParser<
                    string, global::System.DateTimeOffset>("DateTime") ??
                throw new ArgumentException("No serializer for type `DateTime` found.");
        }

        protected override IOperationResultDataFactory<IGetComandaPrintAlertsResult>
            ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(
            JsonElement obj)
        {
            global::System.Collections.Generic.HashSet<EntityId> entityIds =
                new global::System.Collections.Generic.HashSet<EntityId>();
            IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            return new GetComandaPrintAlertsResultInfo(
                    Deserialize_NonNullableIGetComandaPrintAlerts_GetComandaPrintAlertsNonNullableArray(
                        obj.GetPropertyOrNull("getComandaPrintAlerts")),
                    entityIds,
                    snapshot!.Version);
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData>
        Deserialize_NonNullableIGetComandaPrintAlerts_GetComandaPrintAlertsNonNullableArray(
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
            global::System.Collections.Generic.List<
                global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData> list =
                new global::System.Collections.Generic.List<
                    global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(
                    Deserialize_NonNullableIGetComandaPrintAlerts_GetComandaPrintAlerts(element));
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData
        Deserialize_NonNullableIGetComandaPrintAlerts_GetComandaPrintAlerts(
            JsonElement? obj)
        {
            string? typeName;
            if (obj is null || obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }
            typeName = obj.Value
                .GetProperty("__typename")
                .GetString();
            if (typeName?.Equals("ComandaPrintAlert", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData(
                    __typename: typeName,
                    strIdDocumento: Deserialize_String(
                        obj.GetPropertyOrNull("strIdDocumento")),
                    intIdMesa: Deserialize_NonNullableInt32(
                        obj.GetPropertyOrNull("intIdMesa")),
                    strNombreMesa: Deserialize_String(
                        obj.GetPropertyOrNull("strNombreMesa")),
                    printVersion: Deserialize_NonNullablePrintVersionOptions(
                        obj.GetPropertyOrNull("printVersion")),
                    lastAttemptUtc: Deserialize_NonNullableDateTimeOffset(
                        obj.GetPropertyOrNull("lastAttemptUtc")),
                    failedCens: Deserialize_IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCensArray(
                        obj.GetPropertyOrNull("failedCens")));
            }
            throw new global::System.NotSupportedException();
        }

        private string? Deserialize_String(
            JsonElement? obj)
        {
            return obj is null || obj.Value.ValueKind == JsonValueKind.Null
                ? null
                : _stringParser.Parse(obj.Value.GetString()!);
        }

        private int Deserialize_NonNullableInt32(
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
            return _intParser.Parse(obj.Value.GetInt32());
        }

        private PrintVersionOptions Deserialize_NonNullablePrintVersionOptions(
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
            return _printVersionOptionsParser.Parse(obj.Value.GetString()!);
        }

        private global::System.DateTimeOffset Deserialize_NonNullableDateTimeOffset(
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
            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        private global::System.Collections.Generic.IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData>?
        Deserialize_IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCensArray(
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
            global::System.Collections.Generic.List<
                global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData> list =
                new global::System.Collections.Generic.List<
                    global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(
                    Deserialize_IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens(element));
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData?
        Deserialize_IGetComandaPrintAlerts_GetComandaPrintAlerts_FailedCens(
            JsonElement? obj)
        {
            string? typeName;
            if (obj is null || obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            typeName = obj.Value
                .GetProperty("__typename")
                .GetString();
            if (typeName?.Equals("ComandaCenPrintFailure", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData(
                    __typename: typeName,
                    intIdCEN: Deserialize_NonNullableInt32(
                        obj.GetPropertyOrNull("intIdCEN")),
                    strNombreCEN: Deserialize_String(
                        obj.GetPropertyOrNull("strNombreCEN")),
                    message: Deserialize_String(
                        obj.GetPropertyOrNull("message")));
            }
            throw new global::System.NotSupportedException();
        }
    }
}
