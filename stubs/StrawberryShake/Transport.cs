// Stand-in for StrawberryShake.Transport.Http and .Transport.WebSockets (not served by any registry): documents are
// POSTed as JSON to the GraphQL endpoint; subscriptions run over a WebSocket with the graphql-transport-ws protocol.
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace StrawberryShake.Transport
{
    /// <summary>Writes a request as the GraphQL-over-HTTP JSON body: query, operationName, variables.</summary>
    public static class RequestWriter
    {
        public static byte[] Write(OperationRequest request)
        {
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream))
            {
                WritePayload(writer, request);
            }
            return stream.ToArray();
        }

        public static void WritePayload(Utf8JsonWriter writer, OperationRequest request)
        {
            writer.WriteStartObject();
            if (request.Strategy != RequestStrategy.Default && request.Id != null)
            {
                writer.WriteString("id", request.Id);
            }
            if (request.Strategy != RequestStrategy.PersistedQuery)
            {
                writer.WriteString("query", Encoding.UTF8.GetString(request.Document.Body));
            }
            writer.WriteString("operationName", request.Name);
            writer.WritePropertyName("variables");
            WriteValue(writer, request.Variables);
            writer.WriteEndObject();
        }

        public static string WriteVariables(IReadOnlyDictionary<string, object?> variables)
        {
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream))
            {
                WriteValue(writer, variables);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>Formatted values: scalars, JSON, input objects (key/value pairs) and lists.</summary>
        public static void WriteValue(Utf8JsonWriter writer, object? value)
        {
            switch (value)
            {
                case null:
                    writer.WriteNullValue();
                    break;
                case string s:
                    writer.WriteStringValue(s);
                    break;
                case bool b:
                    writer.WriteBooleanValue(b);
                    break;
                case JsonElement e:
                    e.WriteTo(writer);
                    break;
                case JsonDocument d:
                    d.WriteTo(writer);
                    break;
                case IEnumerable<KeyValuePair<string, object?>> fields:
                    writer.WriteStartObject();
                    foreach (var field in fields)
                    {
                        writer.WritePropertyName(field.Key);
                        WriteValue(writer, field.Value);
                    }
                    writer.WriteEndObject();
                    break;
                case IDictionary dictionary:
                    writer.WriteStartObject();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        writer.WritePropertyName(entry.Key.ToString()!);
                        WriteValue(writer, entry.Value);
                    }
                    writer.WriteEndObject();
                    break;
                case IEnumerable list:
                    writer.WriteStartArray();
                    foreach (var item in list)
                    {
                        WriteValue(writer, item);
                    }
                    writer.WriteEndArray();
                    break;
                default:
                    System.Text.Json.JsonSerializer.Serialize(writer, value, value.GetType());
                    break;
            }
        }
    }
}

namespace StrawberryShake.Transport.Http
{
    public interface IHttpConnection : IConnection<JsonDocument>
    {
    }

    public class HttpConnection : IHttpConnection
    {
        public const string RequestUri = "StrawberryShake.Transport.Http.HttpConnection.RequestUri";
        public const string HttpClient = "StrawberryShake.Transport.Http.HttpConnection.HttpClient";

        private readonly Func<HttpClient> _createClient;

        public HttpConnection(Func<HttpClient> createClient)
        {
            _createClient = createClient ?? throw new ArgumentNullException(nameof(createClient));
        }

        public async IAsyncEnumerable<Response<JsonDocument>> ExecuteAsync(
            OperationRequest request,
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            var client = request.ContextData.TryGetValue(HttpClient, out var c) && c is HttpClient given ? given : _createClient();
            var uri = request.ContextData.TryGetValue(RequestUri, out var u) && u is Uri requestUri ? requestUri : client.BaseAddress;
            yield return await SendAsync(client, uri, request, cancellationToken).ConfigureAwait(false);
        }

        IAsyncEnumerable<Response<JsonDocument>> IConnection<JsonDocument>.ExecuteAsync(OperationRequest request)
            => ExecuteAsync(request);

        private static async Task<Response<JsonDocument>> SendAsync(HttpClient client, Uri? uri, OperationRequest request, CancellationToken cancellationToken)
        {
            try
            {
                using var message = new HttpRequestMessage(System.Net.Http.HttpMethod.Post, uri)
                {
                    Content = new ByteArrayContent(RequestWriter.Write(request))
                };
                message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json") { CharSet = "utf-8" };
                message.Headers.Accept.ParseAdd("application/graphql-response+json");
                message.Headers.Accept.ParseAdd("application/json");
                using var answer = await client.SendAsync(message, cancellationToken).ConfigureAwait(false);
                var bytes = await answer.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false);
                JsonDocument? body = null;
                try
                {
                    body = bytes.Length > 0 ? JsonDocument.Parse(bytes) : null;
                }
                catch (JsonException) when (!answer.IsSuccessStatusCode)
                {
                }
                // an error status with a GraphQL answer still carries its errors; without one it is a transport error
                Exception? error = answer.IsSuccessStatusCode || body is not null && body.RootElement.ValueKind == JsonValueKind.Object
                    && (body.RootElement.TryGetProperty("errors", out _) || body.RootElement.TryGetProperty("data", out _))
                    ? null
                    : new HttpRequestException($"{(int)answer.StatusCode} {answer.ReasonPhrase}: {Encoding.UTF8.GetString(bytes)}", null, answer.StatusCode);
                return new Response<JsonDocument>(error is null ? body : null, error);
            }
            catch (Exception ex) when (ex is not OperationCanceledException || !cancellationToken.IsCancellationRequested)
            {
                return new Response<JsonDocument>(null, ex);
            }
        }
    }
}

