using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Transport.WebSockets;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetDetalleUbicacionResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacionResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public GetDetalleUbicacionResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionResult);

        public global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacionResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            if (snapshot is null)
            {
                snapshot = _entityStore.CurrentSnapshot;
            }

            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.GetDetalleUbicacionResultInfo restoreddataInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacionResult(
                    MapNonNullableIGetDetalleUbicacion_GetDetalleUbicacion(restoreddataInfo.GetDetalleUbicacion, snapshot));
            }

            throw new global::System.ArgumentException("GetDetalleUbicacionResultInfo expected.");
        }

        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
            => Create(dataInfo, snapshot);

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion MapNonNullableIGetDetalleUbicacion_GetDetalleUbicacion(
            global::EvvaRex.UI.Blazor.GraphQL.State.DetalleUbicacionData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion returnValue = default;
            if (data.__typename.Equals("DetalleUbicacion", global::System.StringComparison.Ordinal))
            {
                if (data.NowOnServer is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_DetalleUbicacion(
                    (global::System.DateTimeOffset)data.NowOnServer,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion(data.Ubicacion, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_PedidosArray(data.Pedidos, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_FacturasArray(data.Facturas, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion MapIGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion returnValue = default;
            if (data?.__typename.Equals("Merlin_BR_Mesas", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdMesa is null)
                    throw new global::System.ArgumentNullException();

                if (data.IntIdUbicacion is null)
                    throw new global::System.ArgumentNullException();

                var intIdMesa = (int)data.IntIdMesa;
                var intIdUbicacion = (int)data.IntIdUbicacion;
                var strNombreMesa = data.StrNombreMesa;

                if (data.BitAbierta is null)
                    throw new global::System.ArgumentNullException();

                var bitAbierta = (bool)data.BitAbierta;

                if (data.BitBloqueada is null)
                    throw new global::System.ArgumentNullException();

                var bitBloqueada = (bool)data.BitBloqueada;

                if (data.BitDomicilio is null)
                    throw new global::System.ArgumentNullException();

                var bitDomicilio = (bool)data.BitDomicilio;

                if (data.BitFacturada is null)
                    throw new global::System.ArgumentNullException();

                var bitFacturada = (bool)data.BitFacturada;

                if (data.NumIdTercero is null)
                    throw new global::System.ArgumentNullException();

                var numIdTercero = (decimal)data.NumIdTercero;
                var strUsuarioBloquea = data.StrUsuarioBloquea;
                var strEstacionBloquea = data.StrEstacionBloquea;
                var strIdBloqueo = data.StrIdBloqueo;

                if (data.DatFechaUltimoCambio is null)
                    throw new global::System.ArgumentNullException();

                var datFechaUltimoCambio = (global::System.DateTimeOffset)data.DatFechaUltimoCambio;
                var intNumeroPersonasReales = data.IntNumeroPersonasReales;
                var tagEstado = data.TagEstado;
                var tagTipoUbicacion = data.TagTipoUbicacion;

                if (data.EsSeleccionable is null)
                    throw new global::System.ArgumentNullException();

                var esSeleccionable = (bool)data.EsSeleccionable;
                var colorDelModo = data.ColorDelModo;

                if (data.Locked is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas(
                    intIdMesa,
                    intIdUbicacion,
                    strNombreMesa,
                    bitAbierta,
                    bitBloqueada,
                    bitDomicilio,
                    bitFacturada,
                    numIdTercero,
                    strUsuarioBloquea,
                    strEstacionBloquea,
                    strIdBloqueo,
                    datFechaUltimoCambio,
                    intNumeroPersonasReales,
                    tagEstado,
                    tagTipoUbicacion,
                    esSeleccionable,
                    colorDelModo,
                    (bool)data.Locked,
                    data.LockedFor,
                    data.LockedFrom,
                    data.LockId);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos> MapIGetDetalleUbicacion_GetDetalleUbicacion_PedidosArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos returnValue = default;
            if (data?.__typename.Equals("DocModel", global::System.StringComparison.Ordinal) == true)
            {
                var idDoc = data.IdDoc;

                if (data.IdUbicacion is null)
                    throw new global::System.ArgumentNullException();

                var idUbicacion = (int)data.IdUbicacion;

                if (data.PersonId is null)
                    throw new global::System.ArgumentNullException();

                var personId = (decimal)data.PersonId;

                if (data.Module is null)
                    throw new global::System.ArgumentNullException();

                var module = (global::EvvaRex.UI.Blazor.GraphQL.Modules)data.Module;

                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel(
                    idDoc,
                    idUbicacion,
                    personId,
                    module,
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(data.EstadoValidar, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(data.DocInfo, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(data.EncAux, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(data.MovimientoCaja, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(data.Detalle, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar returnValue = default;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso(
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias returnValue = default;
            if (data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                var descripcion = data.Descripcion;

                if (data.ErrorCode is null)
                    throw new global::System.ArgumentNullException();

                var errorCode = (int)data.ErrorCode;

                if (data.Tipo is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(
                    descripcion,
                    errorCode,
                    (global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia)data.Tipo);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo returnValue = default;
            if (data?.__typename.Equals("Merlin_MovimientoDocumentosFacturacion_Enc", global::System.StringComparison.Ordinal) == true)
            {
                var strIdDocumento = data.StrIdDocumento;

                if (data.EsDummie is null)
                    throw new global::System.ArgumentNullException();

                var esDummie = (bool)data.EsDummie;
                var datFechaDocumento = data.DatFechaDocumento;

                if (data.NumDocumentonumero is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc(
                    strIdDocumento,
                    esDummie,
                    datFechaDocumento,
                    (decimal)data.NumDocumentonumero,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(data.Tickets, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_TicketsArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets(
            global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets returnValue = default;
            if (data?.__typename.Equals("AuthorizeRequest", global::System.StringComparison.Ordinal) == true)
            {
                if (data.AuthorizeTask is null)
                    throw new global::System.ArgumentNullException();

                var authorizeTask = (global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags)data.AuthorizeTask;
                var supervisorPassword = data.SupervisorPassword;
                var requestId = data.RequestId;
                var securityTaskInfo = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(data.SecurityTaskInfo, snapshot);
                var logDetail = data.LogDetail;
                var permission = data.Permission;

                if (data.IsSupervisionRequired is null)
                    throw new global::System.ArgumentNullException();

                var isSupervisionRequired = (bool)data.IsSupervisionRequired;
                var estadoValidar = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(data.EstadoValidar, snapshot);

                if (data.TicketId is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_AuthorizeRequest(
                    authorizeTask,
                    supervisorPassword,
                    requestId,
                    securityTaskInfo,
                    logDetail,
                    permission,
                    isSupervisionRequired,
                    estadoValidar,
                    (decimal)data.TicketId);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.SecurityFlagInfoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo returnValue = default;
            if (data?.__typename.Equals("SecurityFlagInfo", global::System.StringComparison.Ordinal) == true)
            {
                if (data.Flag is null)
                    throw new global::System.ArgumentNullException();

                var flag = (global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags)data.Flag;

                if (data.Supervisable is null)
                    throw new global::System.ArgumentNullException();

                var supervisable = (bool)data.Supervisable;
                var askText = data.AskText;

                if (data.TicketId is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo(
                    flag,
                    supervisable,
                    askText,
                    (double)data.TicketId);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar returnValue = default;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso(
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux returnValue = default;
            if (data?.__typename.Equals("Merlin_MovimientoDocumentos_Pedidos_Enc", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdModeloCaptura is null)
                    throw new global::System.ArgumentNullException();

                var intIdModeloCaptura = (int)data.IntIdModeloCaptura;
                var intIdEstadoPedido = data.IntIdEstadoPedido;

                if (data.IdFlujoDetalle is null)
                    throw new global::System.ArgumentNullException();

                var idFlujoDetalle = (int)data.IdFlujoDetalle;

                if (data.Aprobado is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc(
                    intIdModeloCaptura,
                    intIdEstadoPedido,
                    idFlujoDetalle,
                    (bool)data.Aprobado);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja returnValue = default;
            if (data?.__typename.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdCaja is null)
                    throw new global::System.ArgumentNullException();

                var intIdCaja = (int)data.IntIdCaja;

                if (data.NumValor is null)
                    throw new global::System.ArgumentNullException();

                var numValor = (decimal)data.NumValor;
                var strDetalle = data.StrDetalle;
                var strIdCr_Db = data.StrIdCr_Db;
                var strIdMedioPago = data.StrIdMedioPago;
                var imageSet = data.ImageSet;
                var shortCut = data.ShortCut;

                if (data.IntIdmedioPago is null)
                    throw new global::System.ArgumentNullException();

                var intIdmedioPago = (int)data.IntIdmedioPago;
                var strDescripcionMedioPago = data.StrDescripcionMedioPago;

                if (data.BitDebito is null)
                    throw new global::System.ArgumentNullException();

                var bitDebito = (bool)data.BitDebito;

                if (data.BitCredito is null)
                    throw new global::System.ArgumentNullException();

                var bitCredito = (bool)data.BitCredito;

                if (data.BitEfectivo is null)
                    throw new global::System.ArgumentNullException();

                var bitEfectivo = (bool)data.BitEfectivo;

                if (data.BitCapturaDetalle is null)
                    throw new global::System.ArgumentNullException();

                var bitCapturaDetalle = (bool)data.BitCapturaDetalle;

                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                var isValid = (bool)data.IsValid;

                if (data.BitTieneDenominaciones is null)
                    throw new global::System.ArgumentNullException();

                var bitTieneDenominaciones = (bool)data.BitTieneDenominaciones;
                var strDeNominaciones = data.StrDeNominaciones;

                if (data.IntOrdenPos is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago(
                    intIdCaja,
                    numValor,
                    strDetalle,
                    strIdCr_Db,
                    strIdMedioPago,
                    imageSet,
                    shortCut,
                    intIdmedioPago,
                    strDescripcionMedioPago,
                    bitDebito,
                    bitCredito,
                    bitEfectivo,
                    bitCapturaDetalle,
                    isValid,
                    bitTieneDenominaciones,
                    strDeNominaciones,
                    (int)data.IntOrdenPos,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar returnValue = default;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_EstadoProceso(
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle returnValue = default;
            if (data?.__typename.Equals("DocumentoDetalleBase", global::System.StringComparison.Ordinal) == true)
            {
                if (data.NumIdTransaccion is null)
                    throw new global::System.ArgumentNullException();

                var numIdTransaccion = (decimal)data.NumIdTransaccion;
                var strIdDocumento = data.StrIdDocumento;

                if (data.NumIdConcepto is null)
                    throw new global::System.ArgumentNullException();

                var numIdConcepto = (decimal)data.NumIdConcepto;
                var numIdtransaccionParent = data.NumIdtransaccionParent;
                var strDescripcionConcepto = data.StrDescripcionConcepto;
                var strObservacionConcepto = data.StrObservacionConcepto;
                var numCantidadDigitada = data.NumCantidadDigitada;

                if (data.NumCantidad is null)
                    throw new global::System.ArgumentNullException();

                var numCantidad = (decimal)data.NumCantidad;
                var intIdGrupoCondiciones = data.IntIdGrupoCondiciones;

                if (data.BitPermiteDesctoComercial is null)
                    throw new global::System.ArgumentNullException();

                var bitPermiteDesctoComercial = (bool)data.BitPermiteDesctoComercial;

                if (data.BitDescuentoComercialManual is null)
                    throw new global::System.ArgumentNullException();

                var bitDescuentoComercialManual = (bool)data.BitDescuentoComercialManual;
                var detalleProduccion = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(data.DetalleProduccion, snapshot);
                var condiciones = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(data.Condiciones, snapshot);

                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase(
                    numIdTransaccion,
                    strIdDocumento,
                    numIdConcepto,
                    numIdtransaccionParent,
                    strDescripcionConcepto,
                    strObservacionConcepto,
                    numCantidadDigitada,
                    numCantidad,
                    intIdGrupoCondiciones,
                    bitPermiteDesctoComercial,
                    bitDescuentoComercialManual,
                    detalleProduccion,
                    condiciones,
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccionArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseProduccionData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion returnValue = default;
            if (data?.__typename.Equals("DocumentoDetalleBaseProduccion", global::System.StringComparison.Ordinal) == true)
            {
                if (data.NumIdTransaccion is null)
                    throw new global::System.ArgumentNullException();

                var numIdTransaccion = (decimal)data.NumIdTransaccion;

                if (data.NumIdConcepto is null)
                    throw new global::System.ArgumentNullException();

                var numIdConcepto = (decimal)data.NumIdConcepto;

                if (data.NumIdConceptoMaterial is null)
                    throw new global::System.ArgumentNullException();

                var numIdConceptoMaterial = (decimal)data.NumIdConceptoMaterial;
                var itemMaterial = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(data.ItemMaterial, snapshot);

                if (data.IntIdUmConsumoEstandar is null)
                    throw new global::System.ArgumentNullException();

                var intIdUmConsumoEstandar = (int)data.IntIdUmConsumoEstandar;
                var idProduccion = data.IdProduccion;

                if (data.IntIdBodega is null)
                    throw new global::System.ArgumentNullException();

                var intIdBodega = (int)data.IntIdBodega;
                var strIdDocumento = data.StrIdDocumento;

                if (data.IdFichatecnica is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion(
                    numIdTransaccion,
                    numIdConcepto,
                    numIdConceptoMaterial,
                    itemMaterial,
                    intIdUmConsumoEstandar,
                    idProduccion,
                    intIdBodega,
                    strIdDocumento,
                    (decimal)data.IdFichatecnica);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacionData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial returnValue = default;
            if (data?.__typename.Equals("Merlin_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                if (data.NumIdConcepto is null)
                    throw new global::System.ArgumentNullException();

                var numIdConcepto = (decimal)data.NumIdConcepto;
                var strDescripcionConcepto = data.StrDescripcionConcepto;
                var numIdgrupoProducto = data.NumIdgrupoProducto;
                var intIdUM = data.IntIdUM;

                if (data.IntTipoEspecialItem is null)
                    throw new global::System.ArgumentNullException();

                var intTipoEspecialItem = (int)data.IntTipoEspecialItem;

                if (data.BitEsMaterialDeEmpaque is null)
                    throw new global::System.ArgumentNullException();

                var bitEsMaterialDeEmpaque = (bool)data.BitEsMaterialDeEmpaque;

                if (data.BitPermiteDesctoComercial is null)
                    throw new global::System.ArgumentNullException();

                var bitPermiteDesctoComercial = (bool)data.BitPermiteDesctoComercial;

                if (data.BitTieneCondiciones_BR is null)
                    throw new global::System.ArgumentNullException();

                var bitTieneCondiciones_BR = (bool)data.BitTieneCondiciones_BR;
                var intIdGrupoCondiciones = data.IntIdGrupoCondiciones;

                if (data.BitSiempreEditar_BR is null)
                    throw new global::System.ArgumentNullException();

                var bitSiempreEditar_BR = (bool)data.BitSiempreEditar_BR;
                var numIdQuickList = data.NumIdQuickList;

                if (data.BitGenerarOPAlvender is null)
                    throw new global::System.ArgumentNullException();

                var bitGenerarOPAlvender = (bool)data.BitGenerarOPAlvender;
                var intIdTiempo = data.IntIdTiempo;

                if (data.BitCapturaPeso is null)
                    throw new global::System.ArgumentNullException();

                var bitCapturaPeso = (bool)data.BitCapturaPeso;

                if (data.RequiereRegistroHuesped is null)
                    throw new global::System.ArgumentNullException();

                var requiereRegistroHuesped = (bool)data.RequiereRegistroHuesped;

                if (data.Inactivo is null)
                    throw new global::System.ArgumentNullException();

                var inactivo = (bool)data.Inactivo;

                if (data.RequiereLote is null)
                    throw new global::System.ArgumentNullException();

                var requiereLote = (bool)data.RequiereLote;

                if (data.BitProducido is null)
                    throw new global::System.ArgumentNullException();

                var bitProducido = (bool)data.BitProducido;
                var idTagAdiciones = data.IdTagAdiciones;

                if (data.EsTarifaHospedaje is null)
                    throw new global::System.ArgumentNullException();

                var esTarifaHospedaje = (bool)data.EsTarifaHospedaje;

                if (data.BitDescuentoComercialManual is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion(
                    numIdConcepto,
                    strDescripcionConcepto,
                    numIdgrupoProducto,
                    intIdUM,
                    intTipoEspecialItem,
                    bitEsMaterialDeEmpaque,
                    bitPermiteDesctoComercial,
                    bitTieneCondiciones_BR,
                    intIdGrupoCondiciones,
                    bitSiempreEditar_BR,
                    numIdQuickList,
                    bitGenerarOPAlvender,
                    intIdTiempo,
                    bitCapturaPeso,
                    requiereRegistroHuesped,
                    inactivo,
                    requiereLote,
                    bitProducido,
                    idTagAdiciones,
                    esTarifaHospedaje,
                    (bool)data.BitDescuentoComercialManual,
                    data.StrSearchKey,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(data.Merlin_ConceptosFacturacion_Grupos, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_ConceptosFacturacion_GruposData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos returnValue = default;
            if (data?.__typename.Equals("Merlin_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos(
                    data.IntIdGrupoCondiciones);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_CondicionesArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_x_PedidoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones returnValue = default;
            if (data?.__typename.Equals("Merlin_BR_Condiciones_x_Pedido", global::System.StringComparison.Ordinal) == true)
            {
                var strIdDocumento = data.StrIdDocumento;

                if (data.NumIdTransaccion is null)
                    throw new global::System.ArgumentNullException();

                var numIdTransaccion = (decimal)data.NumIdTransaccion;

                if (data.IntIdCondicion is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido(
                    strIdDocumento,
                    numIdTransaccion,
                    (int)data.IntIdCondicion,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(data.Merlin_BR_Condiciones_Item, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item returnValue = default;
            if (data?.__typename.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdCondicion is null)
                    throw new global::System.ArgumentNullException();

                var intIdCondicion = (int)data.IntIdCondicion;

                if (data.IntIdGrupoCondiciones is null)
                    throw new global::System.ArgumentNullException();

                var intIdGrupoCondiciones = (int)data.IntIdGrupoCondiciones;
                var strCondicion = data.StrCondicion;

                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item(
                    intIdCondicion,
                    intIdGrupoCondiciones,
                    strCondicion,
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar returnValue = default;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar returnValue = default;
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso(
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }

        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Facturas> MapIGetDetalleUbicacion_GetDetalleUbicacion_FacturasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return null;
            }


            var returnList = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Facturas>();
            foreach (var child in list)
            {
                returnList.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Facturas(child, snapshot));
            }

            return returnList;
        }

        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Facturas MapIGetDetalleUbicacion_GetDetalleUbicacion_Facturas(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Facturas returnValue = default;
            if (data?.__typename.Equals("DocModel", global::System.StringComparison.Ordinal) == true)
            {
                var idDoc = data.IdDoc;

                if (data.IdUbicacion is null)
                    throw new global::System.ArgumentNullException();

                var idUbicacion = (int)data.IdUbicacion;

                if (data.PersonId is null)
                    throw new global::System.ArgumentNullException();

                var personId = (decimal)data.PersonId;

                if (data.Module is null)
                    throw new global::System.ArgumentNullException();

                var module = (global::EvvaRex.UI.Blazor.GraphQL.Modules)data.Module;

                if (data.IsValid is null)
                    throw new global::System.ArgumentNullException();

                returnValue = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel(
                    idDoc,
                    idUbicacion,
                    personId,
                    module,
                    (bool)data.IsValid,
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(data.EstadoValidar, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(data.DocInfo, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(data.EncAux, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(data.MovimientoCaja, snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(data.Detalle, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return returnValue;
        }
    }
}
