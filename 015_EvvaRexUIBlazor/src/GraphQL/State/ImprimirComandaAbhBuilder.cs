/*
 * Turns the JSON data of an imprimirComandaAbh GraphQL response into an EstadoProcesoData holding
 * a validity flag and an optional list of inconsistencies, and pairs it with the entity store's
 * snapshot version. BuildData reads the version, then passes the "imprimirComandaAbh" element down
 * through the root, list, element and leaf Deserialize_* helpers. Object helpers check the exact
 * "__typename" string, and leaf helpers convert raw values with the parsers looked up in the
 * constructor. The store is only read, so the updated-entity set handed on is empty.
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
    public class ImprimirComandaAbhBuilder : OperationResultBuilder<IImprimirComandaAbhResult>
    {
        /// <summary>
        /// Consulted only to capture the current snapshot version; this builder writes no entities.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, PrintVersionOptions> _printVersionOptionsParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<string, string> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<int, int> _intParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<bool, bool> _booleanParser;

        /// <summary>
        /// Null dependencies throw ArgumentNullException, and any parser the resolver cannot supply
        /// throws ArgumentException, so failures surface before any response is read.
        /// </summary>
        public ImprimirComandaAbhBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbhResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new global::System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new global::System.ArgumentNullException(nameof(resultDataFactory));
            // Lookup is by GraphQL type name; each parser field is guaranteed non-null once the
            // constructor completes.
            _printVersionOptionsParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions>("PrintVersionOptions") ?? throw new global::System.ArgumentException("No serializer for type `PrintVersionOptions` found.");
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia>("TipoInconsistencia") ?? throw new global::System.ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbhResult> ResultDataFactory { get; }

        /// <summary>
        /// Receives the response's "data" object and returns the root data, an empty updated-entity
        /// set and the snapshot version.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            var updatedEntities = new global::System.Collections.Generic.HashSet<global::StrawberryShake.EntityId>();
            IEntityStoreSnapshot? snapshot = null;
            // The callback only records CurrentSnapshot; the null-forgiving use of snapshot below
            // assumes Update has run it before returning.
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            return new global::EvvaRex.UI.Blazor.GraphQL.State.ImprimirComandaAbhResultInfo(Deserialize_NonNullableIImprimirComandaAbh_ImprimirComandaAbh(obj.GetPropertyOrNull("imprimirComandaAbh")), updatedEntities, snapshot!.Version); 
        }

        /// <summary>
        /// The root field is non-nullable, so a missing element or JSON null throws
        /// ArgumentNullException and no result is produced.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData Deserialize_NonNullableIImprimirComandaAbh_ImprimirComandaAbh(global::System.Text.Json.JsonElement? obj)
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
                // GetProperty throws KeyNotFoundException if the object lacks "__typename", so
                // that field has to be part of the selection.
                __typename = (obj_ = obj.Value).GetProperty("__typename").GetString()!;
            }

            // Ordinal, case-sensitive match; any other type name, such as "estadoProceso", ends in
            // NotSupportedException.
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
        /// Absence and JSON null both throw; only JSON true or false are accepted, since GetBoolean
        /// throws on anything else.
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
                return _booleanParser.Parse(obj.Value.GetBoolean());
            }
        }

        /// <summary>
        /// Null or absent gives null while [] gives an empty list; elements keep their response
        /// order.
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
                // EnumerateArray throws InvalidOperationException when the value is not a JSON
                // array.
                foreach (global::System.Text.Json.JsonElement element in obj.Value.EnumerateArray())
                {
                    list.Add(Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(element));
                }

                return list; 
            }
        }

        /// <summary>
        /// A JSON null entry becomes a null item in the list; an object must have "__typename"
        /// equal to "InfoEstado". For example
        /// {"__typename":"InfoEstado","descripcion":null,"errorCode":3,...} gives descripcion null
        /// and errorCode 3.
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

            // descripcion may be null, but errorCode and tipo are required, so a missing one
            // throws for the whole response.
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
        /// Absent or JSON null gives null; otherwise the value must be a JSON string or GetString
        /// throws InvalidOperationException.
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
        /// Non-nullable: absence or JSON null throws rather than giving 0, and GetInt32 throws
        /// FormatException for fractions or out-of-range numbers.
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
                return _intParser.Parse(obj.Value.GetInt32());
            }
        }

        /// <summary>
        /// The enum is read as a JSON string and mapped by _tipoInconsistenciaParser; a missing or
        /// null value throws because the field is required.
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
    }
}
