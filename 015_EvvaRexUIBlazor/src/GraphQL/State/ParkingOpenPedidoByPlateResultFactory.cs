using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByPlateResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenPedidoByPlateResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingOpenPedidoByPlateResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateResult);

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenPedidoByPlateResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenPedidoByPlateResultInfo typedInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenPedidoByPlateResult(
                    MapIParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate(
                        typedInfo.ParkingOpenPedidoByPlate, snapshot));
            }

            throw new global::System.ArgumentException("ParkingOpenPedidoByPlateResultInfo expected.");
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate?
        MapIParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate? retVal = default;
            if (data?.__typename.Equals("ParkingOpenSessionInfo", global::System.StringComparison.Ordinal) ==  true)
            {
                string? vStrIdDocumento = data.StrIdDocumento;
                string? vStrIdDocumentoFinal = data.StrIdDocumentoFinal;
                string? vStrPlaca = data.StrPlaca;
                global::System.DateTimeOffset? vDatEntrada = data.DatEntrada;
                bool? vBitSalidaGratuitaBoolNull = data.BitSalidaGratuita;

                if (vBitSalidaGratuitaBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitSalidaGratuita = (bool)vBitSalidaGratuitaBoolNull;
                bool? vBitSesionCerradaBoolNull = data.BitSesionCerrada;

                if (vBitSesionCerradaBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitSesionCerrada = (bool)vBitSesionCerradaBoolNull;
                bool? vBitRequiereCobroOperadorBoolNull = data.BitRequiereCobroOperador;

                if (vBitRequiereCobroOperadorBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitRequiereCobroOperador = (bool)vBitRequiereCobroOperadorBoolNull;

                retVal = new ParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo(
                    vStrIdDocumento, vStrIdDocumentoFinal, vStrPlaca, vDatEntrada, vBitSalidaGratuita,
                    vBitSesionCerrada, vBitRequiereCobroOperador, MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(
                        data.Cargo, snapshot), MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(
                            data.MediosPago, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo?
        MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo? retVal = default;
            if (data?.__typename.Equals("ParkingCargoResult", global::System.StringComparison.Ordinal) ==  true)
            {
                int? vMinutosEstacionadosIntNull = data.MinutosEstacionados;

                if (vMinutosEstacionadosIntNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                int vMinutosEstacionados = (int)vMinutosEstacionadosIntNull;
                int? vMinutosFacturablesIntNull = data.MinutosFacturables;

                if (vMinutosFacturablesIntNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                int vMinutosFacturables = (int)vMinutosFacturablesIntNull;
                int? vPeriodosTarifaIntNull = data.PeriodosTarifa;

                if (vPeriodosTarifaIntNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                int vPeriodosTarifa = (int)vPeriodosTarifaIntNull;
                decimal? vValorUnitarioPeriodoDecimalNull = data.ValorUnitarioPeriodo;

                if (vValorUnitarioPeriodoDecimalNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                decimal vValorUnitarioPeriodo = (decimal)vValorUnitarioPeriodoDecimalNull;
                decimal? vMontoCargoDecimalNull = data.MontoCargo;

                if (vMontoCargoDecimalNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                decimal vMontoCargo = (decimal)vMontoCargoDecimalNull;
                bool? vBitCortesiaReduceCargoBoolNull = data.BitCortesiaReduceCargo;

                if (vBitCortesiaReduceCargoBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitCortesiaReduceCargo = (bool)vBitCortesiaReduceCargoBoolNull;
                bool? vBitCortesiaVistaPreviaBoolNull = data.BitCortesiaVistaPrevia;

                if (vBitCortesiaVistaPreviaBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitCortesiaVistaPrevia = (bool)vBitCortesiaVistaPreviaBoolNull;
                bool? vBitGraciaEntradaSinFacturaBoolNull = data.BitGraciaEntradaSinFactura;

                if (vBitGraciaEntradaSinFacturaBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitGraciaEntradaSinFactura = (bool)vBitGraciaEntradaSinFacturaBoolNull;
                bool? vBitGraciaSalidaSinFacturaBoolNull = data.BitGraciaSalidaSinFactura;

                if (vBitGraciaSalidaSinFacturaBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitGraciaSalidaSinFactura = (bool)vBitGraciaSalidaSinFacturaBoolNull;
                bool? vBitGraciaExpiradaDespuesFacturaPosBoolNull = data.BitGraciaExpiradaDespuesFacturaPos;

                if (vBitGraciaExpiradaDespuesFacturaPosBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitGraciaExpiradaDespuesFacturaPos = (bool)vBitGraciaExpiradaDespuesFacturaPosBoolNull;
                bool? vBitCargoPendienteSinFacturaBoolNull = data.BitCargoPendienteSinFactura;

                if (vBitCargoPendienteSinFacturaBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitCargoPendienteSinFactura = (bool)vBitCargoPendienteSinFacturaBoolNull;

                retVal = new ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult(
                    vMinutosEstacionados, vMinutosFacturables, vPeriodosTarifa, vValorUnitarioPeriodo,
                    vMontoCargo, vBitCortesiaReduceCargo, vBitCortesiaVistaPrevia, vBitGraciaEntradaSinFactura,
                    vBitGraciaSalidaSinFactura, vBitGraciaExpiradaDespuesFacturaPos, vBitCargoPendienteSinFactura);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago>?
        MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return default;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago>();
            foreach (var item in list)
            {
                retVal.Add(MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(
                    item, snapshot));
            }

            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago?
        MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago? retVal = default;
            if (data?.__typename.Equals("ParkingMedioPagoOption", global::System.StringComparison.Ordinal) ==  true)
            {
                int? vIntIdmedioPagoIntNull = data.IntIdmedioPago;

                if (vIntIdmedioPagoIntNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                int vIntIdmedioPago = (int)vIntIdmedioPagoIntNull;
                string? vStrDescripcionMedioPago = data.StrDescripcionMedioPago;
                bool? vBitEfectivoBoolNull = data.BitEfectivo;

                if (vBitEfectivoBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vBitEfectivo = (bool)vBitEfectivoBoolNull;

                retVal = new ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption(
                    vIntIdmedioPago, vStrDescripcionMedioPago, vBitEfectivo);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }

        object? global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
