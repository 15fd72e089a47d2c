// Stand-in for StrawberryShake.Core (not served by any registry): requests, results, errors, documents and the
// operation executor that the generated client calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace StrawberryShake
{
    public enum OperationKind { Query, Mutation, Subscription }

    public enum ExecutionStrategy { NetworkOnly, CacheAndNetwork, CacheFirst }

    public enum RequestStrategy { Default, PersistedQuery, AutomaticPersistedQuery }

    public readonly record struct DocumentHash(string Algorithm, string Value);

    /// <summary>A GraphQL document: its kind, its text as UTF-8 bytes and its hash.</summary>
    public interface IDocument
    {
        OperationKind Kind { get; }
        ReadOnlySpan<byte> Body { get; }
        DocumentHash Hash { get; }
    }

    public class GraphQLClientException : Exception
    {
        public GraphQLClientException(string message) : base(message) { }

        public GraphQLClientException(IReadOnlyList<IClientError> errors)
            : base(string.Join(Environment.NewLine, errors.Select(e => e.Message)))
            => Errors = errors;

        public IReadOnlyList<IClientError> Errors { get; } = Array.Empty<IClientError>();
    }

    public sealed class OperationRequest
    {
        public OperationRequest(
            string? id,
            string name,
            IDocument document,
            IReadOnlyDictionary<string, object?>? variables = null,
            IReadOnlyDictionary<string, object?>? files = null,
            RequestStrategy strategy = RequestStrategy.Default)
        {
            Id = id;
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Document = document ?? throw new ArgumentNullException(nameof(document));
            Variables = variables ?? new Dictionary<string, object?>();
            Files = files ?? new Dictionary<string, object?>();
            Strategy = strategy;
        }

        public string? Id { get; }
        public string Name { get; }
        public IDocument Document { get; }
        public IReadOnlyDictionary<string, object?> Variables { get; }
        public IReadOnlyDictionary<string, object?> Files { get; }
        public RequestStrategy Strategy { get; }
        public Dictionary<string, object?> ContextData { get; } = new();

        /// <summary>Key that tells two requests for the same result apart: document hash, name and variables.</summary>
        internal string CacheKey => Document.Hash.Value + "|" + Name + "|" + Transport.RequestWriter.WriteVariables(Variables);
    }

    public interface IOperationRequestFactory
    {
        Type ResultType { get; }
        OperationRequest Create(IReadOnlyDictionary<string, object?>? variables);
    }

    public readonly record struct Location(int Line, int Column);

    public interface IClientError
    {
        string Message { get; }
        string? Code { get; }
        IReadOnlyList<object>? Path { get; }
        IReadOnlyList<Location>? Locations { get; }
        Exception? Exception { get; }
        IReadOnlyDictionary<string, object?>? Extensions { get; }
    }

    public class ClientError : IClientError
    {
        public ClientError(
            string message,
            string? code = null,
            IReadOnlyList<object>? path = null,
            IReadOnlyList<Location>? locations = null,
            Exception? exception = null,
            IReadOnlyDictionary<string, object?>? extensions = null)
        {
            Message = message;
            Code = code;
            Path = path;
            Locations = locations;
            Exception = exception;
            Extensions = extensions;
        }

        public string Message { get; }
        public string? Code { get; }
        public IReadOnlyList<object>? Path { get; }
        public IReadOnlyList<Location>? Locations { get; }
        public Exception? Exception { get; }
        public IReadOnlyDictionary<string, object?>? Extensions { get; }

        /// <summary>Reads one entry of a GraphQL "errors" array; extension values are kept as JSON elements.</summary>
        public static ClientError Parse(JsonElement error)
        {
            var message = error.TryGetProperty("message", out var m) && m.ValueKind == JsonValueKind.String
                ? m.GetString()! : "Unknown error.";
            List<object>? path = null;
            if (error.TryGetProperty("path", out var p) && p.ValueKind == JsonValueKind.Array)
            {
                path = p.EnumerateArray().Select(e => e.ValueKind == JsonValueKind.Number ? (object)e.GetInt32() : e.GetString()!).ToList();
            }
            List<Location>? locations = null;
            if (error.TryGetProperty("locations", out var l) && l.ValueKind == JsonValueKind.Array)
            {
                locations = l.EnumerateArray().Select(e => new Location(e.GetProperty("line").GetInt32(), e.GetProperty("column").GetInt32())).ToList();
            }
            Dictionary<string, object?>? extensions = null;
            string? code = null;
            if (error.TryGetProperty("extensions", out var x) && x.ValueKind == JsonValueKind.Object)
            {
                extensions = new Dictionary<string, object?>();
                foreach (var property in x.EnumerateObject())
                {
                    extensions[property.Name] = property.Value.Clone();
                }
                if (x.TryGetProperty("code", out var c) && c.ValueKind == JsonValueKind.String)
                {
                    code = c.GetString();
                }
            }
            return new ClientError(message, code, path, locations, null, extensions);
        }
    }

    public interface IOperationResultDataInfo
    {
        IReadOnlyCollection<EntityId> EntityIds { get; }
        ulong Version { get; }
        IOperationResultDataInfo WithVersion(ulong version);
    }

    public interface IOperationResultDataFactory
    {
        Type ResultType { get; }
        object Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot? snapshot = null);
    }

    public interface IOperationResultDataFactory<out TResultData> : IOperationResultDataFactory where TResultData : class
    {
        new TResultData Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot? snapshot = null);
    }

    public interface IOperationResult
    {
        object? Data { get; }
        Type DataType { get; }
        IOperationResultDataInfo? DataInfo { get; }
        object DataFactory { get; }
        IReadOnlyList<IClientError> Errors { get; }
        IReadOnlyDictionary<string, object?> Extensions { get; }
        IReadOnlyDictionary<string, object?> ContextData { get; }
    }

    public interface IOperationResult<out TResultData> : IOperationResult where TResultData : class
    {
        new TResultData? Data { get; }
    }

    public sealed class OperationResult<TResultData> : IOperationResult<TResultData> where TResultData : class
    {
        public OperationResult(
            TResultData? data,
            IOperationResultDataInfo? dataInfo,
            IOperationResultDataFactory<TResultData> dataFactory,
            IReadOnlyList<IClientError>? errors,
            IReadOnlyDictionary<string, object?>? extensions = null,
            IReadOnlyDictionary<string, object?>? contextData = null)
        {
            Data = data;
            DataInfo = dataInfo;
            DataFactory = dataFactory;
            Errors = errors ?? Array.Empty<IClientError>();
            Extensions = extensions ?? new Dictionary<string, object?>();
            ContextData = contextData ?? new Dictionary<string, object?>();
        }

        public TResultData? Data { get; }
        object? IOperationResult.Data => Data;
        public Type DataType => typeof(TResultData);
        public IOperationResultDataInfo? DataInfo { get; }
        public object DataFactory { get; }
        public IReadOnlyList<IClientError> Errors { get; }
        public IReadOnlyDictionary<string, object?> Extensions { get; }
        public IReadOnlyDictionary<string, object?> ContextData { get; }

        /// <summary>The same result with the data rebuilt from the store at another version.</summary>
        public OperationResult<TResultData> WithData(TResultData data, IOperationResultDataInfo dataInfo)
            => new(data, dataInfo, (IOperationResultDataFactory<TResultData>)DataFactory, Errors, Extensions, ContextData);
    }

    public static class OperationResultExtensions
    {
        public static bool IsErrorResult(this IOperationResult result) => result.Errors.Count > 0;

        public static bool IsSuccessResult(this IOperationResult result) => result.Errors.Count == 0;

        public static void EnsureNoErrors(this IOperationResult result)
        {
            if (result.Errors.Count > 0)
            {
                throw new GraphQLClientException(result.Errors);
            }
        }
    }

    /// <summary>One answer of the transport: the JSON body, or the exception that kept it from coming.</summary>
    public sealed class Response<TBody> : IDisposable where TBody : class
    {
        public Response(TBody? body, Exception? exception, bool isPatch = false, bool hasNext = false)
        {
            Body = body;
            Exception = exception;
            IsPatch = isPatch;
            HasNext = hasNext;
        }

        public TBody? Body { get; }
        public Exception? Exception { get; }
        public bool IsPatch { get; }
        public bool HasNext { get; }
        public Dictionary<string, object?> ContextData { get; } = new();

        public void Dispose() => (Body as IDisposable)?.Dispose();
    }

    public interface IConnection<TBody> where TBody : class
    {
        IAsyncEnumerable<Response<TBody>> ExecuteAsync(OperationRequest request);
    }

    public interface IOperationResultBuilder<TResponseBody, TResultData>
        where TResponseBody : class
        where TResultData : class
    {
        IOperationResult<TResultData> Build(Response<TResponseBody> response);
    }

    /// <summary>Turns a JSON answer into the generated result: "data" through the generated builder and factory,
    /// "errors" into <see cref="IClientError"/>s.</summary>
    public abstract class OperationResultBuilder<TResultData> : IOperationResultBuilder<JsonDocument, TResultData>
        where TResultData : class
    {
        protected abstract IOperationResultDataFactory<TResultData> ResultDataFactory { get; }

        protected abstract IOperationResultDataInfo BuildData(JsonElement obj);

        public IOperationResult<TResultData> Build(Response<JsonDocument> response)
        {
            TResultData? data = null;
            IOperationResultDataInfo? dataInfo = null;
            var errors = new List<IClientError>();
            Dictionary<string, object?>? extensions = null;

            try
            {
                if (response.Body is { } body)
                {
                    var root = body.RootElement;
                    if (root.TryGetProperty("errors", out var errorsProp) && errorsProp.ValueKind == JsonValueKind.Array)
                    {
                        errors.AddRange(errorsProp.EnumerateArray().Select(ClientError.Parse));
                    }
                    if (root.TryGetProperty("extensions", out var ext) && ext.ValueKind == JsonValueKind.Object)
                    {
                        extensions = ext.EnumerateObject().ToDictionary(p => p.Name, p => (object?)p.Value.Clone());
                    }
                    if (root.TryGetProperty("data", out var dataProp) && dataProp.ValueKind == JsonValueKind.Object)
                    {
                        dataInfo = BuildData(dataProp);
                        data = ResultDataFactory.Create(dataInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // a field the server left null because of its own errors is told by those errors; any other
                // unexpected answer becomes an error of the result, not an exception of the call
                if (errors.Count == 0)
                {
                    errors.Add(new ClientError(ex.Message, exception: ex));
                }
                data = null;
                dataInfo = null;
            }

            if (response.Exception is { } transportError)
            {
                errors.Add(new ClientError(transportError.Message, exception: transportError));
            }

            return new OperationResult<TResultData>(data, dataInfo, ResultDataFactory, errors, extensions, response.ContextData);
        }
    }

    /// <summary>Merges incremental answers (@defer/@stream patches) into the first one.</summary>
    public interface IResultPatcher<TResponseBody> where TResponseBody : class
    {
        void SetResponse(Response<TResponseBody> response);
        Response<TResponseBody> PatchResponse(Response<TResponseBody> response);
    }

    public sealed class JsonResultPatcher : IResultPatcher<JsonDocument>
    {
        private System.Text.Json.Nodes.JsonObject? _json;

        public void SetResponse(Response<JsonDocument> response)
            => _json = response.Body is null ? null : System.Text.Json.Nodes.JsonNode.Parse(response.Body.RootElement.GetRawText())!.AsObject();

        public Response<JsonDocument> PatchResponse(Response<JsonDocument> response)
        {
            if (_json is null || response.Body is null)
            {
                return response;
            }
            var patch = response.Body.RootElement;
            if (patch.TryGetProperty("path", out var path) && patch.TryGetProperty("data", out var data))
            {
                System.Text.Json.Nodes.JsonNode target = _json["data"]!;
                foreach (var segment in path.EnumerateArray())
                {
                    target = segment.ValueKind == JsonValueKind.Number ? target[segment.GetInt32()]! : target[segment.GetString()!]!;
                }
                foreach (var property in data.EnumerateObject())
                {
                    target[property.Name] = System.Text.Json.Nodes.JsonNode.Parse(property.Value.GetRawText());
                }
            }
            var merged = JsonDocument.Parse(_json.ToJsonString());
            return new Response<JsonDocument>(merged, response.Exception, true, response.HasNext);
        }
    }

    public interface IOperationExecutor<TResultData> where TResultData : class
    {
        Task<IOperationResult<TResultData>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default);

        IObservable<IOperationResult<TResultData>> Watch(OperationRequest request, ExecutionStrategy? strategy = null);
    }

    /// <summary>Runs a request over its connection, builds each answer into the generated result and keeps the
    /// last result in the operation store (read back by the cache strategies of Watch).</summary>
    public class OperationExecutor<TData, TResult> : IOperationExecutor<TResult>
        where TData : class
        where TResult : class
    {
        private readonly IConnection<TData> _connection;
        private readonly Func<IOperationResultBuilder<TData, TResult>> _resultBuilder;
        private readonly Func<IResultPatcher<TData>> _resultPatcher;
        private readonly IOperationStore _operationStore;
        private readonly ExecutionStrategy _strategy;

        public OperationExecutor(
            IConnection<TData> connection,
            Func<IOperationResultBuilder<TData, TResult>> resultBuilder,
            Func<IResultPatcher<TData>> resultPatcher,
            IOperationStore operationStore,
            ExecutionStrategy strategy = ExecutionStrategy.NetworkOnly)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
            _resultBuilder = resultBuilder ?? throw new ArgumentNullException(nameof(resultBuilder));
            _resultPatcher = resultPatcher ?? throw new ArgumentNullException(nameof(resultPatcher));
            _operationStore = operationStore ?? throw new ArgumentNullException(nameof(operationStore));
            _strategy = strategy;
        }

        public async Task<IOperationResult<TResult>> ExecuteAsync(OperationRequest request, CancellationToken cancellationToken = default)
        {
            IOperationResult<TResult>? result = null;
            await foreach (var r in RunAsync(request, cancellationToken).ConfigureAwait(false))
            {
                result = r;
            }
            return result ?? throw new GraphQLClientException("The server sent no answer.");
        }

        /// <summary>
        /// Unlike StrawberryShake's Watch, this stub does not keep observing the operation store
        /// for later changes to the stored result. It emits a cached result and completes under
        /// CacheFirst. Otherwise it completes once the network run ends.
        /// </summary>
        public IObservable<IOperationResult<TResult>> Watch(OperationRequest request, ExecutionStrategy? strategy = null)
            => Observable.Create<IOperationResult<TResult>>(async (observer, ct) =>
            {
                var effective = strategy ?? _strategy;
                var isStream = request.Document.Kind == OperationKind.Subscription;
                if (!isStream && effective != ExecutionStrategy.NetworkOnly && _operationStore.TryGet(request, out IOperationResult<TResult>? cached))
                {
                    observer.OnNext(cached!);
                    if (effective == ExecutionStrategy.CacheFirst)
                    {
                        observer.OnCompleted();
                        return;
                    }
                }
                try
                {
                    await foreach (var result in RunAsync(request, ct).ConfigureAwait(false))
                    {
                        observer.OnNext(result);
                    }
                    observer.OnCompleted();
                }
                catch (OperationCanceledException) when (ct.IsCancellationRequested)
                {
                }
                catch (Exception ex)
                {
                    observer.OnError(ex);
                }
            });

        private async IAsyncEnumerable<IOperationResult<TResult>> RunAsync(OperationRequest request, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            var builder = _resultBuilder();
            IResultPatcher<TData>? patcher = null;
            await foreach (var response in _connection.ExecuteAsync(request).WithCancellation(cancellationToken).ConfigureAwait(false))
            {
                var current = response;
                if (response.IsPatch && patcher != null)
                {
                    current = patcher.PatchResponse(response);
                }
                else if (response.HasNext)
                {
                    patcher = _resultPatcher();
                    patcher.SetResponse(response);
                }
                var result = builder.Build(current);
                _operationStore.Set(request, result);
                yield return result;
            }
        }
    }
}

namespace StrawberryShake.Internal
{
    public static class ComparisonHelper
    {
        public static bool SequenceEqual<T>(IEnumerable<T>? first, IEnumerable<T>? second)
        {
            if (first is null || second is null)
            {
                return ReferenceEquals(first, second);
            }
            return first.SequenceEqual(second);
        }
    }
}

namespace StrawberryShake.Json
{
    public static class JsonElementExtensions
    {
        /// <summary>The property of that name, or null where the object lacks it.</summary>
        public static JsonElement? GetPropertyOrNull(this JsonElement element, string propertyName)
            => element.ValueKind == JsonValueKind.Object && element.TryGetProperty(propertyName, out var value) ? value : null;

        public static JsonElement? GetPropertyOrNull(this JsonElement? element, string propertyName)
            => element.HasValue ? element.Value.GetPropertyOrNull(propertyName) : null;
    }
}
