using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Json;
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByStrIdDocumentoBuilder : OperationResultBuilder<IParkingOpenPedidoByStrIdDocumentoResult>
    {
        private readonly IEntityStore _entityStore;
        private readonly IEntityIdSerializer _idSerializer;
        private readonly ILeafValueParser<string, string> _stringParser;
        private readonly ILeafValueParser<decimal, decimal> _decimalParser;
        private readonly ILeafValueParser<string, System.DateTimeOffset> _dateTimeParser;
        private readonly ILeafValueParser<bool, bool> _booleanParser;
        private readonly ILeafValueParser<int, int> _intParser;
        public ParkingOpenPedidoByStrIdDocumentoBuilder(
            IEntityStore entityStore,
            IEntityIdSerializer idSerializer,
            IOperationResultDataFactory<IParkingOpenPedidoByStrIdDocumentoResult> resultDataFactory,
            ISerializerResolver serializerResolver)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
            _idSerializer = idSerializer ?? throw new ArgumentNullException(nameof(idSerializer));
            ResultDataFactory = resultDataFactory ?? throw new ArgumentNullException(nameof(resultDataFactory));
            _stringParser = serializerResolver.GetLeafValueParser<string, string>("String") ??  throw new System.ArgumentException("No serializer for type `String` found.");
            _decimalParser = serializerResolver.GetLeafValueParser<decimal, decimal>("Decimal") ??  throw new System.ArgumentException("No serializer for type `Decimal` found.");
            _dateTimeParser = serializerResolver.GetLeafValueParser<string, System.DateTimeOffset>("DateTime") ??  throw new System.ArgumentException("No serializer for type `DateTime` found.");
            _booleanParser = serializerResolver.GetLeafValueParser<bool, bool>("Boolean") ??  throw new System.ArgumentException("No serializer for type `Boolean` found.");
            _intParser = serializerResolver.GetLeafValueParser<int, int>("Int") ??  throw new System.ArgumentException("No serializer for type `Int` found.");
        }

        protected override IOperationResultDataFactory<IParkingOpenPedidoByStrIdDocumentoResult>
            ResultDataFactory { get; }

        protected override IOperationResultDataInfo BuildData(JsonElement obj)
        {
            HashSet<EntityId> entityIds = new();
            IEntityStoreSnapshot snapshot = null!;
            _entityStore.Update(session =>
            {
                snapshot = session.CurrentSnapshot;
            });
            return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenPedidoByStrIdDocumentoResultInfo(
                Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento(
                    obj.GetPropertyOrNull("parkingOpenPedidoByStrIdDocumento")),
                entityIds,
                snapshot.Version);
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData?
            Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            switch(obj.Value.GetProperty("__typename").GetString())
            {
                case "ParkingOpenSessionInfo":
                    {
                        return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData(
                            "ParkingOpenSessionInfo",
                            Deserialize_String(obj.GetPropertyOrNull("strIdDocumento")),
                            Deserialize_String(obj.GetPropertyOrNull("strIdDocumentoFinal")),
                            Deserialize_String(obj.GetPropertyOrNull("strPlaca")),
                            Deserialize_DateTimeOffset(obj.GetPropertyOrNull("datEntrada")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSalidaGratuita")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitSesionCerrada")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitRequiereCobroOperador")),
                            Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(
                                obj.GetPropertyOrNull("cargo")),
                            Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(
                                obj.GetPropertyOrNull("mediosPago")));
                    }

                default: throw new NotSupportedException();
            }
        }

        private string?
            Deserialize_String(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            return _stringParser.Parse(obj.Value.GetString()!);
        }

        private System.DateTimeOffset?
            Deserialize_DateTimeOffset(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            return _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        private bool
            Deserialize_NonNullableBoolean(
                JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _booleanParser.Parse(obj.Value.GetBoolean());
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData?
            Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            switch(obj.Value.GetProperty("__typename").GetString())
            {
                case "ParkingCargoResult":
                    {
                        return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData(
                            "ParkingCargoResult",
                            Deserialize_NonNullableInt32(obj.GetPropertyOrNull("minutosEstacionados")),
                            Deserialize_NonNullableInt32(obj.GetPropertyOrNull("minutosFacturables")),
                            Deserialize_NonNullableInt32(obj.GetPropertyOrNull("periodosTarifa")),
                            Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("valorUnitarioPeriodo")),
                            Deserialize_NonNullableDecimal(obj.GetPropertyOrNull("montoCargo")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCortesiaReduceCargo")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCortesiaVistaPrevia")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaEntradaSinFactura")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaSalidaSinFactura")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitGraciaExpiradaDespuesFacturaPos")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitCargoPendienteSinFactura")));
                    }

                default: throw new NotSupportedException();
            }
        }

        private int
            Deserialize_NonNullableInt32(
                JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _intParser.Parse(obj.Value.GetInt32());
        }

        private decimal
            Deserialize_NonNullableDecimal(
                JsonElement? obj)
        {
            if (obj is null)
            {
                throw new System.ArgumentNullException();
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            return _decimalParser.Parse(obj.Value.GetDecimal());
        }

        private IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData>?
            Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            List<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData> list = new();
            foreach (JsonElement element in obj.Value.EnumerateArray())
            {
                list.Add(Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(element)!);
            }
            return list;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData?
            Deserialize_IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(
                JsonElement? obj)
        {
            if (obj is null)
            {
                return null;
            }
            if(obj.Value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            switch(obj.Value.GetProperty("__typename").GetString())
            {
                case "ParkingMedioPagoOption":
                    {
                        return new global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData(
                            "ParkingMedioPagoOption",
                            Deserialize_NonNullableInt32(obj.GetPropertyOrNull("intIdmedioPago")),
                            Deserialize_String(obj.GetPropertyOrNull("strDescripcionMedioPago")),
                            Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("bitEfectivo")));
                    }

                default: throw new NotSupportedException();
            }
        }
    }
}
