using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AddCondicionResultFactory
        : IOperationResultDataFactory<AddCondicionResult>
    {
        private readonly IEntityStore _entityStore;

        public AddCondicionResultFactory(IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType => typeof(IAddCondicionResult);

        public AddCondicionResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is AddCondicionResultInfo typedInfo)
            {
                return new AddCondicionResult(
                    MapNonNullableIAddCondicion_AddCondicion(typedInfo.AddCondicion, snapshot));
            }

            throw new ArgumentException("AddCondicionResultInfo expected.");
        }

        private IAddCondicion_AddCondicion MapNonNullableIAddCondicion_AddCondicion(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData data, IEntityStoreSnapshot snapshot)
        {
            IAddCondicion_AddCondicion result = null;

            if (data.__typename.Equals("Merlin_BR_Condiciones_Item", StringComparison.Ordinal))
            {
                global::System.Int32 intIdCondicion =
                    data.IntIdCondicion ?? throw new ArgumentNullException();

                global::System.Int32 intIdGrupoCondiciones =
                    data.IntIdGrupoCondiciones ?? throw new ArgumentNullException();

                global::System.String strCondicion =
                    data.StrCondicion;

                global::System.Boolean isValid =
                    data.IsValid ?? throw new ArgumentNullException();

                global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? estadoValidar =
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot);

                result = new AddCondicion_AddCondicion_Merlin_BR_Condiciones_Item(intIdCondicion, intIdGrupoCondiciones, strCondicion, isValid, estadoValidar);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data, IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? result = null;

            if (data?.__typename.Equals("EstadoProceso", StringComparison.Ordinal) == true)
            {
                global::System.Boolean isValid =
                    data.IsValid ?? throw new ArgumentNullException();

                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? listaInconsistencias =
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot);

                result = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(isValid, listaInconsistencias);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list, IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();

            foreach (var item in list)
            {
                items.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(item, snapshot));
            }

            return items;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data, IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? result = null;

            if (data?.__typename.Equals("InfoEstado", StringComparison.Ordinal) == true)
            {
                global::System.String? descripcion =
                    data.Descripcion;

                global::System.Int32 errorCode =
                    data.ErrorCode ?? throw new ArgumentNullException();

                global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia tipo =
                    data.Tipo ?? throw new ArgumentNullException();

                result = new GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(descripcion, errorCode, tipo);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        object IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot) => Create(dataInfo, snapshot);
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class AddCondicionResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly UInt64 _version;

        public AddCondicionResultInfo(EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData addCondicion, IReadOnlyCollection<EntityId> entityIds, UInt64 version)
        {
            AddCondicion = addCondicion;
            _entityIds = entityIds ?? throw new ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData AddCondicion { get; }

        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(UInt64 version)
        {
            return new AddCondicionResultInfo(AddCondicion, _entityIds, version);
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnUbicacionChangedResultFactory
        : IOperationResultDataFactory<OnUbicacionChangedResult>
    {
        private readonly IEntityStore _entityStore;

        public OnUbicacionChangedResultFactory(IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType => typeof(IOnUbicacionChangedResult);

        public OnUbicacionChangedResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is OnUbicacionChangedResultInfo typedInfo)
            {
                return new OnUbicacionChangedResult(
                    MapNonNullableIOnUbicacionChanged_OnUbicacionChanged(typedInfo.OnUbicacionChanged, snapshot));
            }

            throw new ArgumentException("OnUbicacionChangedResultInfo expected.");
        }

        private IOnUbicacionChanged_OnUbicacionChanged MapNonNullableIOnUbicacionChanged_OnUbicacionChanged(global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData data, IEntityStoreSnapshot snapshot)
        {
            IOnUbicacionChanged_OnUbicacionChanged result = null;

            if (data.__typename.Equals("Merlin_BR_Mesas", StringComparison.Ordinal))
            {
                global::System.Int32 intIdMesa =
                    data.IntIdMesa ?? throw new ArgumentNullException();

                global::System.Int32 intIdUbicacion =
                    data.IntIdUbicacion ?? throw new ArgumentNullException();

                global::System.String strNombreMesa =
                    data.StrNombreMesa;

                global::System.Boolean bitAbierta =
                    data.BitAbierta ?? throw new ArgumentNullException();

                global::System.Boolean bitBloqueada =
                    data.BitBloqueada ?? throw new ArgumentNullException();

                global::System.Boolean bitDomicilio =
                    data.BitDomicilio ?? throw new ArgumentNullException();

                global::System.Boolean bitFacturada =
                    data.BitFacturada ?? throw new ArgumentNullException();

                global::System.Decimal numIdTercero =
                    data.NumIdTercero ?? throw new ArgumentNullException();

                global::System.String? strUsuarioBloquea =
                    data.StrUsuarioBloquea;

                global::System.String? strEstacionBloquea =
                    data.StrEstacionBloquea;

                global::System.String? strIdBloqueo =
                    data.StrIdBloqueo;

                global::System.DateTimeOffset datFechaUltimoCambio =
                    data.DatFechaUltimoCambio ?? throw new ArgumentNullException();

                global::System.Int32? intNumeroPersonasReales =
                    data.IntNumeroPersonasReales;

                global::System.Int32? tagEstado =
                    data.TagEstado;

                global::System.Int32? tagTipoUbicacion =
                    data.TagTipoUbicacion;

                global::System.Boolean esSeleccionable =
                    data.EsSeleccionable ?? throw new ArgumentNullException();

                global::System.String colorDelModo =
                    data.ColorDelModo;

                global::System.Boolean locked =
                    data.Locked ?? throw new ArgumentNullException();

                global::System.String? lockedFor =
                    data.LockedFor;

                global::System.String? lockedFrom =
                    data.LockedFrom;

                global::System.String? lockId =
                    data.LockId;

                result = new OnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas(intIdMesa, intIdUbicacion, strNombreMesa, bitAbierta, bitBloqueada, bitDomicilio, bitFacturada, numIdTercero, strUsuarioBloquea, strEstacionBloquea, strIdBloqueo, datFechaUltimoCambio, intNumeroPersonasReales, tagEstado, tagTipoUbicacion, esSeleccionable, colorDelModo, locked, lockedFor, lockedFrom, lockId);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        object IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot) => Create(dataInfo, snapshot);
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnUbicacionChangedResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly UInt64 _version;

        public OnUbicacionChangedResultInfo(EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData onUbicacionChanged, IReadOnlyCollection<EntityId> entityIds, UInt64 version)
        {
            OnUbicacionChanged = onUbicacionChanged;
            _entityIds = entityIds ?? throw new ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData OnUbicacionChanged { get; }

        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(UInt64 version)
        {
            return new OnUbicacionChangedResultInfo(OnUbicacionChanged, _entityIds, version);
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintAlertChangedResultFactory
        : IOperationResultDataFactory<OnComandaPrintAlertChangedResult>
    {
        private readonly IEntityStore _entityStore;

        public OnComandaPrintAlertChangedResultFactory(IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType => typeof(IOnComandaPrintAlertChangedResult);

        public OnComandaPrintAlertChangedResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is OnComandaPrintAlertChangedResultInfo typedInfo)
            {
                return new OnComandaPrintAlertChangedResult(
                    MapNonNullableIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged(typedInfo.OnComandaPrintAlertChanged, snapshot));
            }

            throw new ArgumentException("OnComandaPrintAlertChangedResultInfo expected.");
        }

        private IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged MapNonNullableIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged(global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData data, IEntityStoreSnapshot snapshot)
        {
            IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged result = null;

            if (data.__typename.Equals("ComandaPrintAlert", StringComparison.Ordinal))
            {
                global::System.String strIdDocumento =
                    data.StrIdDocumento;

                global::System.Int32 intIdMesa =
                    data.IntIdMesa ?? throw new ArgumentNullException();

                global::System.String? strNombreMesa =
                    data.StrNombreMesa;

                global::EvvaRex.UI.Blazor.GraphQL.PrintVersionOptions printVersion =
                    data.PrintVersion ?? throw new ArgumentNullException();

                global::System.DateTimeOffset lastAttemptUtc =
                    data.LastAttemptUtc ?? throw new ArgumentNullException();

                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens>? failedCens =
                    MapIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCensArray(data.FailedCens, snapshot);

                result = new OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_ComandaPrintAlert(strIdDocumento, intIdMesa, strNombreMesa, printVersion, lastAttemptUtc, failedCens);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens>? MapIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCensArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData>? list, IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens>();

            foreach (var item in list)
            {
                items.Add(MapIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens(item, snapshot));
            }

            return items;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens? MapIOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens(global::EvvaRex.UI.Blazor.GraphQL.State.ComandaCenPrintFailureData? data, IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens? result = null;

            if (data?.__typename.Equals("ComandaCenPrintFailure", StringComparison.Ordinal) == true)
            {
                global::System.Int32 intIdCEN =
                    data.IntIdCEN ?? throw new ArgumentNullException();

                global::System.String? strNombreCEN =
                    data.StrNombreCEN;

                global::System.String? message =
                    data.Message;

                result = new OnComandaPrintAlertChanged_OnComandaPrintAlertChanged_FailedCens_ComandaCenPrintFailure(intIdCEN, strNombreCEN, message);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        object IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot) => Create(dataInfo, snapshot);
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintAlertChangedResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly UInt64 _version;

        public OnComandaPrintAlertChangedResultInfo(EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData onComandaPrintAlertChanged, IReadOnlyCollection<EntityId> entityIds, UInt64 version)
        {
            OnComandaPrintAlertChanged = onComandaPrintAlertChanged;
            _entityIds = entityIds ?? throw new ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintAlertData OnComandaPrintAlertChanged { get; }

        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(UInt64 version)
        {
            return new OnComandaPrintAlertChangedResultInfo(OnComandaPrintAlertChanged, _entityIds, version);
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintStatusChangedResultFactory
        : IOperationResultDataFactory<OnComandaPrintStatusChangedResult>
    {
        private readonly IEntityStore _entityStore;

        public OnComandaPrintStatusChangedResultFactory(IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType => typeof(IOnComandaPrintStatusChangedResult);

        public OnComandaPrintStatusChangedResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is OnComandaPrintStatusChangedResultInfo typedInfo)
            {
                return new OnComandaPrintStatusChangedResult(
                    MapNonNullableIOnComandaPrintStatusChanged_OnComandaPrintStatusChanged(typedInfo.OnComandaPrintStatusChanged, snapshot));
            }

            throw new ArgumentException("OnComandaPrintStatusChangedResultInfo expected.");
        }

        private IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged MapNonNullableIOnComandaPrintStatusChanged_OnComandaPrintStatusChanged(global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintStatusData data, IEntityStoreSnapshot snapshot)
        {
            IOnComandaPrintStatusChanged_OnComandaPrintStatusChanged result = null;

            if (data.__typename.Equals("ComandaPrintStatus", StringComparison.Ordinal))
            {
                global::System.String strIdDocumento =
                    data.StrIdDocumento;

                global::System.Boolean isPrinting =
                    data.IsPrinting ?? throw new ArgumentNullException();

                global::System.String? strPrintingBy =
                    data.StrPrintingBy;

                result = new OnComandaPrintStatusChanged_OnComandaPrintStatusChanged_ComandaPrintStatus(strIdDocumento, isPrinting, strPrintingBy);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        object IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot) => Create(dataInfo, snapshot);
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintStatusChangedResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly UInt64 _version;

        public OnComandaPrintStatusChangedResultInfo(EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintStatusData onComandaPrintStatusChanged, IReadOnlyCollection<EntityId> entityIds, UInt64 version)
        {
            OnComandaPrintStatusChanged = onComandaPrintStatusChanged;
            _entityIds = entityIds ?? throw new ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.ComandaPrintStatusData OnComandaPrintStatusChanged { get; }

        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(UInt64 version)
        {
            return new OnComandaPrintStatusChangedResultInfo(OnComandaPrintStatusChanged, _entityIds, version);
        }
    }
}

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByStrIdDocumentoResultFactory
        : IOperationResultDataFactory<ParkingOpenPedidoByStrIdDocumentoResult>
    {
        private readonly IEntityStore _entityStore;

        public ParkingOpenPedidoByStrIdDocumentoResultFactory(IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType => typeof(IParkingOpenPedidoByStrIdDocumentoResult);

        public ParkingOpenPedidoByStrIdDocumentoResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is ParkingOpenPedidoByStrIdDocumentoResultInfo typedInfo)
            {
                return new ParkingOpenPedidoByStrIdDocumentoResult(
                    MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento(typedInfo.ParkingOpenPedidoByStrIdDocumento, snapshot));
            }

            throw new ArgumentException("ParkingOpenPedidoByStrIdDocumentoResultInfo expected.");
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento? MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento(global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData? data, IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento? result = null;

            if (data?.__typename.Equals("ParkingOpenSessionInfo", StringComparison.Ordinal) == true)
            {
                global::System.String strIdDocumento =
                    data.StrIdDocumento;

                global::System.String? strIdDocumentoFinal =
                    data.StrIdDocumentoFinal;

                global::System.String? strPlaca =
                    data.StrPlaca;

                global::System.DateTimeOffset? datEntrada =
                    data.DatEntrada;

                global::System.Boolean bitSalidaGratuita =
                    data.BitSalidaGratuita ?? throw new ArgumentNullException();

                global::System.Boolean bitSesionCerrada =
                    data.BitSesionCerrada ?? throw new ArgumentNullException();

                global::System.Boolean bitRequiereCobroOperador =
                    data.BitRequiereCobroOperador ?? throw new ArgumentNullException();

                global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo? cargo =
                    MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(data.Cargo, snapshot);

                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago>? mediosPago =
                    MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(data.MediosPago, snapshot);

                result = new ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_ParkingOpenSessionInfo(strIdDocumento, strIdDocumentoFinal, strPlaca, datEntrada, bitSalidaGratuita, bitSesionCerrada, bitRequiereCobroOperador, cargo, mediosPago);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo? MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo(global::EvvaRex.UI.Blazor.GraphQL.State.ParkingCargoResultData? data, IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo? result = null;

            if (data?.__typename.Equals("ParkingCargoResult", StringComparison.Ordinal) == true)
            {
                global::System.Int32 minutosEstacionados =
                    data.MinutosEstacionados ?? throw new ArgumentNullException();

                global::System.Int32 minutosFacturables =
                    data.MinutosFacturables ?? throw new ArgumentNullException();

                global::System.Int32 periodosTarifa =
                    data.PeriodosTarifa ?? throw new ArgumentNullException();

                global::System.Decimal valorUnitarioPeriodo =
                    data.ValorUnitarioPeriodo ?? throw new ArgumentNullException();

                global::System.Decimal montoCargo =
                    data.MontoCargo ?? throw new ArgumentNullException();

                global::System.Boolean bitCortesiaReduceCargo =
                    data.BitCortesiaReduceCargo ?? throw new ArgumentNullException();

                global::System.Boolean bitCortesiaVistaPrevia =
                    data.BitCortesiaVistaPrevia ?? throw new ArgumentNullException();

                global::System.Boolean bitGraciaEntradaSinFactura =
                    data.BitGraciaEntradaSinFactura ?? throw new ArgumentNullException();

                global::System.Boolean bitGraciaSalidaSinFactura =
                    data.BitGraciaSalidaSinFactura ?? throw new ArgumentNullException();

                global::System.Boolean bitGraciaExpiradaDespuesFacturaPos =
                    data.BitGraciaExpiradaDespuesFacturaPos ?? throw new ArgumentNullException();

                global::System.Boolean bitCargoPendienteSinFactura =
                    data.BitCargoPendienteSinFactura ?? throw new ArgumentNullException();

                result = new ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo_ParkingCargoResult(minutosEstacionados, minutosFacturables, periodosTarifa, valorUnitarioPeriodo, montoCargo, bitCortesiaReduceCargo, bitCortesiaVistaPrevia, bitGraciaEntradaSinFactura, bitGraciaSalidaSinFactura, bitGraciaExpiradaDespuesFacturaPos, bitCargoPendienteSinFactura);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago>? MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPagoArray(global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData>? list, IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }

            var items = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago>();

            foreach (var item in list)
            {
                items.Add(MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(item, snapshot));
            }

            return items;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago? MapIParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago(global::EvvaRex.UI.Blazor.GraphQL.State.ParkingMedioPagoOptionData? data, IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago? result = null;

            if (data?.__typename.Equals("ParkingMedioPagoOption", StringComparison.Ordinal) == true)
            {
                global::System.Int32 intIdMedioPago =
                    data.IntIdmedioPago ?? throw new ArgumentNullException();

                global::System.String strDescripcionMedioPago =
                    data.StrDescripcionMedioPago;

                global::System.Boolean bitEfectivo =
                    data.BitEfectivo ?? throw new ArgumentNullException();

                result = new ParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_MediosPago_ParkingMedioPagoOption(intIdMedioPago, strDescripcionMedioPago, bitEfectivo);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        object IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot) => Create(dataInfo, snapshot);
    }
}
