/*
 * Builds and runs a GraphQL query that looks up an open parking pedido by plate, with an optional
 * POS document id and a decimal preview amount. ExecuteAsync and Watch both turn the three
 * arguments into a variables dictionary through the Format helpers and wrap it in an
 * OperationRequest. ExecuteAsync then runs each action queued by With, WithRequestUri or
 * WithHttpClient on that request before sending it. Watch skips those actions. Each With call
 * returns a new instance and leaves the original unchanged, so one base query can be configured
 * differently at several call sites.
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
    public class ParkingOpenPedidoByPlateQuery
        : IParkingOpenPedidoByPlateQuery
    {
        /// <summary>
        /// Runs or watches the requests; the same executor is passed on to every copy made by With.
        /// </summary>
        private readonly IOperationExecutor<IParkingOpenPedidoByPlateResult>
            _operationExecutor;
        /// <summary>
        /// Both formatters are resolved once, by GraphQL scalar name, in the public constructor,
        /// and are then handed to each copy.
        /// </summary>
        private readonly IInputValueFormatter _stringFormatter;
        private readonly IInputValueFormatter _decimalFormatter;
        /// <summary>
        /// Actions run against each request in ExecuteAsync, in the order they were added. Starts
        /// empty, so a query fresh from the public constructor sends requests unchanged.
        /// </summary>
        private readonly ImmutableArray<Action<OperationRequest>> _configure =
            ImmutableArray<Action<OperationRequest>>.Empty;

        public ParkingOpenPedidoByPlateQuery(
            IOperationExecutor<IParkingOpenPedidoByPlateResult> operationExecutor, ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ??
                throw new ArgumentNullException(nameof(operationExecutor));
            // Looks up the formatters registered for the "String" and "Decimal" scalars; plate and
            // the POS id use the first and the preview amount the second.
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _decimalFormatter = serializerResolver.GetInputValueFormatter("Decimal");
        }

        /// <summary>
        /// Used only by With. It skips null checks because every value comes from an instance that
        /// already passed the public constructor.
        /// </summary>
        private ParkingOpenPedidoByPlateQuery(
            IOperationExecutor<IParkingOpenPedidoByPlateResult> operationExecutor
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
            typeof(IParkingOpenPedidoByPlateResult);

        /// <summary>
        /// ImmutableArray.Add returns a new array, so this instance keeps its own action list and
        /// only the returned copy gains the new action.
        /// </summary>
        public IParkingOpenPedidoByPlateQuery With(
            Action<OperationRequest> configure)
        {
            return new ParkingOpenPedidoByPlateQuery(
                _operationExecutor,
                _configure.Add(configure),
                _decimalFormatter, _stringFormatter);
        }

        public IParkingOpenPedidoByPlateQuery WithRequestUri(
            Uri requestUri)
        {
            // Stores the URI in the request's ContextData under the HttpConnection key, where the
            // HTTP transport can read it in place of its default endpoint.
            return With(r =>
            {
                r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri;
            });
        }

        public IParkingOpenPedidoByPlateQuery WithHttpClient(
            HttpClient httpClient)
        {
            // Works like WithRequestUri but stores an HttpClient for the transport to use for this
            // request.
            return With(r =>
            {
                r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient;
            });
        }

        public async Task<IOperationResult<IParkingOpenPedidoByPlateResult>>
            ExecuteAsync(
                string plate,
                string? strIdDocumentoPos,
                decimal? numMontoCompraPreview,
                CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(
                plate,
                strIdDocumentoPos,
                numMontoCompraPreview);

            // Runs the queued actions after the request is built, so they can overwrite its
            // ContextData. Actions added later run later and win on the same key.
            foreach (var configure in _configure)
            {
                configure(request);
            }

            return await _operationExecutor
                .ExecuteAsync(request, cancellationToken)
                .ConfigureAwait(false);
        }

        public IObservable<IOperationResult<IParkingOpenPedidoByPlateResult>>
            Watch(
                string plate,
                string? strIdDocumentoPos,
                decimal? numMontoCompraPreview,
                ExecutionStrategy? strategy = default)
        {
            var request = CreateRequest(
                plate,
                strIdDocumentoPos,
                numMontoCompraPreview);

            // No configure actions are applied here; settings from WithRequestUri or
            // WithHttpClient reach ExecuteAsync only.
            return _operationExecutor.Watch(request, strategy);
        }

        private OperationRequest CreateRequest(
            string plate,
            string? strIdDocumentoPos,
            decimal? numMontoCompraPreview)
        {
            // All three keys are always added, even when a value is null. For example, ("ABC123",
            // null, 12.5m) gives plate as the String formatter's output for "ABC123",
            // strIdDocumentoPos as null and numMontoCompraPreview as the Decimal formatter's
            // output for 12.5.
            var variables = new Dictionary<string, object?>();
            variables.Add("plate", FormatPlate(plate));
            variables.Add("strIdDocumentoPos", FormatStrIdDocumentoPos(strIdDocumentoPos));
            variables.Add("numMontoCompraPreview", FormatNumMontoCompraPreview(numMontoCompraPreview));
            return CreateRequest(variables);
        }

        private OperationRequest CreateRequest(
            IReadOnlyDictionary<string, object?> variables)
        {
            // Reached both from the typed overload and from IOperationRequestFactory.Create, so
            // both paths share the same id, name and document.
            return new OperationRequest(
                id: ParkingOpenPedidoByPlateQueryDocument.Instance.Hash.Value,
                name: "ParkingOpenPedidoByPlate",
                document: ParkingOpenPedidoByPlateQueryDocument.Instance,
                variables: variables,
                files: default,
                strategy: RequestStrategy.Default);
        }

        /// <summary>
        /// plate is the only required variable: a null plate throws ArgumentNullException before
        /// any request is built or sent.
        /// </summary>
        private object FormatPlate(string value)
        {
            if(value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            return _stringFormatter.Format(value);
        }
        /// <summary>
        /// A null POS id passes through as null instead of being formatted, so the variable is
        /// still sent but carries no value.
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
        /// Gets the same null passthrough as the POS id; a non-null amount goes through the Decimal
        /// formatter.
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
        /// Takes the dictionary as given, with no Format step and no required-plate check.
        /// </summary>
        OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(
            IReadOnlyDictionary<string, object?> variables)
        {
            return CreateRequest(variables);
        }
    }
}
