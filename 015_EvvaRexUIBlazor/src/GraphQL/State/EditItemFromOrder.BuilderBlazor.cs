using System.Collections.Generic;
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using EvvaRex.UI.Blazor.GraphQL;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Construye el resultado de EditItemFromOrder.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EditItemFromOrderBuilder : OperationResultBuilder<IEditItemFromOrderResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, TipoInconsistencia> _tipoInconsistenciaParser;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<decimal, decimal> _decimalParser;
        private readonly ILeafValueParser<int, int> _intParser;

        public EditItemFromOrderBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IEditItemFromOrderResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _tipoInconsistenciaParser = serializerResolver.GetLeafValueParser<string, TipoInconsistencia>("TipoInconsistencia") ?? throw new ArgumentException("No serializer for type `TipoInconsistencia` found.");
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ?? throw new ArgumentException("No serializer for type `String` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ?? throw new ArgumentException("No serializer for type `Boolean` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ?? throw new ArgumentException("No serializer for type `Decimal` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ?? throw new ArgumentException("No serializer for type `Int` found.");
        }

        protected override IOperationResultDataFactory<IEditItemFromOrderResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            HashSet<EntityId> updatedEntityIds = new HashSet<EntityId>();

            IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });

            return new EditItemFromOrderResultInfo(Deserialize_NonNullableIEditItemFromOrder_EditItemFromOrder(obj.GetPropertyOrNull("editItemFromOrder")), updatedEntityIds, snapshot!.Version);
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData Deserialize_NonNullableIEditItemFromOrder_EditItemFromOrder(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("DocumentoDetalleBase", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData(typename!, Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")), Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")), Deserialize_Decimal(obj.GetPropertyOrNull("numIdtransaccionParent")), Deserialize_String(obj.GetPropertyOrNull("strDescripcionConcepto")), Deserialize_String(obj.GetPropertyOrNull("strObservacionConcepto")), Deserialize_Decimal(obj.GetPropertyOrNull("numCantidadDigitada")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numCantidad")), Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitPermiteDesctoComercial")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDescuentoComercialManual")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(obj.GetPropertyOrNull("detalleProduccion")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(obj.GetPropertyOrNull("condiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private decimal Deserialize_NonNullableDecimal(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return this._decimalParser.Parse(obj.Value.GetDecimal());
        }

        private string? Deserialize_String(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return this._stringParser.Parse(obj.Value.GetString()!);
        }

        private decimal? Deserialize_Decimal(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return this._decimalParser.Parse(obj.Value.GetDecimal());
        }

        private int? Deserialize_Int32(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            return this._intParser.Parse(obj.Value.GetInt32());
        }

        private bool Deserialize_NonNullableBoolean(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return this._booleanParser.Parse(obj.Value.GetBoolean());
        }

        private IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            List<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData> list = new List<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData>();
            foreach (var element in obj.Value.EnumerateArray())
            {
                list.Add(IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(element)!);
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("DocumentoDetalleBaseProduccion", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData(typename!, Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConceptoMaterial")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(obj.GetPropertyOrNull("itemMaterial")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdUmConsumoEstandar")), Deserialize_String(obj.GetPropertyOrNull("idProduccion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdBodega")), Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("idFichatecnica")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("Merlin_ConceptosFacturacion", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData(typename!, Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdConcepto")), Deserialize_String(obj.GetPropertyOrNull("strDescripcionConcepto")), Deserialize_Decimal(obj.GetPropertyOrNull("numIdgrupoProducto")), Deserialize_Int32(obj.GetPropertyOrNull("intIdUM")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intTipoEspecialItem")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEsMaterialDeEmpaque")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitPermiteDesctoComercial")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitTieneCondiciones_BR")), Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSiempreEditar_BR")), Deserialize_Decimal(obj.GetPropertyOrNull("numIdQuickList")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGenerarOPAlvender")), Deserialize_Int32(obj.GetPropertyOrNull("intIdTiempo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCapturaPeso")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("requiereRegistroHuesped")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("inactivo")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("requiereLote")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitProducido")), Deserialize_Int32(obj.GetPropertyOrNull("idTagAdiciones")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("esTarifaHospedaje")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitDescuentoComercialManual")), Deserialize_String(obj.GetPropertyOrNull("strSearchKey")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(obj.GetPropertyOrNull("merlin_ConceptosFacturacion_Grupos")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private int Deserialize_NonNullableInt32(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return this._intParser.Parse(obj.Value.GetInt32());
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("Merlin_ConceptosFacturacion_Grupos", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData(typename!, Deserialize_Int32(obj.GetPropertyOrNull("intIdGrupoCondiciones")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData> list = new List<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData>();
            foreach (var element in obj.Value.EnumerateArray())
            {
                list.Add(IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(element)!);
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("Merlin_BR_Condiciones_x_Pedido", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData(typename!, Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")), Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("numIdTransaccion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(obj.GetPropertyOrNull("merlin_BR_Condiciones_Item")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("Merlin_BR_Condiciones_Item", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData(typename!, Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdCondicion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdGrupoCondiciones")), Deserialize_String(obj.GetPropertyOrNull("strCondicion")), Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(obj.GetPropertyOrNull("estadoValidar")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("EstadoProceso", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename!, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData> list = new List<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>();
            foreach (var element in obj.Value.EnumerateArray())
            {
                list.Add(IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(element)!);
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("InfoEstado", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData(typename!, Deserialize_String(obj.GetPropertyOrNull("descripcion")), Deserialize_NonNullableInt32(obj.GetPropertyOrNull("errorCode")), Deserialize_NonNullableTipoInconsistencia(obj.GetPropertyOrNull("tipo")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Deserialize_NonNullableTipoInconsistencia(
            JsonElement? obj)
        {
            if (obj is null)
            {
                throw new ArgumentNullException();
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new ArgumentNullException();
            }

            return this._tipoInconsistenciaParser.Parse(obj.Value.GetString()!)!;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return default;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return default;
            }

            string? typename = obj.Value.GetProperty("__typename").GetString();
            if (string.Equals("EstadoProceso", typename, StringComparison.Ordinal))
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData(typename!, Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isValid")), IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(obj.GetPropertyOrNull("listaInconsistencias")));
            }
            else
            {
                throw new NotSupportedException();
            }
        }
    }
}
