using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingCheckInResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingCheckInResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckInResult);

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCheckInResultInfo typedInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingCheckInResult(
                    MapNonNullableIParkingCheckIn_ParkingCheckIn(
                        typedInfo.ParkingCheckIn, snapshot));
            }

            throw new global::System.ArgumentException("ParkingCheckInResultInfo expected.");
        }


        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn
        MapNonNullableIParkingCheckIn_ParkingCheckIn(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCheckInResultData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn retVal = default!;
            if (data.__typename.Equals("ParkingCheckInResult", global::System.StringComparison.Ordinal))
            {
                bool? vIsValidBoolNull = data.IsValid;

                if (vIsValidBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vIsValid = (bool)vIsValidBoolNull;
                string? vStrIdDocumento = data.StrIdDocumento;
                string? vStrPlaca = data.StrPlaca;
                string? vPrintEscPosBase64 = data.PrintEscPosBase64;
                string? vPrintBarcodeEscPosBase64 = data.PrintBarcodeEscPosBase64;
                string? vPrintBarcodeScanValue = data.PrintBarcodeScanValue;

                retVal = new ParkingCheckIn_ParkingCheckIn_ParkingCheckInResult(
                    vIsValid, MapIParkingCheckIn_ParkingCheckIn_EstadoValidar(
                        data.EstadoValidar, snapshot), vStrIdDocumento, vStrPlaca, vPrintEscPosBase64,
                    vPrintBarcodeEscPosBase64, vPrintBarcodeScanValue, MapIParkingCheckIn_ParkingCheckIn_PrintRowsArray(
                        data.PrintRows, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_EstadoValidar?
        MapIParkingCheckIn_ParkingCheckIn_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_EstadoValidar? retVal = default;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) ==  true)
            {
                bool? vIsValidBoolNull = data.IsValid;

                if (vIsValidBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vIsValid = (bool)vIsValidBoolNull;

                retVal = new ParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso(
                    vIsValid, MapIParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistenciasArray(
                        data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias>?
        MapIParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return default;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias>();
            foreach (var item in list)
            {
                retVal.Add(MapIParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias(
                    item, snapshot));
            }

            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias?
        MapIParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias? retVal = default;
            if (data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) ==  true)
            {
                string? vDescripcion = data.Descripcion;
                int? vErrorCodeIntNull = data.ErrorCode;

                if (vErrorCodeIntNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                int vErrorCode = (int)vErrorCodeIntNull;
                global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia? vTipoNullableTipoInconsistenciaNull = data.Tipo;

                if (vTipoNullableTipoInconsistenciaNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia vTipo = (global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia)vTipoNullableTipoInconsistenciaNull;

                retVal = new ParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias_InfoEstado(
                    vDescripcion, vErrorCode, vTipo);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_PrintRows>?
        MapIParkingCheckIn_ParkingCheckIn_PrintRowsArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.PrintingRowData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return default;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_PrintRows>();
            foreach (var item in list)
            {
                retVal.Add(MapIParkingCheckIn_ParkingCheckIn_PrintRows(
                    item, snapshot));
            }

            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_PrintRows?
        MapIParkingCheckIn_ParkingCheckIn_PrintRows(
            global::EvvaRex.UI.Blazor.GraphQL.State.PrintingRowData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckIn_ParkingCheckIn_PrintRows? retVal = default;
            if (data?.__typename.Equals("PrintingRow", global::System.StringComparison.Ordinal) ==  true)
            {
                string? vText = data.Text;
                string? vOPosText = data.OPosText;
                global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths? vFontWeigthNullableOPosFontWeigthsNull = data.FontWeigth;

                if (vFontWeigthNullableOPosFontWeigthsNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths vFontWeigth = (global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths)vFontWeigthNullableOPosFontWeigthsNull;
                global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments? vTextAlignmentNullableOPosAlignmentsNull = data.TextAlignment;

                if (vTextAlignmentNullableOPosAlignmentsNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments vTextAlignment = (global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments)vTextAlignmentNullableOPosAlignmentsNull;
                global::EvvaRex.UI.Blazor.GraphQL.PrintFunction? vFunctionNullablePrintFunctionNull = data.Function;

                if (vFunctionNullablePrintFunctionNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                global::EvvaRex.UI.Blazor.GraphQL.PrintFunction vFunction = (global::EvvaRex.UI.Blazor.GraphQL.PrintFunction)vFunctionNullablePrintFunctionNull;

                retVal = new ParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow(
                    vText, vOPosText, vFontWeigth, vTextAlignment, vFunction);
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