namespace StrawberryShake.Transport.WebSockets
{
    /// <summary>Settings of a named WebSocket client (its endpoint).</summary>
    public interface ISocketClient
    {
        string Name { get; }
        Uri? Uri { get; set; }
    }

    public sealed class SocketClientSettings : ISocketClient
    {
        public SocketClientSettings(string name) => Name = name;
        public string Name { get; }
        public Uri? Uri { get; set; }
    }

    /// <summary>The configuration a client builder registered for one client name.</summary>
    public sealed class SocketClientConfiguration
    {
        public SocketClientConfiguration(string name, Action<ISocketClient> configure)
        {
            Name = name;
            Configure = configure;
        }

        public string Name { get; }
        public Action<ISocketClient> Configure { get; }
    }

    public interface ISocketOperation : IAsyncDisposable
    {
        string Id { get; }
        IAsyncEnumerable<Response<JsonDocument>> ReadAsync(CancellationToken cancellationToken = default);
    }

    public interface ISession : IAsyncDisposable
    {
        ValueTask<ISocketOperation> StartOperationAsync(OperationRequest request, CancellationToken cancellationToken = default);
    }

    public interface ISessionPool
    {
        ValueTask<ISession> CreateAsync(string name, CancellationToken cancellationToken = default);
    }

    /// <summary>Opens a graphql-transport-ws session to the endpoint configured for the client name.</summary>
    public class SessionPool : ISessionPool
    {
        private readonly IEnumerable<SocketClientConfiguration> _configurations;

        public SessionPool(IEnumerable<SocketClientConfiguration> configurations) => _configurations = configurations;

        /// <summary>
        /// Each call in this stub connects a new socket and session that no other caller shares,
        /// whereas StrawberryShake's SessionPool keeps one session per client name, lends it to
        /// concurrent operations and closes it when the last borrower lets go.
        /// </summary>
        public async ValueTask<ISession> CreateAsync(string name, CancellationToken cancellationToken = default)
        {
            var settings = new SocketClientSettings(name);
            foreach (var configuration in _configurations.Where(c => c.Name == name))
            {
                configuration.Configure(settings);
            }
            if (settings.Uri is null)
            {
                throw new InvalidOperationException($"No WebSocket endpoint is configured for the client `{name}`.");
            }
            var session = new GraphQLTransportWsSession();
            await session.OpenAsync(settings.Uri, cancellationToken).ConfigureAwait(false);
            return session;
        }
    }

    /// <summary>One socket speaking graphql-transport-ws: connection_init/ack, subscribe, next, error, complete, ping/pong.</summary>
    public sealed class GraphQLTransportWsSession : ISession
    {
        public const string Protocol = "graphql-transport-ws";

        private readonly ClientWebSocket _socket = new();
        private readonly ConcurrentDictionary<string, Channel<Response<JsonDocument>>> _operations = new();
        private readonly SemaphoreSlim _sendLock = new(1, 1);
        private readonly CancellationTokenSource _closed = new();
        private Task? _receiveLoop;

        public async Task OpenAsync(Uri uri, CancellationToken cancellationToken)
        {
            _socket.Options.AddSubProtocol(Protocol);
            await _socket.ConnectAsync(uri, cancellationToken).ConfigureAwait(false);
            await SendAsync(new { type = "connection_init", payload = new { } }, cancellationToken).ConfigureAwait(false);
            using (var ack = await ReceiveAsync(cancellationToken).ConfigureAwait(false))
            {
                var type = ack?.RootElement.GetProperty("type").GetString();
                if (type != "connection_ack")
                {
                    throw new GraphQLClientException($"The server refused the WebSocket connection ({type ?? "closed"}).");
                }
            }
            _receiveLoop = Task.Run(ReceiveLoopAsync);
        }

