/*
 * Supplies a GraphQL client layer for a Blazor UI on StrawberryShake: three serializers that turn
 * enum values into their wire strings and back, plus two query operations, each paired with a
 * single shared document holding its text and hash. A caller takes a query object and may chain
 * With, WithRequestUri or WithHttpClient to collect request configuration actions. It then calls
 * ExecuteAsync or Watch with a tipo string. Both paths format tipo through the "String" input
 * formatter from the serializer resolver, build an OperationRequest identified by the document
 * hash, and hand it to the injected operation executor. ExecuteAsync also runs the collected
 * configuration actions on the request before executing it.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using System.Text.Json;
using System.Net.Http.Json;
using System.Net.Http.Headers;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Converts OPosFontWeigths values to and from upper-case wire strings in both directions.
    /// TypeName reports the GraphQL type it handles, and the two switches must list the same six
    /// pairs for a value to survive a round trip.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OPosFontWeigthsSerializer
        : global::StrawberryShake.Serialization.IInputValueFormatter
        , global::StrawberryShake.Serialization.ISerializer
        , global::StrawberryShake.Serialization.ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths>
    {

        public string TypeName => "OPosFontWeigths";

        /// <summary>
        /// Matching is exact and case-sensitive: "DOUBLE_HEIGHT" gives DoubleHeight, while
        /// "double_height" or any unlisted text falls to the discard arm and throws
        /// GraphQLClientException. A null string also lands there, and its message shows empty
        /// quotes because concatenating null yields an empty string.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "NORMAL" => global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.Normal,
                "DOUBLE_WIDE" => global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.DoubleWide,
                "DOUBLE_HEIGHT" => global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.DoubleHeight,
                "DOWBLE_WIDE_AND_HEIGHT" => global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.DowbleWideAndHeight,
                "BOLD" => global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.Bold,
                "EXTRA_BLACK" => global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.ExtraBlack,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum OPosFontWeigths"),
            };
        }

        /// <summary>
        /// Accepts any object, but only a boxed OPosFontWeigths gets past the type test. Null, a
        /// string, or an int all skip the block and hit the final throw.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if (runtimeValue is global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths enumValue)
            {
                // The discard arm covers numeric values cast to the enum that match none of the
                // six names, for example (OPosFontWeigths)99, which throws rather than producing a
                // string.
                return enumValue switch
                {
                    global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.Normal => "NORMAL",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.DoubleWide => "DOUBLE_WIDE",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.DoubleHeight => "DOUBLE_HEIGHT",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.DowbleWideAndHeight => "DOWBLE_WIDE_AND_HEIGHT",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.Bold => "BOLD",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths.ExtraBlack => "EXTRA_BLACK",
                    _ => throw new GraphQLClientException($"Enum OPosFontWeigths value '{runtimeValue}' can't be converted to string"),
                };
            }
            throw new GraphQLClientException($"Enum OPosFontWeigths value '{runtimeValue}' can't be converted to string");
         }
    }

    /// <summary>
    /// Does for OPosAlignments what the font-weight serializer does, with five members, including
    /// LeftNoTrim mapped to "LEFT_NO_TRIM".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OPosAlignmentsSerializer
        : global::StrawberryShake.Serialization.IInputValueFormatter
        , global::StrawberryShake.Serialization.ISerializer
        , global::StrawberryShake.Serialization.ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments>
    {

        public string TypeName => "OPosAlignments";

        /// <summary>
        /// Example: "CENTER" yields Center. "Center", an empty string or null reach the discard arm
        /// and throw GraphQLClientException naming the rejected text.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "LEFT" => global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.Left,
                "RIGHT" => global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.Right,
                "CENTER" => global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.Center,
                "NONE" => global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.None,
                "LEFT_NO_TRIM" => global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.LeftNoTrim,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum OPosAlignments"),
            };
        }

        /// <summary>
        /// Same contract as the other Format methods here: a non-enum argument, including null,
        /// throws at the end, and an undefined numeric enum value throws from the inner discard
        /// arm.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if (runtimeValue is global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments enumValue)
            {
                return enumValue switch
                {
                    global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.Left => "LEFT",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.Right => "RIGHT",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.Center => "CENTER",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.None => "NONE",
                    global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments.LeftNoTrim => "LEFT_NO_TRIM",
                    _ => throw new GraphQLClientException($"Enum OPosAlignments value '{runtimeValue}' can't be converted to string"),
                };
            }
            throw new GraphQLClientException($"Enum OPosAlignments value '{runtimeValue}' can't be converted to string");
         }
    }

    /// <summary>
    /// Maps PrintFunction's three members to "TEXT", "QR_CODE" and "BARCODE" and back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class PrintFunctionSerializer
        : global::StrawberryShake.Serialization.IInputValueFormatter
        , global::StrawberryShake.Serialization.ISerializer
        , global::StrawberryShake.Serialization.ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.PrintFunction>
    {

        public string TypeName => "PrintFunction";

        /// <summary>
        /// Only the three exact strings parse. Anything else, including lower-case forms, throws
        /// GraphQLClientException.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.PrintFunction Parse(string serializedValue)
        {
            return serializedValue switch
            {
                "TEXT" => global::EvvaRex.UI.Blazor.GraphQL.PrintFunction.Text,
                "QR_CODE" => global::EvvaRex.UI.Blazor.GraphQL.PrintFunction.QrCode,
                "BARCODE" => global::EvvaRex.UI.Blazor.GraphQL.PrintFunction.Barcode,
                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum PrintFunction"),
            };
        }

        /// <summary>
        /// Returns the wire string for a boxed PrintFunction. Other inputs throw, so a caller must
        /// pass the enum itself rather than its name or number.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if (runtimeValue is global::EvvaRex.UI.Blazor.GraphQL.PrintFunction enumValue)
            {
                return enumValue switch
                {
                    global::EvvaRex.UI.Blazor.GraphQL.PrintFunction.Text => "TEXT",
                    global::EvvaRex.UI.Blazor.GraphQL.PrintFunction.QrCode => "QR_CODE",
                    global::EvvaRex.UI.Blazor.GraphQL.PrintFunction.Barcode => "BARCODE",
                    _ => throw new GraphQLClientException($"Enum PrintFunction value '{runtimeValue}' can't be converted to string"),
                };
            }
            throw new GraphQLClientException($"Enum PrintFunction value '{runtimeValue}' can't be converted to string");
         }
    }

    /// <summary>
    /// Holds the query text and identity of the GetGruposUbicaciones operation. The private
    /// constructor and the static Instance give one shared object that every request from
    /// GetGruposUbicacionesQuery points at.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetGruposUbicacionesQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// The hash value becomes the OperationRequest id in
        /// GetGruposUbicacionesQuery.CreateRequest, so it travels with every request built there.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "73bfb37f3fdb4ea649e323efc40ede21");
       
        private GetGruposUbicacionesQueryDocument() { }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;
        /// <summary>
        /// Each read allocates a new byte array and wraps it in a span. The bytes are UTF-8 text,
        /// as ToString shows by decoding them that way.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[]{113,117,101,114,121,32,71,101,116,71,114,117,112,111,115,85,98,105,99,97,99,105,111,110,101,115,40,36,116,105,112,111,58,32,83,116,114,105,110,103,33,41,32,123,32,103,101,116,71,114,117,112,111,115,85,98,105,99,97,99,105,111,110,101,115,40,116,105,112,111,58,32,36,116,105,112,111,41,32,123,32,95,95,116,121,112,101,110,97,109,101,32,105,110,116,73,100,85,98,105,99,97,99,105,111,110,32,115,116,114,68,101,115,99,114,105,112,99,105,111,110,85,98,105,99,97,99,105,111,110,32,115,116,114,76,105,110,107,73,109,97,103,101,32,115,116,114,82,71,66,95,85,98,105,32,98,105,116,68,111,109,105,99,105,108,105,111,115,32,98,105,116,77,111,115,116,114,97,114,69,110,86,105,115,111,114,77,101,115,97,115,32,115,116,114,84,105,112,111,117,98,105,99,97,99,105,111,110,32,115,116,114,76,105,110,107,73,109,97,103,101,50,32,125,32,125};
        
        public static global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesQueryDocument Instance { get; } = new global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesQueryDocument();
    
        /// <summary>
        /// Decodes Body as UTF-8, so printing the document shows its query text rather than the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return global::System.Text.Encoding.UTF8.GetString(Body);
        }
    }

    /// <summary>
    /// Runs the GetGruposUbicaciones query. An instance is immutable: configuration is added only
    /// by creating a new instance through With, so one instance can be shared and reused.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetGruposUbicacionesQuery
        : global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery
        , global::StrawberryShake.IOperationRequestFactory
    {
        /// <summary>
        /// Executes or watches the requests this class builds and produces results typed as
        /// IGetGruposUbicacionesResult.
        /// </summary>
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult> _operationExecutor;
        /// <summary>
        /// Resolved once for the GraphQL "String" type in the public constructor, then copied
        /// unchanged into every instance that With creates.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// Starts empty. Only the private constructor, reached through With, installs a non-empty
        /// list.
        /// </summary>
        private readonly ImmutableArray<Action<OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// A null executor is rejected at once. serializerResolver is not checked, so a null
        /// resolver fails with NullReferenceException when the formatter is resolved.
        /// </summary>
        public GetGruposUbicacionesQuery(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));

            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        /// <summary>
        /// Used only by With. It copies the executor and formatter and takes the extended action
        /// list, so the resolver is not consulted again.
        /// </summary>
        private GetGruposUbicacionesQuery(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest> > configure,
            global::StrawberryShake.Serialization.IInputValueFormatter stringFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _stringFormatter = stringFormatter;
        }

        /// <summary>
        /// Tells factory-based callers which result interface requests from this class produce.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult);

        /// <summary>
        /// ImmutableArray.Add returns a new array and leaves the old one untouched. For example,
        /// q.With(a).With(b) holds [a, b] while q still holds none, and ExecuteAsync runs a before
        /// b.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            return new GetGruposUbicacionesQuery(
                _operationExecutor,
                _configure.Add(configure),
                _stringFormatter);
        }

        /// <summary>
        /// Places the Uri in the request's ContextData under the key StrawberryShake's
        /// HttpConnection looks for, so this request can target a different endpoint.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery WithRequestUri(System.Uri requestUri)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        /// <summary>
        /// Works like WithRequestUri but stores an HttpClient under the matching HttpConnection
        /// key. The client object itself is captured in the action.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery WithHttpClient(System.Net.Http.HttpClient httpClient)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        /// <summary>
        /// Builds the request first, so a null tipo throws ArgumentNullException before any action
        /// runs or anything is sent. The actions run in the order they were added, so a later one
        /// can overwrite a ContextData key set by an earlier one. ConfigureAwait(false) lets the
        /// continuation resume without returning to the caller's synchronization context.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult>> ExecuteAsync(string tipo, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(tipo);

            foreach (var configure in _configure)
            {
                configure(request);
            }
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the request the same way as ExecuteAsync and returns the executor's observable.
        /// strategy defaults to null and is passed to the executor unchanged.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult>> Watch(string tipo, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            var request = CreateRequest(tipo);

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Puts the formatted tipo into a new dictionary under the key "tipo" and delegates to the
        /// dictionary overload. Formatting happens here, so the null check runs whenever a request
        /// is built from a string.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(
            string tipo)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("tipo", FormatTipo(tipo));

            return CreateRequest(variables);
        }

        /// <summary>
        /// Every request gets the document hash as its id, the fixed operation name, the shared
        /// document, no files, and RequestStrategy.Default. The variables dictionary is passed
        /// through as given.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesQueryDocument.Instance.Hash.Value,
                name: "GetGruposUbicaciones",
                document: global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesQueryDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// tipo is required, so null is rejected here instead of being sent as a null variable. Any
        /// other string, including an empty one, goes to the "String" formatter and its output
        /// becomes the variable value.
        /// </summary>
        private object? FormatTipo(string value)
        {
            if (value is null) 
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Lets factory-based callers rebuild a request from an existing variables dictionary. The
        /// values skip FormatTipo, so they get neither the null check nor formatting and must
        /// already be in wire form.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }

    /// <summary>
    /// Holds the query text and identity of the GetUbicacionesByType operation. As with the other
    /// document, it has a private constructor and a single static Instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetUbicacionesByTypeQueryDocument : global::StrawberryShake.IDocument
    {
        /// <summary>
        /// This hash value becomes the id of each GetUbicacionesByType request.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "b021aed266a54f8f1965011b63b6aeda");
       
        private GetUbicacionesByTypeQueryDocument() { }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;
        /// <summary>
        /// Returns the UTF-8 bytes of the operation text in a freshly allocated array on every
        /// access. ToString below decodes the same bytes.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[]{113,117,101,114,121,32,71,101,116,85,98,105,99,97,99,105,111,110,101,115,66,121,84,121,112,101,40,36,116,105,112,111,58,32,83,116,114,105,110,103,33,41,32,123,32,103,101,116,85,98,105,99,97,99,105,111,110,101,115,66,121,84,121,112,101,40,116,105,112,111,58,32,36,116,105,112,111,41,32,123,32,95,95,116,121,112,101,110,97,109,101,32,46,46,46,32,77,101,115,97,67,111,114,101,32,125,32,125,32,102,114,97,103,109,101,110,116,32,77,101,115,97,67,111,114,101,32,111,110,32,77,101,114,108,105,110,95,66,82,95,77,101,115,97,115,32,123,32,105,110,116,73,100,77,101,115,97,32,105,110,116,73,100,85,98,105,99,97,99,105,111,110,32,115,116,114,78,111,109,98,114,101,77,101,115,97,32,98,105,116,65,98,105,101,114,116,97,32,98,105,116,66,108,111,113,117,101,97,100,97,32,98,105,116,68,111,109,105,99,105,108,105,111,32,98,105,116,70,97,99,116,117,114,97,100,97,32,110,117,109,73,100,84,101,114,99,101,114,111,32,115,116,114,85,115,117,97,114,105,111,66,108,111,113,117,101,97,32,115,116,114,69,115,116,97,99,105,111,110,66,108,111,113,117,101,97,32,115,116,114,73,100,66,108,111,113,117,101,111,32,100,97,116,70,101,99,104,97,85,108,116,105,109,111,67,97,109,98,105,111,32,105,110,116,78,117,109,101,114,111,80,101,114,115,111,110,97,115,82,101,97,108,101,115,32,116,97,103,69,115,116,97,100,111,32,116,97,103,84,105,112,111,85,98,105,99,97,99,105,111,110,32,101,115,83,101,108,101,99,99,105,111,110,97,98,108,101,32,99,111,108,111,114,68,101,108,77,111,100,111,32,108,111,99,107,101,100,32,108,111,99,107,101,100,70,111,114,32,108,111,99,107,101,100,70,114,111,109,32,108,111,99,107,73,100,32,125};
        
        public static global::EvvaRex.UI.Blazor.GraphQL.GetUbicacionesByTypeQueryDocument Instance { get; } = new global::EvvaRex.UI.Blazor.GraphQL.GetUbicacionesByTypeQueryDocument();
    
        /// <summary>
        /// Shows the query text when the document is printed.
        /// </summary>
        public override string ToString()
        {
            return global::System.Text.Encoding.UTF8.GetString(Body);
        }
    }

    /// <summary>
    /// Runs the GetUbicacionesByType query. Its structure matches GetGruposUbicacionesQuery, but it
    /// is tied to its own document and result interface, so changes to one class do not carry over
    /// to the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetUbicacionesByTypeQuery
        : global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery
        , global::StrawberryShake.IOperationRequestFactory
    {
        private readonly global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult> _operationExecutor;
        private readonly global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter;
        /// <summary>
        /// Empty for instances made by the public constructor. With supplies a longer copy through
        /// the private constructor.
        /// </summary>
        private readonly ImmutableArray<Action<OperationRequest>> _configure = global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest>>.Empty;

        /// <summary>
        /// Throws ArgumentNullException for a missing executor. A missing resolver surfaces as
        /// NullReferenceException when the "String" formatter is requested.
        /// </summary>
        public GetUbicacionesByTypeQuery(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult> operationExecutor,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _operationExecutor = operationExecutor ?? throw new global::System.ArgumentNullException(nameof(operationExecutor));

            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        /// <summary>
        /// Used only by With to carry the executor, the extended action list and the
        /// already-resolved formatter into a new instance.
        /// </summary>
        private GetUbicacionesByTypeQuery(
            global::StrawberryShake.IOperationExecutor<global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult> operationExecutor,
            global::System.Collections.Immutable.ImmutableArray<global::System.Action<global::StrawberryShake.OperationRequest> > configure,
            global::StrawberryShake.Serialization.IInputValueFormatter stringFormatter)
        {
            _operationExecutor = operationExecutor;
            _configure = configure;
            _stringFormatter = stringFormatter;
        }

        global::System.Type global::StrawberryShake.IOperationRequestFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult);

        /// <summary>
        /// Each call returns a new query object whose action list is one longer. The receiver keeps
        /// its own list, so branching from one base query gives independent configurations.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery With(
            global::System.Action<global::StrawberryShake.OperationRequest> configure)
        {
            return new GetUbicacionesByTypeQuery(
                _operationExecutor,
                _configure.Add(configure),
                _stringFormatter);
        }

        /// <summary>
        /// Adds an action that sets the HttpConnection request-Uri entry in ContextData for
        /// requests executed from the returned object.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery WithRequestUri(System.Uri requestUri)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.RequestUri"] = requestUri);
        }

        /// <summary>
        /// Adds an action that sets the HttpConnection HttpClient entry in ContextData, holding a
        /// reference to the given client.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery WithHttpClient(System.Net.Http.HttpClient httpClient)
        {
            return With(r => r.ContextData["StrawberryShake.Transport.Http.HttpConnection.HttpClient"] = httpClient);
        }

        /// <summary>
        /// Order matters: the request is created and tipo validated first, then each action edits
        /// the request in insertion order, and only then is it passed to the executor with the
        /// cancellation token.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult>> ExecuteAsync(string tipo, global::System.Threading.CancellationToken cancellationToken = default)
        {
            var request = CreateRequest(tipo);

            foreach (var configure in _configure)
            {
                configure(request);
            }
            return await _operationExecutor.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the request from tipo and passes it with the optional strategy to the executor's
        /// Watch, returning its observable directly.
        /// </summary>
        public global::System.IObservable<global::StrawberryShake.IOperationResult<global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult>> Watch(string tipo, global::System.Nullable<global::StrawberryShake.ExecutionStrategy> strategy = default)
        {
            var request = CreateRequest(tipo);

            return _operationExecutor.Watch(request, strategy);
        }

        /// <summary>
        /// Builds the one-entry variables map keyed "tipo". A null argument throws from FormatTipo
        /// before the dictionary is used.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(
            string tipo)
        {
            var variables = new global::System.Collections.Generic.Dictionary<string, object?>();
            variables.Add("tipo", FormatTipo(tipo));

            return CreateRequest(variables);
        }

        /// <summary>
        /// The id comes from the GetUbicacionesByType document hash, and the operation name is
        /// fixed as "GetUbicacionesByType". Files are always null and the strategy is always
        /// RequestStrategy.Default.
        /// </summary>
        private global::StrawberryShake.OperationRequest CreateRequest(
            global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => new global::StrawberryShake.OperationRequest(
                id: global::EvvaRex.UI.Blazor.GraphQL.GetUbicacionesByTypeQueryDocument.Instance.Hash.Value,
                name: "GetUbicacionesByType",
                document: global::EvvaRex.UI.Blazor.GraphQL.GetUbicacionesByTypeQueryDocument.Instance,
                variables: variables,
                files: null,
                strategy: global::StrawberryShake.RequestStrategy.Default);

        /// <summary>
        /// Rejects null with ArgumentNullException. Otherwise it returns whatever the "String"
        /// input formatter produces for the value.
        /// </summary>
        private object? FormatTipo(string value)
        {
            if (value is null) 
            {
                throw new global::System.ArgumentNullException(nameof(value));
            }

            return _stringFormatter.Format(value);
        }

        /// <summary>
        /// Used by callers that hold the IOperationRequestFactory interface. Variables pass
        /// straight through without FormatTipo, so callers must supply already-formatted values.
        /// </summary>
        global::StrawberryShake.OperationRequest global::StrawberryShake.IOperationRequestFactory.Create(global::System.Collections.Generic.IReadOnlyDictionary<string, object?> variables)
            => CreateRequest(variables);
    }
}
