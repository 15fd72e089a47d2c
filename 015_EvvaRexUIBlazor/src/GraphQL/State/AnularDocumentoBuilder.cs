/*
 * Turns the JSON data of the anularDocumento mutation response into an immutable tree of State
 * data records rooted at DocModelData, and pairs it with the entity store's current snapshot
 * version. BuildData first opens an entity store update session only to read that snapshot, then
 * hands the "anularDocumento" element to a chain of private Deserialize_ methods that recurse
 * through the document, detail, payment, ticket and validation sub-objects. Each object method
 * checks "__typename" against one expected name and calls a leaf helper or a nested object or
 * array method for every field. Leaf helpers run the JSON value through a parser that the
 * constructor resolves once per GraphQL scalar name. Non-nullable fields throw
 * ArgumentNullException when the property is absent or null, nullable ones return null, and an
 * unexpected "__typename" throws NotSupportedException, so one bad field anywhere aborts the whole
 * build.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using EvvaRex.Modelos.Shared;
using EvvaRex.UI.Blazor.GraphQL;
using EvvaRex.UI.Blazor.GraphQL.State;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Maps one response of this mutation to IAnularDocumentoResult data. The base
    /// OperationResultBuilder calls the BuildData override and uses ResultDataFactory; this class
    /// supplies only the mapping from JSON to State data records. It keeps no per-response state in
    /// fields, so the same instance can build successive responses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AnularDocumentoBuilder
        : global::StrawberryShake.OperationResultBuilder<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult>
    {
        /// <summary>
        /// The store is used only inside BuildData, to read the current snapshot version that is
        /// stamped on the result info; nothing is written into it here.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;

        /// <summary>
        /// Converts the JSON string of the "module" field into the Modules enum; used only by
        /// Deserialize_NonNullableModules.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::EvvaRex.UI.Blazor.GraphQL.Modules> _modulesParser;

        /// <summary>
        /// Converts the JSON string of an inconsistency's "tipo" field into TipoInconsistencia.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia> _tipoInconsistenciaParser;

        /// <summary>
        /// Shared by the ticket's "authorizeTask" field and the security info's "flag" field, both
        /// read as JSON strings.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags> _securityFlagsParser;

        /// <summary>
        /// Shared by the nullable and the non-nullable Int32 helpers, so both go through the same
        /// "Int" conversion after System.Text.Json has read the number.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int32, global::System.Int32> _intParser;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _stringParser;

        /// <summary>
        /// Shared by Deserialize_Decimal and Deserialize_NonNullableDecimal; the JSON number is
        /// read as a decimal first and then handed to this parser.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Decimal, global::System.Decimal> _decimalParser;

        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Boolean, global::System.Boolean> _booleanParser;

        /// <summary>
        /// Unlike the numeric parsers, this one receives the raw JSON string, so the text form of
        /// the date is interpreted by the parser, not by System.Text.Json.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.DateTimeOffset> _dateTimeParser;

        /// <summary>
        /// Used for the nullable Int16 field "intIdEstadoPedido"; the value must already fit in a
        /// short when System.Text.Json reads it.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int16, global::System.Int16> _shortParser;

        /// <summary>
        /// Registered under the GraphQL name "Float" but typed Double to Double; used only for the
        /// security info's "ticketId".
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Double, global::System.Double> _floatParser;

        public AnularDocumentoBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Store, id serializer and result factory are each rejected up front with
            // ArgumentNullException naming the parameter, so a misconfigured container fails at
            // construction rather than on the first response.
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new global::System.ArgumentNullException(nameof(idSerializer));
            // Assigned to the overriding property, which the base class reads when turning
            // BuildData's result into the final result object.
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            // Each parser is looked up by its GraphQL scalar name; if the resolver returns null
            // the constructor throws ArgumentException, so a schema scalar with no registered
            // serializer stops the builder from being created at all. The string key must match
            // the registered name exactly, and the generic types must match what the helpers below
            // feed in, for example Int32 in and Int32 out for "Int".
            _modulesParser = serializerResolver.GetLeafValueParser<global::System.String, global::EvvaRex.UI.Blazor.GraphQL.Modules>("Modules") ?? throw new global::System.ArgumentException("No serializer for type `Modules` found.");
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<global::System.String, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ?? throw new global::System.ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _securityFlagsParser = serializerResolver.GetLeafValueParser<global::System.String, global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags>("SecurityFlags") ?? throw new global::System.ArgumentException("No serializer for type `SecurityFlags` found.");
            _intParser = serializerResolver.GetLeafValueParser<global::System.Int32, global::System.Int32>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<global::System.Decimal, global::System.Decimal>("Decimal") ?? throw new global::System.ArgumentException("No serializer for type `Decimal` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<global::System.Boolean, global::System.Boolean>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            // The "DateTime" scalar is registered with a String input, which is why
            // Deserialize_DateTimeOffset passes GetString() rather than a parsed date.
            _dateTimeParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
            _shortParser = serializerResolver.GetLeafValueParser<global::System.Int16, global::System.Int16>("Short") ?? throw new global::System.ArgumentException("No serializer for type `Short` found.");
            // "Float" is requested as Double to Double; the matching helper passes GetDouble(), so
            // a resolver that registered a different input type for this name would yield null
            // here and throw.
            _floatParser = serializerResolver.GetLeafValueParser<global::System.Double, global::System.Double>("Float") ?? throw new global::System.ArgumentException("No serializer for type `Float` found.");
        }

        /// <summary>
        /// Read-only after construction and never null, because the constructor throws before
        /// assigning a null factory.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult> ResultDataFactory { get; }

        /// <summary>
        /// Receives the response's data object. Order matters: the snapshot is captured before
        /// deserialization starts, and any exception thrown while walking the tree leaves BuildData
        /// without returning an info object.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
        {
            // Stays empty for this mutation: none of the records built below are normalized into
            // the entity store, so no entity id is ever added. It is still passed along because
            // the result info expects the set of touched entities.
            global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId> updatedEntities = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>()
            ;
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null;
            // The update session is opened only to read CurrentSnapshot; nothing is changed. The
            // result relies on the callback having run before Update returns, as the
            // null-forgiving use of snapshot below shows.
            _entityStore.Update(
                (session) =>
                {
                    snapshot = session.CurrentSnapshot;
                }
            );
            // Combines the root DocModelData, the empty entity set and the snapshot version.
            // Because "anularDocumento" goes through the non-nullable root reader, a response
            // whose data lacks that property or has it as null throws instead of producing an
            // empty result.
            return new AnularDocumentoResultInfo(Deserialize_NonNullableIAnularDocumento_AnularDocumento(obj.GetPropertyOrNull("anularDocumento")), updatedEntities, snapshot!.Version);
        }
        /// <summary>
        /// Root reader and the strictest of the object readers: both an absent element and an
        /// explicit JSON null throw ArgumentNullException, whereas every nested object reader
        /// returns null in those cases.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData Deserialize_NonNullableIAnularDocumento_AnularDocumento(global::System.Text.Json.JsonElement? obj)
        {
            // A null obj means GetPropertyOrNull found no "anularDocumento" property at all; the
            // separate ValueKind check below covers a property that is present but set to null.
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            // GetProperty throws KeyNotFoundException when "__typename" is absent, and GetString
            // throws InvalidOperationException if it is not a string, so the response must request
            // "__typename" on this selection. The same pattern repeats in every object reader
            // below.
            __typename = obj.Value.GetProperty("__typename").GetString()!;
            // Ordinal, case-sensitive comparison: "DocModel" matches, while "docModel" or
            // "DocModelX" fall through to NotSupportedException.
            if (__typename?.Equals("DocModel", global::System.StringComparison.Ordinal) == true)
            {
                // Arguments must stay in the order of the DocModelData constructor. Each field
                // picks its helper by nullability: "idDoc" may be absent or null and becomes null,
                // while "idUbicacion", "personId", "module" and "isValid" throw if absent or null.
                // The five nested values may each be null, and for the two arrays an empty JSON
                // array gives an empty list, not null.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData(__typename, Deserialize_String(obj.GetPropertyOrNull("idDoc")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("idUbicacion")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("personId")), Deserialize_NonNullableModules(obj.GetPropertyOrNull("module")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(obj.GetPropertyOrNull("docInfo")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(obj.GetPropertyOrNull("encAux")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(obj.GetPropertyOrNull("movimientoCaja")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(obj.GetPropertyOrNull("detalle")));
            }

            // Reached for any other __typename, including another concrete type that the server
            // might return for this field.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Absent and JSON null both yield null. For any other value GetString() throws
        /// InvalidOperationException unless the element is a string, so "idDoc": 5 fails instead of
        /// becoming "5".
        /// </summary>
        private global::System.String? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            // The string from JSON is passed through the "String" parser so that a custom
            // registration for that scalar applies to every string field in the tree.
            return _stringParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Non-nullable Int32: absent or null throws ArgumentNullException without a parameter
        /// name, so the exception alone does not say which field failed.
        /// </summary>
        private global::System.Int32 Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            // GetInt32 throws InvalidOperationException for a non-number such as "7" in quotes,
            // and FormatException for a number that does not fit an Int32, such as 2.5 or
            // 3000000000; 7 becomes 7.
            return _intParser.Parse(obj.Value.GetInt32()!);
        }

        /// <summary>
        /// Non-nullable decimal, used for identifiers such as "personId", "numIdTransaccion" and
        /// "ticketId"; absent or null throws ArgumentNullException.
        /// </summary>
        private global::System.Decimal Deserialize_NonNullableDecimal(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            // GetDecimal accepts only JSON numbers: 12.5 becomes 12.5m, while the string "12.5"
            // throws InvalidOperationException.
            return _decimalParser.Parse(obj.Value.GetDecimal()!);
        }

        /// <summary>
        /// Non-nullable enum field: absent or null throws; otherwise the JSON string is handed to
        /// the Modules parser, which decides how names map to enum members.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.Modules Deserialize_NonNullableModules(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _modulesParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Used for every boolean flag in the tree, all of them non-nullable, so a single absent
        /// flag in any nested record aborts the whole result.
        /// </summary>
        private global::System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            // GetBoolean accepts only JSON true and false; 1, 0 or the string "true" throw
            // InvalidOperationException.
            return _booleanParser.Parse(obj.Value.GetBoolean()!);
        }

        /// <summary>
        /// Reads the document-level "estadoValidar". Unlike the root, an absent or null object
        /// yields null; only a present object with the wrong __typename throws.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // The validation state carries a required "isValid" flag and an optional
                // inconsistency list; the list reader is shared with every other EstadoProceso
                // reader in this class.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(__typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Absent or null gives null, while [] gives an empty list, so callers can tell "no list
        /// sent" apart from "list with no entries". EnumerateArray throws InvalidOperationException
        /// if the value is an object or scalar instead of an array.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_list_InfoEstadoData = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData?>();

            // Elements are read in JSON order and each goes through the item reader, so a null
            // entry in the array becomes a null entry in the list rather than being skipped.
            foreach (JsonElement elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias in obj.Value.EnumerateArray())
            {
                list_list_InfoEstadoData.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias));
            }

            return list_list_InfoEstadoData;
        }

        /// <summary>
        /// Example: {"__typename":"InfoEstado","descripcion":null,"errorCode":7,"tipo":...} yields
        /// descripcion null and errorCode 7; dropping "errorCode" or "tipo" throws
        /// ArgumentNullException because both are non-nullable.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData(__typename, Deserialize_String(obj.GetPropertyOrNull("descripcion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")), Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Non-nullable enum for an inconsistency's kind: absent or null throws; otherwise the JSON
        /// string goes to the TipoInconsistencia parser.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _tipoInconsistenciaParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Reads the optional "docInfo" header. Its date and document id may be null, but
        /// "esDummie" and "numDocumentonumero" are required, and "tickets" is an optional array.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_MovimientoDocumentosFacturacion_Enc", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData(__typename, Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esDummie")), Deserialize_DateTimeOffset(obj.GetPropertyOrNull("datFechaDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numDocumentonumero")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(obj.GetPropertyOrNull("tickets")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Nullable date: absent or null gives null. Otherwise GetString requires a JSON string,
        /// and turning that text into a DateTimeOffset is left entirely to the "DateTime" parser.
        /// </summary>
        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Reads "tickets": absent or null gives null, [] gives an empty list, and each element is
        /// read in order by the AuthorizeRequest reader, whose null results are added as they come.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_list_AuthorizeRequestData = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData>();

            foreach (JsonElement elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets in obj.Value.EnumerateArray())
            {
                list_list_AuthorizeRequestData.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets));
            }

            return list_list_AuthorizeRequestData;
        }

        /// <summary>
        /// Builds one ticket. Here "ticketId" goes through the decimal helper, whereas the nested
        /// "securityTaskInfo" reads its own "ticketId" as a Double, so the two values of one ticket
        /// can differ in type and precision.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("AuthorizeRequest", global::System.StringComparison.Ordinal) == true)
            {
                // Four of the ticket's strings are optional, while "authorizeTask",
                // "isSupervisionRequired" and "ticketId" are required; "securityTaskInfo" and
                // "estadoValidar" are optional nested objects.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData(__typename, Deserialize_NonNullableSecurityFlags(obj.GetPropertyOrNull("authorizeTask")), Deserialize_String(obj.GetPropertyOrNull("supervisorPassword")), Deserialize_String(obj.GetPropertyOrNull("requestId")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(obj.GetPropertyOrNull("securityTaskInfo")), Deserialize_String(obj.GetPropertyOrNull("logDetail")), Deserialize_String(obj.GetPropertyOrNull("permission")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isSupervisionRequired")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("ticketId")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Non-nullable security flag shared by two fields; absent or null throws, otherwise the
        /// JSON string goes to the SecurityFlags parser.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Deserialize_NonNullableSecurityFlags(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return _securityFlagsParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Reads the optional "securityTaskInfo" of a ticket; "flag", "supervisable" and "ticketId"
        /// are required inside it, "askText" may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("SecurityFlagInfo", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData(__typename, Deserialize_NonNullableSecurityFlags(obj.GetPropertyOrNull("flag")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("supervisable")), Deserialize_String(obj.GetPropertyOrNull("askText")), Deserialize_NonNullableDouble(obj.GetPropertyOrNull("ticketId")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Non-nullable Double: absent or null throws ArgumentNullException.
        /// </summary>
        private global::System.Double Deserialize_NonNullableDouble(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            // GetDouble takes any JSON number, so 5 becomes 5.0 and 0.1 becomes the nearest
            // double; a quoted number throws InvalidOperationException.
            return _floatParser.Parse(obj.Value.GetDouble()!);
        }

        /// <summary>
        /// Same shape and rules as the document-level reader, applied to a ticket's own
        /// "estadoValidar"; it reuses the shared inconsistency list reader.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(__typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the optional "encAux" block. Only "intIdEstadoPedido" may be null; the other three
        /// fields throw if absent or null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_MovimientoDocumentos_Pedidos_Enc", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData(__typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdModeloCaptura")), Deserialize_Int16(obj.GetPropertyOrNull("intIdEstadoPedido")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("idFlujoDetalle")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("aprobado")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Nullable Int16: absent or null gives null.
        /// </summary>
        private global::System.Int16? Deserialize_Int16(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            // GetInt16 requires the number to fit a short: 3 becomes 3, while 40000 or 1.5 throw
            // FormatException and a quoted value throws InvalidOperationException.
            return _shortParser.Parse(obj.Value.GetInt16()!);
        }

        /// <summary>
        /// Reads "movimientoCaja" with the same rules as the other array readers: null for absent
        /// or null, an empty list for [], and items kept in JSON order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_list_Merlin_MediosPagoData = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>();

            foreach (JsonElement elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja in obj.Value.EnumerateArray())
            {
                list_list_Merlin_MediosPagoData.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja));
            }

            return list_list_Merlin_MediosPagoData;
        }

        /// <summary>
        /// Builds one payment movement. Its required fields include the box and payment ids, the
        /// amount, six boolean flags and the ordering number, so each must be present in the
        /// response.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) == true)
            {
                // After "__typename", eighteen values are read from JSON and the last six
                // constructor arguments are always passed as null, so those members of every
                // Merlin_MediosPagoData built here stay null whatever the response contains.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData(__typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCaja")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numValor")), Deserialize_String(obj.GetPropertyOrNull("strDetalle")), Deserialize_String(obj.GetPropertyOrNull("strIdCr_Db")), Deserialize_String(obj.GetPropertyOrNull("strIdMedioPago")), Deserialize_String(obj.GetPropertyOrNull("imageSet")), Deserialize_String(obj.GetPropertyOrNull("shortCut")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdmedioPago")), Deserialize_String(obj.GetPropertyOrNull("strDescripcionMedioPago")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDebito")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCredito")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEfectivo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCapturaDetalle")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitTieneDenominaciones")), Deserialize_String(obj.GetPropertyOrNull("strDeNominaciones")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intOrdenPos")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")), null, null, null, null, null, null);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Validation state of one payment movement; same rules as the other EstadoProceso readers,
        /// sharing the inconsistency list reader.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(__typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the "detalle" lines with the usual array rules; the list admits null entries, so a
        /// JSON null line becomes a null element.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData?>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_list_IDocumentoDetalle = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData?>();

            foreach (JsonElement elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle in obj.Value.EnumerateArray())
            {
                list_list_IDocumentoDetalle.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle));
            }

            return list_list_IDocumentoDetalle;
        }

        /// <summary>
        /// Builds one detail line. Two nested arrays ("detalleProduccion", "condiciones") and an
        /// optional "estadoValidar" are read recursively, so a failure deep inside one line aborts
        /// the whole response.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal) == true)
            {
                // Nullability is field by field: "numIdtransaccionParent", "numCantidadDigitada"
                // and "intIdGrupoCondiciones" may be null, while "numCantidad" and
                // "numIdTransaccion" are required; a line with "numCantidadDigitada": null and
                // "numCantidad": 2 yields null and 2m.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData(__typename, Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")), Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")), Deserialize_Decimal(obj.GetPropertyOrNull("numIdtransaccionParent")), Deserialize_String(obj.GetPropertyOrNull("strDescripcionConcepto")), Deserialize_String(obj.GetPropertyOrNull("strObservacionConcepto")), Deserialize_Decimal(obj.GetPropertyOrNull("numCantidadDigitada")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numCantidad")), Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitPermiteDesctoComercial")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDescuentoComercialManual")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(obj.GetPropertyOrNull("detalleProduccion")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(obj.GetPropertyOrNull("condiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Nullable decimal: absent or null gives null; otherwise it reads the value like the
        /// non-nullable helper and wraps it, so 0 stays 0m and does not become null.
        /// </summary>
        private global::System.Decimal? Deserialize_Decimal(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _decimalParser.Parse(obj.Value.GetDecimal()!);
        }

        /// <summary>
        /// Nullable Int32 with the same number rules as the non-nullable helper; only absence or
        /// JSON null produce null.
        /// </summary>
        private global::System.Int32? Deserialize_Int32(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _intParser.Parse(obj.Value.GetInt32()!);
        }

        /// <summary>
        /// Reads a line's "detalleProduccion" entries, with null for absent or null and an empty
        /// list for [].
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_list_DocumentoDetalleProduccion = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>();

            foreach (JsonElement elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion in obj.Value.EnumerateArray())
            {
                list_list_DocumentoDetalleProduccion.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion));
            }

            return list_list_DocumentoDetalleProduccion;
        }

        /// <summary>
        /// Builds one production entry. All ids and both integers are required; "idProduccion" and
        /// "strIdDocumento" may be null, and "itemMaterial" is an optional nested concept record.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("DocumentoDetalleBaseProduccion", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData(__typename, Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConceptoMaterial")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(obj.GetPropertyOrNull("itemMaterial")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUmConsumoEstandar")), Deserialize_String(obj.GetPropertyOrNull("idProduccion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdBodega")), Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("idFichatecnica")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the optional material concept. Most of its flags are required booleans, so one
        /// absent flag here throws and aborts the whole build.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                // Optional values here are the description, group, unit, condition group, quick
                // list, time, additions tag and search key; the nested
                // "merlin_ConceptosFacturacion_Grupos" object is also optional.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData(__typename, Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")), Deserialize_String(obj.GetPropertyOrNull("strDescripcionConcepto")), Deserialize_Decimal(obj.GetPropertyOrNull("numIdgrupoProducto")), Deserialize_Int32(obj.GetPropertyOrNull("intIdUM")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intTipoEspecialItem")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEsMaterialDeEmpaque")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitPermiteDesctoComercial")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitTieneCondiciones_BR")), Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSiempreEditar_BR")), Deserialize_Decimal(obj.GetPropertyOrNull("numIdQuickList")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGenerarOPAlvender")), Deserialize_Int32(obj.GetPropertyOrNull("intIdTiempo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCapturaPeso")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("requiereRegistroHuesped")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("inactivo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("requiereLote")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitProducido")), Deserialize_Int32(obj.GetPropertyOrNull("idTagAdiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esTarifaHospedaje")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDescuentoComercialManual")), Deserialize_String(obj.GetPropertyOrNull("strSearchKey")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(obj.GetPropertyOrNull("merlin_ConceptosFacturacion_Grupos")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Innermost record of the production branch; its one field "intIdGrupoCondiciones" is
        /// nullable, so only a wrong __typename can make it throw once the object is present.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData(__typename, Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads a line's "condiciones" with the usual array rules and keeps them in JSON order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var list_list_Merlin_BR_Condiciones_x_Pedido = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>();

            foreach (JsonElement elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones in obj.Value.EnumerateArray())
            {
                list_list_Merlin_BR_Condiciones_x_Pedido.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(elm_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones));
            }

            return list_list_Merlin_BR_Condiciones_x_Pedido;
        }

        /// <summary>
        /// Builds one line condition: the document id may be null, the transaction and condition
        /// ids are required, and the nested condition item is optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData(__typename, Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(obj.GetPropertyOrNull("merlin_BR_Condiciones_Item")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the condition item; both ids and "isValid" are required, "strCondicion" may be
        /// null, and its own "estadoValidar" goes one level deeper.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData(__typename, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_String(obj.GetPropertyOrNull("strCondicion")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Validation state of a condition item, the deepest EstadoProceso reader here; same rules
        /// and shared inconsistency list reader as the others.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(__typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Validation state of a detail line; same rules as the other EstadoProceso readers,
        /// including the shared list reader for "listaInconsistencias".
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if(obj == null)
            {
                return null;
            }

            global::System.String? __typename = null;

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            __typename = obj.Value.GetProperty("__typename").GetString()!;
            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(__typename, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new NotSupportedException();
        }
    }
}