        public async ValueTask<ISocketOperation> StartOperationAsync(OperationRequest request, CancellationToken cancellationToken = default)
        {
            var id = Guid.NewGuid().ToString("N");
            var channel = Channel.CreateUnbounded<Response<JsonDocument>>();
            _operations[id] = channel;
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream))
            {
                writer.WriteStartObject();
                writer.WriteString("id", id);
                writer.WriteString("type", "subscribe");
                writer.WritePropertyName("payload");
                Transport.RequestWriter.WritePayload(writer, request);
                writer.WriteEndObject();
            }
            await SendRawAsync(stream.ToArray(), cancellationToken).ConfigureAwait(false);
            return new Operation(this, id, channel);
        }

        private async Task ReceiveLoopAsync()
        {
            try
            {
                while (!_closed.IsCancellationRequested)
                {
                    using var message = await ReceiveAsync(_closed.Token).ConfigureAwait(false);
                    if (message is null)
                    {
                        break;
                    }
                    var root = message.RootElement;
                    var type = root.GetProperty("type").GetString();
                    if (type == "ping")
                    {
                        await SendAsync(new { type = "pong" }, _closed.Token).ConfigureAwait(false);
                        continue;
                    }
                    if (!root.TryGetProperty("id", out var idProp) || !_operations.TryGetValue(idProp.GetString()!, out var channel))
                    {
                        continue;
                    }
                    switch (type)
                    {
                        case "next":
                            channel.Writer.TryWrite(new Response<JsonDocument>(JsonDocument.Parse(root.GetProperty("payload").GetRawText()), null));
                            break;
                        case "error":
                            var errors = JsonDocument.Parse("{\"errors\":" + root.GetProperty("payload").GetRawText() + "}");
                            channel.Writer.TryWrite(new Response<JsonDocument>(errors, null));
                            channel.Writer.TryComplete();
                            break;
                        case "complete":
                            channel.Writer.TryComplete();
                            break;
                    }
                }
            }
            catch (Exception ex) when (ex is OperationCanceledException or WebSocketException)
            {
            }
            foreach (var channel in _operations.Values)
            {
                channel.Writer.TryComplete();
            }
        }

        private async Task<JsonDocument?> ReceiveAsync(CancellationToken cancellationToken)
        {
            var buffer = new ArrayBufferWriter<byte>();
            while (true)
            {
                var memory = buffer.GetMemory(4096);
                var result = await _socket.ReceiveAsync(memory, cancellationToken).ConfigureAwait(false);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    return null;
                }
                buffer.Advance(result.Count);
                if (result.EndOfMessage)
                {
                    return JsonDocument.Parse(buffer.WrittenMemory);
                }
            }
        }

        private Task SendAsync(object message, CancellationToken cancellationToken)
            => SendRawAsync(System.Text.Json.JsonSerializer.SerializeToUtf8Bytes(message), cancellationToken);

        private async Task SendRawAsync(byte[] message, CancellationToken cancellationToken)
        {
            await _sendLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                await _socket.SendAsync(message, WebSocketMessageType.Text, true, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        private async ValueTask StopOperationAsync(string id)
        {
            if (_operations.TryRemove(id, out var channel) && !channel.Reader.Completion.IsCompleted && _socket.State == WebSocketState.Open)
            {
                try
                {
                    await SendAsync(new { id, type = "complete" }, CancellationToken.None).ConfigureAwait(false);
                }
                catch (WebSocketException)
                {
                }
            }
        }

        public async ValueTask DisposeAsync()
        {
            _closed.Cancel();
            if (_socket.State == WebSocketState.Open)
            {
                try
                {
                    await _socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "done", CancellationToken.None).ConfigureAwait(false);
                }
                catch (WebSocketException)
                {
                }
            }
            if (_receiveLoop != null)
            {
                await _receiveLoop.ConfigureAwait(false);
            }
            _socket.Dispose();
        }

        private sealed class Operation : ISocketOperation
        {
            private readonly GraphQLTransportWsSession _session;
            private readonly Channel<Response<JsonDocument>> _channel;

            public Operation(GraphQLTransportWsSession session, string id, Channel<Response<JsonDocument>> channel)
            {
                _session = session;
                Id = id;
                _channel = channel;
            }

            public string Id { get; }

            public IAsyncEnumerable<Response<JsonDocument>> ReadAsync(CancellationToken cancellationToken = default)
                => _channel.Reader.ReadAllAsync(cancellationToken);

            public ValueTask DisposeAsync() => _session.StopOperationAsync(Id);
        }
    }

    public interface IWebSocketConnection : IConnection<JsonDocument>
    {
    }

    /// <summary>Runs each request in a session of its own, until the server completes it or the caller stops reading.</summary>
    public class WebSocketConnection : IWebSocketConnection
    {
        private readonly Func<CancellationToken, ValueTask<ISession>> _sessionFactory;

        public WebSocketConnection(Func<CancellationToken, ValueTask<ISession>> sessionFactory)
        {
            _sessionFactory = sessionFactory ?? throw new ArgumentNullException(nameof(sessionFactory));
        }

        public async IAsyncEnumerable<Response<JsonDocument>> ExecuteAsync(
            OperationRequest request,
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            await using var session = await _sessionFactory(cancellationToken).ConfigureAwait(false);
            await using var operation = await session.StartOperationAsync(request, cancellationToken).ConfigureAwait(false);
            await foreach (var response in operation.ReadAsync(cancellationToken).ConfigureAwait(false))
            {
                yield return response;
            }
        }

        IAsyncEnumerable<Response<JsonDocument>> IConnection<JsonDocument>.ExecuteAsync(OperationRequest request)
            => ExecuteAsync(request);
    }
}
