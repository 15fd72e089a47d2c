/*
 * Turns the data of the addCondicionToDetalle mutation response into a result-info object for
 * StrawberryShake's operation pipeline. BuildData is the entry point. It reads the entity store's
 * current snapshot version, then walks the response from the top down: the
 * Merlin_BR_Condiciones_x_Pedido object, its optional condition item, that item's optional
 * EstadoProceso, and the EstadoProceso's list of InfoEstado entries. Each object level is checked
 * by its __typename before its fields are read. Each scalar goes through a parser that the
 * constructor resolves once. Required fields that are missing or null raise ArgumentNullException,
 * while optional ones come back as null.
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
    /// <summary>
    /// BuildData overrides the base hook that receives the response's data element.
    /// ResultDataFactory is the factory the base class is given for producing the typed
    /// IAddCondicionToDetalleResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddCondicionToDetalleBuilder
        : OperationResultBuilder<IAddCondicionToDetalleResult>
    {
        /// <summary>
        /// Read only in BuildData, and there only to get the current snapshot version; this builder
        /// writes none of the mutation's data into the store.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        private readonly global::StrawberryShake.IEntityIdSerializer _idSerializer;
        /// <summary>
        /// Maps the wire string of the GraphQL TipoInconsistencia enum to the TipoInconsistencia
        /// type, for the tipo field of each InfoEstado.
        /// </summary>
        private readonly ILeafValueParser<System.String, TipoInconsistencia>
            _tipoInconsistenciaParser;
        private readonly ILeafValueParser<System.String, System.String> _stringParser;
        private readonly ILeafValueParser<System.Decimal, System.Decimal> _decimalParser;
        private readonly ILeafValueParser<System.Int32, System.Int32> _intParser;
        private readonly ILeafValueParser<System.Boolean, System.Boolean> _booleanParser;

        /// <summary>
        /// Every dependency is checked up front, so a client without the needed serializers fails
        /// at construction rather than in the middle of parsing a response. Each scalar parser is
        /// looked up by its GraphQL type name (TipoInconsistencia, String, Decimal, Int, Boolean).
        /// If the resolver returns null for any of them, construction stops with an
        /// ArgumentException naming that type.
        /// </summary>
        public AddCondicionToDetalleBuilder(
            global::StrawberryShake.IEntityStore entityStore,
            global::StrawberryShake.IEntityIdSerializer idSerializer,
            global::StrawberryShake.IOperationResultDataFactory<
                IAddCondicionToDetalleResult>
                resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<
                System.String, TipoInconsistencia>("TipoInconsistencia")
                ?? throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _stringParser = serializerResolver.GetLeafValueParser<System.String, System.String>("String")
                ?? throw new ArgumentException("No serializer for type `String` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<System.Decimal, System.Decimal>("Decimal")
                ?? throw new ArgumentException("No serializer for type `Decimal` found.");
            _intParser = serializerResolver.GetLeafValueParser<System.Int32, System.Int32>("Int")
                ?? throw new ArgumentException("No serializer for type `Int` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<System.Boolean, System.Boolean>("Boolean")
                ?? throw new ArgumentException("No serializer for type `Boolean` found.");
        }

        protected override global::StrawberryShake.IOperationResultDataFactory<
            IAddCondicionToDetalleResult>
            ResultDataFactory { get; }

        /// <summary>
        /// The updatedEntities set reaches the result with no entries, because nothing on this path
        /// writes entities to the store. The snapshot version still ties the result to the store
        /// state at build time.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(global::System.Text.Json.JsonElement obj)
        {
            HashSet<global::StrawberryShake.EntityId> updatedEntities = new();
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null;
            // Update is used only to reach the session's CurrentSnapshot. The snapshot!
            // dereference below assumes Update ran the delegate before returning; otherwise
            // snapshot would still be null and reading Version would throw NullReferenceException.
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            // The mutation field is required: if addCondicionToDetalle is absent or null, the
            // deserializer throws and no result info is produced.
            return new AddCondicionToDetalleResultInfo(
                Deserialize_NonNullableIAddCondicionToDetalle_AddCondicionToDetalle(
                    obj.GetPropertyOrNull("addCondicionToDetalle")), 
                updatedEntities,
                snapshot!.Version);
        }

        /// <summary>
        /// Reads the required root object of the mutation. A missing property and an explicit JSON
        /// null are checked separately, and both end in ArgumentNullException.
        /// </summary>
        private Merlin_BR_Condiciones_x_PedidoData
            Deserialize_NonNullableIAddCondicionToDetalle_AddCondicionToDetalle(
                global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            // GetProperty throws KeyNotFoundException when __typename is absent, so every object
            // at this level must carry it. The comparison is ordinal, so case must match exactly.
            System.String? __typename = obj?.GetProperty("__typename").GetString();
            if (__typename?.Equals("Merlin_BR_Condiciones_x_Pedido", System.StringComparison.Ordinal) == true)
            {
                return new Merlin_BR_Condiciones_x_PedidoData(
                    __typename,
                    Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                    Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")),
                    Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")),
                    Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
                        obj.GetPropertyOrNull("merlin_BR_Condiciones_Item")));
            }

            // Any other __typename, including a null one, ends here; there is no fallback type.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Optional string: an absent property or JSON null both yield null; otherwise the raw
        /// string goes through the String parser.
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

        /// <summary>
        /// Required decimal, used for numIdTransaccion; a missing or null value throws
        /// ArgumentNullException.
        /// </summary>
        private System.Decimal Deserialize_NonNullableDecimal(global::System.Text.Json.JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }

            if (obj?.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }

            // GetDecimal throws if the element is not a JSON number or cannot be represented as a
            // decimal. A value such as "12" sent as a string is therefore rejected before the
            // parser runs.
            return _decimalParser.Parse(obj.Value.GetDecimal());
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

            // GetInt32 throws FormatException when the number has a fraction or lies outside
            // Int32, for example an intIdCondicion of 3000000000 or 1.5.
            return _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Optional nested condition item: absent or null returns null. If present, its __typename
        /// must be Merlin_BR_Condiciones_Item or NotSupportedException is thrown. Its two IDs and
        /// isValid are required, while strCondicion and estadoValidar may be null.
        /// </summary>
        private Merlin_BR_Condiciones_ItemData?
            Deserialize_IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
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

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Required boolean. GetBoolean accepts only JSON true or false, so 0, 1 or "true" throw
        /// InvalidOperationException.
        /// </summary>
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

            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Optional EstadoProceso for the item: isValid is required, and listaInconsistencias may
        /// be missing or null.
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
        /// Keeps a missing or null list apart from an empty one: null input returns null, while []
        /// returns an empty list. Elements are read in array order, and a null element stays as a
        /// null entry; for example, [null, {InfoEstado}] gives two entries, the first null.
        /// EnumerateArray throws InvalidOperationException if the value is not an array.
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
        /// Each element arrives as a non-null JsonElement, so here only the Null-kind check can
        /// return null. descripcion is optional, while errorCode and tipo are required.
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

            // The enum arrives as a JSON string, and GetString throws InvalidOperationException
            // for any other kind. Turning the text into a TipoInconsistencia value is left to the
            // resolved parser.
            return _tipoInconsistenciaParser.Parse(obj.Value.GetString());
        }
    }
}
