/*
 * Builds the result for the updateCondicion mutation, whose data is a single
 * Merlin_BR_Condiciones_Item object. BuildData captures the entity store's current snapshot
 * version. It then deserializes the item, its optional EstadoProceso and that state's list of
 * InfoEstado entries, checking each object's __typename before reading its fields. Required
 * scalars that are missing or null throw ArgumentNullException, and optional ones become null. An
 * unexpected __typename throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UpdateCondicionBuilder
        : OperationResultBuilder<IUpdateCondicionResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<System.String, TipoInconsistencia>
            _tipoInconsistenciaParser;
        private readonly ILeafValueParser<System.Int32, System.Int32> _intParser;
        private readonly ILeafValueParser<System.String, System.String> _stringParser;
        private readonly ILeafValueParser<System.Boolean, System.Boolean> _booleanParser;

        /// <summary>
        /// Resolves the TipoInconsistencia, Int, String and Boolean parsers once, by GraphQL type
        /// name. Any parser the resolver cannot supply aborts construction with an
        /// ArgumentException, and null store, ID serializer or factory arguments throw
        /// ArgumentNullException.
        /// </summary>
        public UpdateCondicionBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<
                IUpdateCondicionResult>
                resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<
                System.String, TipoInconsistencia>("TipoInconsistencia")
                ?? throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _intParser = serializerResolver.GetLeafValueParser<System.Int32, System.Int32>("Int")
                ?? throw new ArgumentException("No serializer for type `Int` found.");
            _stringParser = serializerResolver.GetLeafValueParser<System.String, System.String>("String")
                ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<System.Boolean, System.Boolean>("Boolean")
                ?? throw new ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<
            IUpdateCondicionResult>
            ResultDataFactory { get; }

        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            HashSet<global::StrawberryShake.EntityId> updatedEntities = new();
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null;
            // Update is used only to read CurrentSnapshot, and the later snapshot! relies on the
            // delegate having run before Update returns. The updatedEntities set is passed on with
            // no entries, because nothing is written into the store here.
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            // updateCondicion is required; absent or null data throws before any result info
            // exists.
            return new UpdateCondicionResultInfo(
                Deserialize_NonNullableIUpdateCondicion_UpdateCondicion(obj.GetPropertyOrNull("updateCondicion")), 
                updatedEntities,
                snapshot!.Version);
        }

        /// <summary>
        /// At the root, a missing or null item is an error rather than null. intIdCondicion,
        /// intIdGrupoCondiciones and isValid must be present, while strCondicion and estadoValidar
        /// are optional.
        /// </summary>
        private Merlin_BR_Condiciones_ItemData
            Deserialize_NonNullableIUpdateCondicion_UpdateCondicion(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            // A missing __typename makes GetProperty throw KeyNotFoundException; the match is
            // ordinal and case-sensitive.
            System.String? __typename = obj?.GetProperty("__typename").GetString();
            if (__typename?.Equals("Merlin_BR_Condiciones_Item", System.StringComparison.Ordinal) == true)
            {
                return new Merlin_BR_Condiciones_ItemData(
                    __typename,
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdGrupoCondiciones")),
                    Deserialize_String(obj.GetPropertyOrNull("strCondicion")),
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
                        obj.GetPropertyOrNull("estadoValidar")));
            }

            // Reached for any other type name, or for a null __typename.
            throw new System.NotSupportedException();
        }

        private System.Int32 Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            // GetInt32 throws FormatException for fractions or for values outside Int32, for
            // example an errorCode of 2147483648.
            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Optional string: a missing property and an explicit JSON null both become null.
        /// </summary>
        private System.String? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString());
        }

        private System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            // Only JSON true or false are accepted; any other kind makes GetBoolean throw
            // InvalidOperationException.
            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Optional EstadoProceso: returns null when estadoValidar is absent or null. Otherwise it
        /// requires the __typename EstadoProceso and a non-null isValid.
        /// </summary>
        private EstadoProcesoData?
            Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
                global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            System.String? __typename = obj?.GetProperty("__typename").GetString();
            if (__typename?.Equals("EstadoProceso", System.StringComparison.Ordinal) == true)
            {
                return new EstadoProcesoData(
                    __typename,
                    Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                        obj.GetPropertyOrNull("listaInconsistencias")));
            }

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// A missing or null list returns null, and [] returns an empty list. A null element
        /// becomes a null entry, so [null, {InfoEstado}] yields a two-entry list whose first entry
        /// is null. A non-array value makes EnumerateArray throw InvalidOperationException.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<
            InfoEstadoData?>?
            Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            var items = new List<InfoEstadoData?>();
            foreach (var item in obj.Value.EnumerateArray())
            {
                items.Add(
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
                        item));
            }

            return items;
        }

        /// <summary>
        /// Array elements come in as non-null JsonElements, so only the JSON-null check can yield
        /// null here. descripcion is optional, while errorCode and tipo are required.
        /// </summary>
        private InfoEstadoData?
            Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
                global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }

            System.String? __typename = obj?.GetProperty("__typename").GetString();
            if (__typename?.Equals("InfoEstado", System.StringComparison.Ordinal) == true)
            {
                return new InfoEstadoData(
                    __typename,
                    Deserialize_String(obj.GetPropertyOrNull("descripcion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")),
                    Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));
            }

            throw new System.NotSupportedException();
        }

        private TipoInconsistencia
            Deserialize_NonNullableTipoInconsistencia(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            // tipo must be a JSON string, since GetString throws InvalidOperationException
            // otherwise. Turning the text into a TipoInconsistencia value is up to the resolved
            // parser.
            return _tipoInconsistenciaParser.Parse(obj.Value.GetString());
        }
    }
}
