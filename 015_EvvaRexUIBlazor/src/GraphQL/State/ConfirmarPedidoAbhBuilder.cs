/*
 * Turns the JSON data of a confirmarPedidoAbh GraphQL response into an immutable InfoUbicacionData
 * tree and pairs it with the entity store's current snapshot version. BuildData is the entry
 * point: it reads the version, then passes the "confirmarPedidoAbh" element to the root
 * deserializer, which descends through nested Deserialize_* helpers, one per field shape. Object
 * helpers choose their data type by the exact "__typename" string, and leaf helpers route raw
 * values through the scalar and enum parsers fetched once in the constructor. The entity store is
 * only read, never written, so the updated-entity set handed on is empty.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbhBuilder : OperationResultBuilder<IConfirmarPedidoAbhResult>
    {
        /// <summary>
        /// Used here only to read the current snapshot version in BuildData; no entity from this
        /// response is stored in it.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        /// <summary>
        /// Each parser pair reads as &lt;raw JSON type, .NET type&gt;, so string-backed parsers are
        /// fed GetString results and the others get GetInt32, GetDecimal or GetBoolean results.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, Modules> _modulesParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<decimal, decimal> _decimalParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, global::System.DateTimeOffset> _dateTimeParser;

        /// <summary>
        /// All four dependencies are checked once here, so a misconfigured container fails at
        /// construction rather than while a response is being read.
        /// </summary>
        public ConfirmarPedidoAbhBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new global::System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            // The resolver is asked by GraphQL type name; a null result throws ArgumentException,
            // so every parser field is non-null after the constructor returns.
            _modulesParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.Modules>("Modules") ?? throw new global::System.ArgumentException("No serializer for type `Modules` found.");
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ?? throw new global::System.ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new global::System.ArgumentException("No serializer for type `Decimal` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
        }

        /// <summary>
        /// Exposed to the base builder, which turns the ResultInfo built below into the public
        /// result object.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhResult> ResultDataFactory { get; }

        /// <summary>
        /// Receives the response's "data" object; the result is the deserialized root plus
        /// bookkeeping for the entity store.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            // Nothing in this builder adds to the set, so the ResultInfo always reports no updated
            // entities.
            var updatedEntities = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();
            IEntityStoreSnapshot? snapshot = null;
            // The lambda only captures the session's current snapshot; the version is read after
            // Update returns, so it relies on the callback having run by then, which the
            // null-forgiving operator below assumes.
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            // A missing or null "confirmarPedidoAbh" field makes the root deserializer throw, so a
            // result is built only when the mutation returned an object.
            return new global::EvvaRex.UI.Blazor.GraphQL.State.ConfirmarPedidoAbhResultInfo(Deserialize_NonNullableIConfirmarPedidoAbh_ConfirmarPedidoAbh(obj.GetPropertyOrNull("confirmarPedidoAbh")), updatedEntities, snapshot!.Version); 
        }

        /// <summary>
        /// The root field is non-nullable, so both a missing element and an explicit JSON null
        /// throw ArgumentNullException instead of producing a null result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoUbicacionData Deserialize_NonNullableIConfirmarPedidoAbh_ConfirmarPedidoAbh(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            string __typename;
            global::System.Text.Json.JsonElement obj_;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                // GetProperty throws KeyNotFoundException when "__typename" is absent, so the
                // query must request it for this object to be read at all.
                __typename = (obj_ = obj.Value).GetProperty("__typename").GetString()!;
            }

            // Matching is ordinal and case-sensitive; for example "infoUbicacion" would not match
            // and would fall through to NotSupportedException.
            if (__typename?.Equals("InfoUbicacion", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoUbicacionData
                (
                    __typename: __typename,
                    idUltimaFactura: Deserialize_String(obj.GetPropertyOrNull("idUltimaFactura")),
                    isValid: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    estadoValidar: Deserialize_IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")),
                    ubicacion: Deserialize_IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion(obj.GetPropertyOrNull("ubicacion"))
                );
            }
    
            // Any __typename other than InfoUbicacion reaches here, so a new server type for this
            // field needs its own branch above.
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Nullable string reader: an absent element and a JSON null both give null; any other
        /// value must be a JSON string, since GetString throws InvalidOperationException on numbers
        /// or booleans.
        /// </summary>
        private string? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            else
            {
                return _stringParser.Parse(obj.Value.GetString()!);
            }
        }

        /// <summary>
        /// Non-null counterpart of the nullable readers: absence and JSON null both throw
        /// ArgumentNullException rather than defaulting to false.
        /// </summary>
        private bool Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                // GetBoolean accepts only JSON true or false; a quoted "true" throws
                // InvalidOperationException.
                return _booleanParser.Parse(obj.Value.GetBoolean());
            }
        }

        /// <summary>
        /// Nullable object field: absence or JSON null yields null, otherwise the object must carry
        /// "__typename" equal to "EstadoProceso".
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? Deserialize_IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            string __typename;
            global::System.Text.Json.JsonElement obj_;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            else
            {
                __typename = (obj_ = obj.Value).GetProperty("__typename").GetString()!;
            }

            if (__typename?.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData
                (
                    __typename: __typename,
                    isValid: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    listaInconsistencias: Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias"))
                );
            }
    
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// A null or absent list gives null, not an empty list; an empty JSON array gives an empty
        /// list, so callers can tell the two apart.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            else
            {
                var list = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>();
                // EnumerateArray throws InvalidOperationException if the value is not a JSON
                // array; element order is kept, e.g. [a, b] becomes a list of two entries in that
                // order.
                foreach (global::System.Text.Json.JsonElement element in obj.Value.EnumerateArray())
                {
                    list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(element));
                }

                return list; 
            }
        }

        /// <summary>
        /// Reads one inconsistency; a JSON null entry in the array comes back as null and is still
        /// added to the list, keeping positions aligned with the response.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            string __typename;
            global::System.Text.Json.JsonElement obj_;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            else
            {
                __typename = (obj_ = obj.Value).GetProperty("__typename").GetString()!;
            }

            if (__typename?.Equals("InfoEstado", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData
                (
                    __typename: __typename,
                    descripcion: Deserialize_String(obj.GetPropertyOrNull("descripcion")),
                    errorCode: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")),
                    tipo: Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo"))
                );
            }
    
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Used for non-nullable Int fields such as errorCode and intIdMesa; absence or JSON null
        /// throws instead of giving 0.
        /// </summary>
        private int Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                // GetInt32 throws FormatException for values outside int range or with a fraction,
                // e.g. 3.5 or 3000000000.
                return _intParser.Parse(obj.Value.GetInt32());
            }
        }

        /// <summary>
        /// The enum arrives as a JSON string and is mapped by _tipoInconsistenciaParser; a null or
        /// absent value throws because the field is non-nullable.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                return _tipoInconsistenciaParser.Parse(obj.Value.GetString()!);
            }
        }

        /// <summary>
        /// Reads the location object; it alone among the nested fields uses the decimal and
        /// DateTime parsers, and it requires "__typename" equal to "Merlin_BR_Mesas".
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData? Deserialize_IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            string __typename;
            global::System.Text.Json.JsonElement obj_;
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            else
            {
                __typename = (obj_ = obj.Value).GetProperty("__typename").GetString()!;
            }

            // Every non-nullable field below must be present and non-null or the whole response
            // fails, while the string fields and the three Deserialize_Int32 fields may be null.
            if (__typename?.Equals("Merlin_BR_Mesas", global::System.StringComparison.Ordinal) ?? false)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData
                (
                    __typename: __typename,
                    intIdMesa: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdMesa")),
                    intIdUbicacion: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUbicacion")),
                    strNombreMesa: Deserialize_String(obj.GetPropertyOrNull("strNombreMesa")),
                    bitAbierta: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitAbierta")),
                    bitBloqueada: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitBloqueada")),
                    bitDomicilio: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDomicilio")),
                    bitFacturada: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitFacturada")),
                    numIdTercero: Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTercero")),
                    strUsuarioBloquea: Deserialize_String(obj.GetPropertyOrNull("strUsuarioBloquea")),
                    strEstacionBloquea: Deserialize_String(obj.GetPropertyOrNull("strEstacionBloquea")),
                    strIdBloqueo: Deserialize_String(obj.GetPropertyOrNull("strIdBloqueo")),
                    datFechaUltimoCambio: Deserialize_NonNullableDateTimeOffset(obj.GetPropertyOrNull("datFechaUltimoCambio")),
                    intNumeroPersonasReales: Deserialize_Int32(obj.GetPropertyOrNull("intNumeroPersonasReales")),
                    tagEstado: Deserialize_Int32(obj.GetPropertyOrNull("tagEstado")),
                    tagTipoUbicacion: Deserialize_Int32(obj.GetPropertyOrNull("tagTipoUbicacion")),
                    esSeleccionable: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esSeleccionable")),
                    colorDelModo: Deserialize_String(obj.GetPropertyOrNull("colorDelModo")),
                    locked: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("locked")),
                    lockedFor: Deserialize_String(obj.GetPropertyOrNull("lockedFor")),
                    lockedFrom: Deserialize_String(obj.GetPropertyOrNull("lockedFrom")),
                    lockId: Deserialize_String(obj.GetPropertyOrNull("lockId"))
                );
            }
    
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Non-nullable decimal reader; absence or JSON null throws ArgumentNullException.
        /// </summary>
        private decimal Deserialize_NonNullableDecimal(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                // GetDecimal takes a JSON number, e.g. 12 becomes 12m; a quoted number throws
                // InvalidOperationException.
                return _decimalParser.Parse(obj.Value.GetDecimal());
            }
        }

        /// <summary>
        /// DateTime values travel as JSON strings and _dateTimeParser turns them into a
        /// DateTimeOffset; absence or JSON null throws.
        /// </summary>
        private global::System.DateTimeOffset Deserialize_NonNullableDateTimeOffset(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new global::System.ArgumentNullException();
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new global::System.ArgumentNullException();
            }
            else
            {
                return _dateTimeParser.Parse(obj.Value.GetString()!);
            }
        }

        /// <summary>
        /// Nullable Int reader for fields such as tagEstado: absent or JSON null gives null, 7
        /// gives 7, and a non-integer number still throws from GetInt32.
        /// </summary>
        private int? Deserialize_Int32(global::System.Text.Json.JsonElement? obj)
        {
            if (obj == null)
            {
                return null;
            }

            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            else
            {
                return _intParser.Parse(obj.Value.GetInt32());
            }
        }
    }
}
