namespace EvvaRex.UI.Blazor.GraphQL.State
{
    using global::System.Collections.Generic;
    using global::System;
    using global::System.Linq;
    using global::System.Threading;
    using global::StrawberryShake;
    using global::StrawberryShake.Json;
    using global::System.Text.Json;
    using global::System.CodeDom.Compiler;


    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByPlateBuilder
        : OperationResultBuilder<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, System.String> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Decimal, System.Decimal> _decimalParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.String, System.DateTimeOffset> _dateTimeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Boolean, System.Boolean> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<System.Int32, System.Int32> _intParser;

        public ParkingOpenPedidoByPlateBuilder(
           IEntityStore entityStore,
           IEntityIdSerializer idSerializer,
           IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateResult> resultDataFactory,
           global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new System.ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<System.String, System.String>("String") ?? throw new System.ArgumentException("No serializer for type `String` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<System.Decimal, System.Decimal>("Decimal") ?? throw new System.ArgumentException("No serializer for type `Decimal` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<System.String, System.DateTimeOffset>("DateTime") ?? throw new System.ArgumentException("No serializer for type `DateTime` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<System.Boolean, System.Boolean>("Boolean") ?? throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<System.Int32, System.Int32>("Int") ?? throw new System.ArgumentException("No serializer for type `Int` found.");
        }

        protected override IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateResult> ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            var updatedEntities = new System.Collections.Generic.HashSet<EntityId>();
            IEntityStoreSnapshot? snapshot = null;
            _entityStore.Update(session => snapshot = session.CurrentSnapshot);
            var resultData = new ParkingOpenPedidoByPlateResultInfo(
                Deserialize_IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate(obj.GetPropertyOrNull("parkingOpenPedidoByPlate")),
                updatedEntities,
                snapshot!.Version);

            return resultData;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData? Deserialize_IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var shopTypeName = obj.Value.GetProperty("__typename").GetString();
            if (shopTypeName?.Equals("ParkingOpenSessionInfo", StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData(shopTypeName
                , Deserialize_String(obj.GetPropertyOrNull("strIdDocumento"))
                , Deserialize_String(obj.GetPropertyOrNull("strIdDocumentoFinal"))
                , Deserialize_String(obj.GetPropertyOrNull("strPlaca"))
                , Deserialize_DateTimeOffset(obj.GetPropertyOrNull("datEntrada"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSalidaGratuita"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSesionCerrada"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitRequiereCobroOperador"))
                , Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(obj.GetPropertyOrNull("cargo"))
                , Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(obj.GetPropertyOrNull("mediosPago"))
                );
            }

            throw new System.NotSupportedException();
        }

        private System.String? Deserialize_String(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _stringParser.Parse(obj.Value.GetString())!;
        }

        private System.DateTimeOffset? Deserialize_DateTimeOffset(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            return _dateTimeParser.Parse(obj.Value.GetString())!;
        }

        private System.Boolean Deserialize_NonNullableBoolean(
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

            return _booleanParser.Parse(obj.Value.GetBoolean())!;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData? Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var shopTypeName = obj.Value.GetProperty("__typename").GetString();
            if (shopTypeName?.Equals("ParkingCargoResult", StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData(shopTypeName
                , Deserialize_NonNullableInt32(obj.GetPropertyOrNull("minutosEstacionados"))
                , Deserialize_NonNullableInt32(obj.GetPropertyOrNull("minutosFacturables"))
                , Deserialize_NonNullableInt32(obj.GetPropertyOrNull("periodosTarifa"))
                , Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("valorUnitarioPeriodo"))
                , Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("montoCargo"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCortesiaReduceCargo"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCortesiaVistaPrevia"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaEntradaSinFactura"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaSalidaSinFactura"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaExpiradaDespuesFacturaPos"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCargoPendienteSinFactura"))
                );
            }

            throw new System.NotSupportedException();
        }

        private System.Int32 Deserialize_NonNullableInt32(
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

            return _intParser.Parse(obj.Value.GetInt32())!;
        }

        private System.Decimal Deserialize_NonNullableDecimal(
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

            return _decimalParser.Parse(obj.Value.GetDecimal())!;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData?>? Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            
                var mediosPagoList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData?>();
                foreach (var element in obj.Value.EnumerateArray())
                {
                    mediosPagoList.Add(Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(element));
                }

                return mediosPagoList;
            
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData? Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(
            JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }

            var shopTypeName = obj.Value.GetProperty("__typename").GetString();
            if (shopTypeName?.Equals("ParkingMedioPagoOption", StringComparison.Ordinal) == true)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData(shopTypeName
                , Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdmedioPago"))
                , Deserialize_String(obj.GetPropertyOrNull("strDescripcionMedioPago"))
                , Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEfectivo"))
                );
            }

            throw new System.NotSupportedException();
        }
    }
}
