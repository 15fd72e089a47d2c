/*
 * Runs a GraphQL query that finds an open parking pedido by a document id string, with an optional
 * POS document id and an optional decimal preview amount. Both ExecuteAsync and Watch pass their
 * arguments through per-variable Format helpers into a dictionary and wrap it in an
 * OperationRequest tied to the query document. ExecuteAsync first applies every action gathered
 * through With, WithRequestUri and WithHttpClient to the request, while Watch sends it unmodified.
 * The configuration methods never change the current instance; each one returns a new query
 * carrying a longer action list.
 */
#nullable enable

using System;
using System.Threading;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByStrIdDocumentoQuery
        : IParkingOpenPedidoByStrIdDocumentoQuery
    {
        /// <summary>
        /// Shared by every copy produced through With, so all copies send requests through the same
        /// executor.
        /// </summary>
        private readonly IOperationExecutor<IParkingOpenPedidoByStrIdDocumentoResult>
            _operationExecutor;
        /// <summary>
        /// Both formatters come from the serializer resolver in the public constructor, and copies
        /// receive the same instances.
        /// </summary>
        private readonly IInputValueFormatter _stringFormatter;
        private readonly IInputValueFormatter _decimalFormatter;
        /// <summary>
        /// Per-request customizations, run in insertion order inside ExecuteAsync. The list is
        /// empty until With is called.
        /// </summary>
        private readonly ImmutableArray<Action<OperationRequest>> _configure =
            ImmutableArray<Action<OperationRequest>>.Empty;

        public ParkingOpenPedidoByStrIdDocumentoQuery(
            IOperationExecutor<IParkingOpenPedidoByStrIdDocumentoResult> operationExecutor, ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ??
                throw new ArgumentNullException(nameof(operationExecutor));
            // The resolver is queried by scalar name: the two string variables use "String" and
            // the preview amount uses "Decimal".
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
        }

        /// <summary>
        /// Reserved for With, which passes fields already validated by the public constructor, so
        /// there are no null checks here.
        /// </summary>
        private ParkingOpenPedidoByStrIdDocumentoQuery(
            IOperationExecutor<IParkingOpenPedidoByStrIdDocumentoResult> operationExecutor
            , ImmutableArray<Action<OperationRequest>> configure
            , IInputValueFormatter decimalFormatter
            , IInputValueFormatter stringFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _decimalFormatter = decimalFormatter;
            _stringFormatter = stringFormatter;
        }

        System.Type global::StrawberryShake.IOperationRequestFactory.ResultType =>
            typeof(IParkingOpenPedidoByStrIdDocumentoResult);

        /// <summary>
        /// Creates a new query whose action list is this one's plus the given action. This instance
        /// and any earlier copies keep their own lists.
        /// </summary>
        public IParkingOpenPedidoByStrIdDocumentoQuery With(
            Action<OperationRequest> configure)
        {
            return new ParkingOpenPedidoByStrIdDocumentoQuery(
                _operationExecutor,
                _configure.Add(configure),
                _decimalFormatter, _stringFormatter);
        }

        public IParkingOpenPedidoByStrIdDocumentoQuery WithRequestUri(
            Uri requestUri)
        {
            // Puts the URI into ContextData under the HttpConnection request-URI key for the HTTP
            // transport to pick up when this request is sent.
            return With(r =>
            {
                r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri;
            });
        }

        public IParkingOpenPedidoByStrIdDocumentoQuery WithHttpClient(
            HttpClient httpClient)
        {
            // Stores the given HttpClient under the matching HttpConnection key, so the request
            // goes out through that client.
            return With(r =>
            {
                r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient;
            });
        }

        public async Task<IOperationResult<IParkingOpenPedidoByStrIdDocumentoResult>>
            ExecuteAsync(
                string strIdDocumento,
                string? strIdDocumentoPos,
                decimal? numMontoCompraPreview,
                CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(
                strIdDocumento,
                strIdDocumentoPos,
                numMontoCompraPreview);

            // Each action gets the fully built request and may change it. When two actions write
            // the same ContextData key, the later one takes effect.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return await _operationExecutor
                .ExecuteAsync(request, cancellationToken)
                .ConfigureAwait(false);
        }

        public IObservable<IOperationResult<IParkingOpenPedidoByStrIdDocumentoResult>>
            Watch(
                string strIdDocumento,
                string? strIdDocumentoPos,
                decimal? numMontoCompraPreview,
                ExecutionStrategy? strategy = default)
        {
            var request = CreateRequest(
                strIdDocumento,
                strIdDocumentoPos,
                numMontoCompraPreview);

            // The request goes to the executor without the _configure actions, so Watch ignores
            // any URI or client set through the With methods.
            return _operationExecutor.Watch(request, strategy);
        }

        private OperationRequest CreateRequest(
            string strIdDocumento,
            string? strIdDocumentoPos,
            decimal? numMontoCompraPreview)
        {
            // The dictionary always holds exactly three entries, and optional values that are null
            // stay as null entries. For instance, ("DOC-1", "POS-7", null) maps strIdDocumento and
            // strIdDocumentoPos to their String-formatted values and numMontoCompraPreview to
            // null.
            var variables = new Dictionary<string, object?>();
            variables.Add("strIdDocumento", FormatStrIdDocumento(strIdDocumento));
            variables.Add("strIdDocumentoPos", FormatStrIdDocumentoPos(strIdDocumentoPos));
            variables.Add("numMontoCompraPreview", FormatNumMontoCompraPreview(numMontoCompraPreview));
            return CreateRequest(variables);
        }

        private OperationRequest CreateRequest(
            IReadOnlyDictionary<string, object?> variables)
        {
            // Names the operation and uses the document's hash as the id; no files are attached.
            return new OperationRequest(
                id: ParkingOpenPedidoByStrIdDocumentoQueryDocument.Instance.Hash.Value,
                name: "ParkingOpenPedidoByStrIdDocumento",
                document: ParkingOpenPedidoByStrIdDocumentoQueryDocument.Instance,
                variables: variables,
                files: default,
                strategy: RequestStrategy.Default);
        }

        /// <summary>
        /// strIdDocumento is required: a null value throws ArgumentNullException before the request
        /// exists.
        /// </summary>
        private object FormatStrIdDocumento(string value)
        {
            if(value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            return _stringFormatter.Format(value);
        }
        /// <summary>
        /// Returns null untouched so the POS id variable still appears in the request, but with a
        /// null value.
        /// </summary>
        private object? FormatStrIdDocumentoPos(string? value)
        {
            if(value is null)
            {
                return value;
            }

            return _stringFormatter.Format(value);
        }
        /// <summary>
        /// Formats only when the amount has a value; null passes through as it is.
        /// </summary>
        private object? FormatNumMontoCompraPreview(decimal? value)
        {
            if(value is null)
            {
                return value;
            }

            return _decimalFormatter.Format(value);
        }

        /// <summary>
        /// Builds a request straight from a caller-supplied dictionary, bypassing the Format
        /// helpers and the required-field check.
        /// </summary>
        OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            IReadOnlyDictionary<string, object?> variables)
        {
            return CreateRequest(variables);
        }
    }
}
