/*
 * Turns the JSON data of a GetOrderById response into a tree of data objects for the
 * StrawberryShake client. BuildData reads the current snapshot version from the entity store and
 * passes the "getOrderById" property to a chain of private Deserialize methods. Object methods
 * check "__typename" and then call leaf, list or nested object methods for each field. Leaf
 * methods pass raw JSON values through the scalar parsers that the constructor resolved by GraphQL
 * type name. Non-nullable fields throw when they are absent or null, while nullable fields and
 * lists yield null. The parsers and the entity store are set once at construction and shared by
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Supplies the BuildData step and the result data factory that StrawberryShake's
    /// OperationResultBuilder needs for IGetOrderByIdResult. BuildData receives the JSON object
    /// that holds the root field "getOrderById".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetOrderByIdBuilder : global::StrawberryShake.OperationResultBuilder<IGetOrderByIdResult>
    {
        /// <summary>
        /// Used only in BuildData, and only to read the version of the current snapshot. Nothing in
        /// this builder writes entities to it.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        
        /// <summary>
        /// Converts the string form of a Modules value into the enum through the serializer
        /// registered under "Modules". Only the root "module" field reads it.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.Modules> _modulesParser;
        
        /// <summary>
        /// Converts the "tipo" string of each InfoEstado entry into TipoInconsistencia. A value
        /// with no matching member fails inside the parser.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia> _tipoInconsistenciaParser;
        
        /// <summary>
        /// Shared by two fields that hold the same enum: "authorizeTask" on AuthorizeRequest and
        /// "flag" on SecurityFlagInfo.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags> _securityFlagsParser;
        
        /// <summary>
        /// Every nullable string field in the tree goes through this parser, after the JSON null
        /// and missing-property checks have already returned null.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        
        /// <summary>
        /// Shared by nullable and non-nullable Int fields. The only difference between them is the
        /// null handling in the Deserialize method that calls it.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        
        /// <summary>
        /// Shared by Deserialize_NonNullableDecimal and Deserialize_Decimal. Id-like fields such as
        /// "personId", "ticketId" on AuthorizeRequest and "numIdTransaccion" arrive through it as
        /// decimal.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<decimal, decimal> _decimalParser;
        
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        
        /// <summary>
        /// Its runtime input is a string, because DateTime values arrive as JSON strings. Only
        /// "datFechaDocumento" uses it.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::System.DateTimeOffset> _dateTimeParser;
        
        /// <summary>
        /// Read only for "intIdEstadoPedido", the one field in this result typed as Short.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<short, short> _shortParser;
        
        /// <summary>
        /// GraphQL Float maps to double. Only SecurityFlagInfo's "ticketId" uses it, while
        /// AuthorizeRequest's field of the same name goes through the decimal parser.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<double, double> _floatParser;
        
        /// <summary>
        /// Stores the collaborators and resolves all ten leaf parsers once, so later builds reuse
        /// them. entityStore, idSerializer and resultDataFactory are null-checked and throw
        /// ArgumentNullException with the parameter name. The parser assignments run top to bottom,
        /// so if several serializers are missing the ArgumentException names only the first one.
        /// For example, with both "Int" and "Float" unregistered, the message reports `Int`.
        /// </summary>
        public GetOrderByIdBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<IGetOrderByIdResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new global::System.ArgumentNullException(nameof(idSerializer));
            // Set here once. The property has only a getter, so it cannot be replaced later.
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));

            // The lookup keys are GraphQL scalar or enum names, not CLR type names. If a schema
            // type is renamed, the matching string here must follow, or construction throws.
            _modulesParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.Modules>("Modules") ?? throw new global::System.ArgumentException("No serializer for type `Modules` found.");
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ?? throw new global::System.ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _securityFlagsParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags>("SecurityFlags") ?? throw new global::System.ArgumentException("No serializer for type `SecurityFlags` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new global::System.ArgumentException("No serializer for type `Decimal` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            // Asks for a string-to-DateTimeOffset parser. A resolver that only knows another
            // runtime type for "DateTime" returns null and ends in the ArgumentException.
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
            _shortParser = serializerResolver.GetLeafValueParser<short, short>("Short") ?? throw new global::System.ArgumentException("No serializer for type `Short` found.");
            // "Float" is the GraphQL name. The CLR side is double, so the generic arguments and
            // the key must stay in step.
            _floatParser = serializerResolver.GetLeafValueParser<double, double>("Float") ?? throw new global::System.ArgumentException("No serializer for type `Float` found.");
        }
        
        /// <summary>
        /// Handed to the base builder, which uses it to turn the data info returned by BuildData
        /// into the typed result.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<IGetOrderByIdResult> ResultDataFactory
        {
            get;
        }

        /// <summary>
        /// Builds the root object, then wraps it together with the entity id set and the snapshot
        /// version in a GetOrderByIdResultInfo. The version is read before the tree is built, and
        /// the tree does not depend on it.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(JsonElement obj)
        {
            // No object built in this builder is normalized into the entity store, so this set is
            // passed on as it was created, with no ids added.
            var entityIds = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();

            // null! only silences the nullable warning. The variable gets its real value inside
            // the Update callback below.
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null!;
            // The snapshot is read right after Update returns, so the code relies on the callback
            // having run by then. If it had not, snapshot.Version would dereference null.
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            // The root field is non-nullable. If "getOrderById" is missing or null, the
            // ArgumentNullException from the root method escapes BuildData and no result info is
            // created.
            return new global::EvvaRex.UI.Blazor.GraphQL.State.GetOrderByIdResultInfo(Deserialize_NonNullableIGetOrderById_GetOrderById(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "getOrderById")), entityIds, snapshot.Version);
        }
        
        
        /// <summary>
        /// Deserializes the required root DocModel. Unlike the nested object methods it never
        /// returns null: a missing or null value throws ArgumentNullException, and any other
        /// "__typename" throws NotSupportedException.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData Deserialize_NonNullableIGetOrderById_GetOrderById(System.Text.Json.JsonElement? obj)
        {
            // GetPropertyOrNull hands back null when the property is absent, so this branch covers
            // a response that omits the field altogether.
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            // Covers an explicit JSON null. The field is non-nullable, so it is treated the same
            // as a missing property.
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetProperty throws KeyNotFoundException if "__typename" is absent, so every object
            // in the response must carry it. A JSON null there gives a null typename and falls
            // through to NotSupportedException.
            string? typename = obj.Value.GetProperty("__typename").GetString();

            // The comparison is ordinal and case-sensitive: "DocModel" matches, "docmodel" does
            // not and ends in NotSupportedException.
            if (typename?.Equals("DocModel", global::System.StringComparison.Ordinal) ?? false)
            {
                // Arguments are positional, so their order must follow DocModelData's constructor.
                // C# evaluates them left to right, so the first bad field throws before later ones
                // are read. For example, a null "idUbicacion" throws before "module" is parsed.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData(typename, Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idDoc")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idUbicacion")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "personId")), Deserialize_NonNullableModules(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "module")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "docInfo")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "encAux")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "movimientoCaja")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "detalle")));
            }

            // Reached for any "__typename" other than DocModel, including a null one.
            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Nullable string leaf: a missing property or JSON null gives null, and anything else is
        /// parsed as a string.
        /// </summary>
        private string? Deserialize_String(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            // GetString throws InvalidOperationException when the token is not a string, for
            // example a number. The null-forgiving operator is safe here because JSON null was
            // handled above.
            return _stringParser.Parse(obj.Value.GetString()!);
        }
        
        /// <summary>
        /// Required Int leaf. Both a missing property and JSON null throw ArgumentNullException
        /// without a parameter name, so the message does not say which field failed.
        /// </summary>
        private int Deserialize_NonNullableInt32(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetInt32 rejects numbers outside the int range or with a fraction. For example, 7
            // passes, while 3000000000 or 1.5 throws FormatException.
            return _intParser.Parse(obj.Value.GetInt32());
        }
        
        /// <summary>
        /// Required Decimal leaf, used for id-like and amount fields such as "personId",
        /// "numCantidad" and "numValor".
        /// </summary>
        private decimal Deserialize_NonNullableDecimal(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetDecimal reads the JSON number directly. A string such as "12.5" is not accepted
            // and throws InvalidOperationException.
            return _decimalParser.Parse(obj.Value.GetDecimal());
        }
        
        /// <summary>
        /// Required enum leaf. The JSON value must be a string, which the "Modules" parser then
        /// maps to the enum.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.Modules Deserialize_NonNullableModules(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // A null token never reaches here. A non-string token makes GetString throw before the
            // parser runs.
            return _modulesParser.Parse(obj.Value.GetString()!);
        }
        
        /// <summary>
        /// Required Boolean leaf, used by every "isValid" flag and the bit fields.
        /// </summary>
        private bool Deserialize_NonNullableBoolean(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // Only the JSON literals true and false are accepted. A string "true" or the number 1
            // makes GetBoolean throw InvalidOperationException.
            return _booleanParser.Parse(obj.Value.GetBoolean());
        }
        
        /// <summary>
        /// Builds the root object's optional "estadoValidar". Missing or null gives null. An object
        /// must have "__typename" "EstadoProceso", a required "isValid" and an optional
        /// "listaInconsistencias".
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ?? false)
            {
                // The inconsistency list is read by the same array method used by every
                // EstadoProceso builder in this class, so a change to its handling affects all
                // five places.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename, Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Reads an inconsistency array into a list, or returns null when the property is missing
        /// or null. An empty JSON array gives an empty list, not null, so callers can tell "no
        /// list" apart from "no entries".
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            // A fresh list is created on each call, so results from separate parts of the tree
            // never share an instance.
            var list = new System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>();
            // EnumerateArray throws InvalidOperationException if the value is an object or a
            // scalar rather than an array.
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                // A JSON null element becomes a null entry. For example, [null, {…InfoEstado…}]
                // gives a list of two entries whose first one is null.
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(element));
            }

            return list;
        }
        
        /// <summary>
        /// Builds one InfoEstado entry. "descripcion" may be null, while "errorCode" and "tipo" are
        /// required and throw when missing.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("InfoEstado", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData(typename, Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "descripcion")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "errorCode")), Deserialize_NonNullableTipoInconsistencia(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "tipo")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Required enum leaf for "tipo". The string is mapped through the "TipoInconsistencia"
        /// parser.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            return _tipoInconsistenciaParser.Parse(obj.Value.GetString()!);
        }
        
        /// <summary>
        /// Builds the optional "docInfo" object. It needs "__typename"
        /// "Merlin_MovimientoDocumentosFacturacion_Enc"; any other value throws even though the
        /// field itself is nullable.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_MovimientoDocumentosFacturacion_Enc", global::System.StringComparison.Ordinal) ?? false)
            {
                // "esDummie" and "numDocumentonumero" are required. "strIdDocumento",
                // "datFechaDocumento" and "tickets" may be null or missing.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData(typename, Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strIdDocumento")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "esDummie")), Deserialize_DateTimeOffset(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "datFechaDocumento")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numDocumentonumero")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "tickets")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Nullable DateTime leaf: a missing property or JSON null gives null instead of a default
        /// date.
        /// </summary>
        private System.DateTimeOffset? Deserialize_DateTimeOffset(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            // The value must be a JSON string. How its text maps to a DateTimeOffset depends on
            // the "DateTime" parser.
            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }
        
        /// <summary>
        /// Reads "tickets" into a list of AuthorizeRequest data. Missing or null gives null, an
        /// empty array gives an empty list, and null elements stay as null entries.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(element));
            }

            return list;
        }
        
        /// <summary>
        /// Builds one AuthorizeRequest. "authorizeTask", "isSupervisionRequired" and "ticketId" are
        /// required, and the string fields and nested objects are optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("AuthorizeRequest", global::System.StringComparison.Ordinal) ?? false)
            {
                // Here "ticketId" is read as a required Decimal, while the nested SecurityFlagInfo
                // reads its own "ticketId" as a Float into a double.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData(typename, Deserialize_NonNullableSecurityFlags(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "authorizeTask")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "supervisorPassword")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requestId")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "securityTaskInfo")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "logDetail")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "permission")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isSupervisionRequired")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "ticketId")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Required enum leaf for SecurityFlags, shared by "authorizeTask" and "flag". Both fields
        /// fail the same way on a missing or null value.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Deserialize_NonNullableSecurityFlags(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // Only a string token reaches the parser. A numeric flag value makes GetString throw.
            return _securityFlagsParser.Parse(obj.Value.GetString()!);
        }
        
        /// <summary>
        /// Builds the optional "securityTaskInfo". "flag", "supervisable" and "ticketId" are
        /// required, and "askText" may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("SecurityFlagInfo", global::System.StringComparison.Ordinal) ?? false)
            {
                // "ticketId" goes through the Float path. A whole number such as 42 is accepted by
                // GetDouble and comes back as 42.0.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData(typename, Deserialize_NonNullableSecurityFlags(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "flag")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "supervisable")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "askText")), Deserialize_NonNullableDouble(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "ticketId")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Required Float leaf. Only SecurityFlagInfo's "ticketId" calls it.
        /// </summary>
        private double Deserialize_NonNullableDouble(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }

            // GetDouble accepts any JSON number, including integers, but throws
            // InvalidOperationException for strings or other token kinds.
            return _floatParser.Parse(obj.Value.GetDouble());
        }
        
        /// <summary>
        /// Builds a ticket's own "estadoValidar" in the same shape as the root one, with the same
        /// type check and the same inconsistency list method.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename, Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Builds the optional "encAux" object. "intIdModeloCaptura", "idFlujoDetalle" and
        /// "aprobado" are required, and only "intIdEstadoPedido" may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_MovimientoDocumentos_Pedidos_Enc", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData(typename, Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdModeloCaptura")), Deserialize_Int16(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdEstadoPedido")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idFlujoDetalle")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "aprobado")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Nullable Short leaf: null or missing gives null, and a present value must fit a 16-bit
        /// integer.
        /// </summary>
        private short? Deserialize_Int16(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            // GetInt16 throws FormatException outside -32768 to 32767. For example, 12 passes,
            // while 40000 fails even though it is a valid JSON number.
            return _shortParser.Parse(obj.Value.GetInt16());
        }
        
        /// <summary>
        /// Reads "movimientoCaja" into a list of payment-method data. Missing or null gives null,
        /// [] gives an empty list, and null elements stay null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(element));
            }

            return list;
        }
        
        /// <summary>
        /// Builds one Merlin_MediosPago entry. Ints, decimals and booleans are required, and every
        /// string field may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) ?? false)
            {
                // Eighteen positional arguments follow the constructor's parameter order. The last
                // one, "estadoValidar", is read only after all earlier fields have passed.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData(typename, Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdCaja")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numValor")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDetalle")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strIdCr_Db")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strIdMedioPago")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "imageSet")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "shortCut")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdmedioPago")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionMedioPago")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitDebito")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCredito")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitEfectivo")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCapturaDetalle")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitTieneDenominaciones")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDeNominaciones")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intOrdenPos")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Same EstadoProceso build as the other estadoValidar methods, applied to each
        /// payment-method entry.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename, Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Reads the "detalle" array into a list of DocumentoDetalleBase data, with the same null,
        /// empty and null-element rules as the other array methods.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(element));
            }

            return list;
        }
        
        /// <summary>
        /// Builds one detail line. It mixes required and nullable decimals: "numIdTransaccion",
        /// "numIdConcepto" and "numCantidad" must be present, while "numIdtransaccionParent" and
        /// "numCantidadDigitada" may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal) ?? false)
            {
                // Its two nested arrays, "detalleProduccion" and "condiciones", are each built in
                // full before "isValid" and "estadoValidar" are read.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData(typename, Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdTransaccion")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strIdDocumento")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto")), Deserialize_Decimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdtransaccionParent")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionConcepto")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strObservacionConcepto")), Deserialize_Decimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numCantidadDigitada")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numCantidad")), Deserialize_Int32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitPermiteDesctoComercial")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitDescuentoComercialManual")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "detalleProduccion")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "condiciones")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Nullable Decimal leaf. It shares the parser with the required version and differs only
        /// in returning null instead of throwing.
        /// </summary>
        private decimal? Deserialize_Decimal(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _decimalParser.Parse(obj.Value.GetDecimal());
        }
        
        /// <summary>
        /// Nullable Int leaf. For example, "intIdGrupoCondiciones": null gives null, while 5 gives
        /// 5 after GetInt32 and the Int parser.
        /// </summary>
        private int? Deserialize_Int32(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _intParser.Parse(obj.Value.GetInt32());
        }
        
        /// <summary>
        /// Reads "detalleProduccion" into a list. A detail line without production entries can send
        /// null or [], and the two give null and an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(element));
            }

            return list;
        }
        
        /// <summary>
        /// Builds one production entry. Its "numIdTransaccion", "numIdConceptoMaterial",
        /// "intIdUmConsumoEstandar", "intIdBodega" and "idFichatecnica" are required, and the
        /// strings and "itemMaterial" are optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("DocumentoDetalleBaseProduccion", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData(typename, Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdTransaccion")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConceptoMaterial")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "itemMaterial")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdUmConsumoEstandar")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idProduccion")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdBodega")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strIdDocumento")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idFichatecnica")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Builds the optional "itemMaterial" concept, the widest object in this result. The method
        /// throws on the first missing required boolean or int.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) ?? false)
            {
                // Nullable ints and decimals such as "intIdUM" or "numIdQuickList" become null
                // when absent. Any missing boolean here throws, because all of them are read as
                // required.
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData(typename, Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdConcepto")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strDescripcionConcepto")), Deserialize_Decimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdgrupoProducto")), Deserialize_Int32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdUM")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intTipoEspecialItem")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitEsMaterialDeEmpaque")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitPermiteDesctoComercial")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitTieneCondiciones_BR")), Deserialize_Int32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitSiempreEditar_BR")), Deserialize_Decimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdQuickList")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitGenerarOPAlvender")), Deserialize_Int32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdTiempo")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitCapturaPeso")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requiereRegistroHuesped")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "inactivo")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "requiereLote")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitProducido")), Deserialize_Int32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "idTagAdiciones")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "esTarifaHospedaje")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "bitDescuentoComercialManual")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strSearchKey")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "merlin_ConceptosFacturacion_Grupos")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Builds the optional group object, whose only field, "intIdGrupoCondiciones", is itself
        /// nullable. This means {"__typename":"Merlin_ConceptosFacturacion_Grupos"} alone is valid
        /// and yields a null id.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData(typename, Deserialize_Int32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Reads a detail line's "condiciones" into a list of Merlin_BR_Condiciones_x_Pedido data,
        /// with the same null and empty rules as the other array methods.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(element));
            }

            return list;
        }
        
        /// <summary>
        /// Builds one condition link. "numIdTransaccion" and "intIdCondicion" are required, while
        /// "strIdDocumento" and the nested item may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData(typename, Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strIdDocumento")), Deserialize_NonNullableDecimal(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "numIdTransaccion")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdCondicion")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "merlin_BR_Condiciones_Item")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Builds the linked condition item. Both ids and "isValid" are required, and
        /// "strCondicion" and "estadoValidar" may be null.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData(typename, Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdCondicion")), Deserialize_NonNullableInt32(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "intIdGrupoCondiciones")), Deserialize_String(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "strCondicion")), Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "estadoValidar")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// EstadoProceso build for a condition item. The type check and fields match the other
        /// estadoValidar methods.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename, Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias")));
            }

            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// EstadoProceso build for a detail line. Like the others, a missing or null value gives
        /// null, and a wrong "__typename" throws.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();

            if (typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename, Deserialize_NonNullableBoolean(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "isValid")), Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(StrawberryShake.Json.JsonElementExtensions.GetPropertyOrNull(obj, "listaInconsistencias")));
            }

            // As in every object method here, a present object with an unexpected "__typename"
            // fails the whole BuildData call rather than being skipped.
            throw new global::System.NotSupportedException();
        }
    }
}
