using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.WebSockets;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ConfirmarPedidoAbhResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbhResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ConfirmarPedidoAbhResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhResult);

        public global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbhResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;
            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.ConfirmarPedidoAbhResultInfo typedDataInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbhResult(
                    MapNonNullableIConfirmarPedidoAbh_ConfirmarPedidoAbh(typedDataInfo.ConfirmarPedidoAbh, snapshot)
        );
            }
            else
            {
                throw new global::System.ArgumentException("ConfirmarPedidoAbhResultInfo expected.");
            }
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh MapNonNullableIConfirmarPedidoAbh_ConfirmarPedidoAbh(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoUbicacionData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh? retVal = null;
            if (data.__typename.Equals("InfoUbicacion", global::System.StringComparison.Ordinal))
            {

                string IdUltimaFactura = data.IdUltimaFactura;
                
                global::System.Boolean? IsValid_ = data.IsValid;
                if(!IsValid_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean IsValid = IsValid_.GetValueOrDefault();

                global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar? EstadoValidar = MapIConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar(
                    data.EstadoValidar, snapshot);

                global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion? Ubicacion = MapIConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion(
                    data.Ubicacion, snapshot);

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion(
                    IdUltimaFactura, IsValid, EstadoValidar, Ubicacion);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar? MapIConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar? retVal = null;
            if(data?.__typename.Equals("EstadoProceso", System.StringComparison.Ordinal) == true)
            {
                global::System.Boolean? IsValid_ = data.IsValid;
                if(!IsValid_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean IsValid = IsValid_.GetValueOrDefault();

                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                    data.ListaInconsistencias, snapshot);

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso(
                    IsValid, ListaInconsistencias);
            }
            else           
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return default;
            }
            List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();
            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData item in list)
            {
                retVal.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(item, snapshot));
            }
            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? retVal = null;
            if(data?.__typename.Equals("InfoEstado", System.StringComparison.Ordinal) == true)
            {

                string Descripcion = data.Descripcion;
                
                global::System.Int32? ErrorCode_ = data.ErrorCode;
                if(!ErrorCode_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Int32 ErrorCode = ErrorCode_.GetValueOrDefault();
                global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia? Tipo_ = data.Tipo;
                if(!Tipo_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo = Tipo_.GetValueOrDefault();

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(
                    Descripcion, ErrorCode, Tipo);
            }
            else           
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion? MapIConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData? data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion? retVal = null;
            if(data?.__typename.Equals("Merlin_BR_Mesas", System.StringComparison.Ordinal) == true)
            {
                global::System.Int32? IntIdMesa_ = data.IntIdMesa;
                if(!IntIdMesa_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Int32 IntIdMesa = IntIdMesa_.GetValueOrDefault();
                
                global::System.Int32? IntIdUbicacion_ = data.IntIdUbicacion;
                if(!IntIdUbicacion_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Int32 IntIdUbicacion = IntIdUbicacion_.GetValueOrDefault();
                
                string StrNombreMesa = data.StrNombreMesa;
                
                global::System.Boolean? BitAbierta_ = data.BitAbierta;
                if(!BitAbierta_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean BitAbierta = BitAbierta_.GetValueOrDefault();
                
                global::System.Boolean? BitBloqueada_ = data.BitBloqueada;
                if(!BitBloqueada_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean BitBloqueada = BitBloqueada_.GetValueOrDefault();
                
                global::System.Boolean? BitDomicilio_ = data.BitDomicilio;
                if(!BitDomicilio_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean BitDomicilio = BitDomicilio_.GetValueOrDefault();
                
                global::System.Boolean? BitFacturada_ = data.BitFacturada;
                if(!BitFacturada_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean BitFacturada = BitFacturada_.GetValueOrDefault();
                
                global::System.Decimal? NumIdTercero_ = data.NumIdTercero;
                if(!NumIdTercero_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Decimal NumIdTercero = NumIdTercero_.GetValueOrDefault();

                string? StrUsuarioBloquea = data.StrUsuarioBloquea;

                string? StrEstacionBloquea = data.StrEstacionBloquea;

                string? StrIdBloqueo = data.StrIdBloqueo;
                
                global::System.DateTimeOffset? DatFechaUltimoCambio_ = data.DatFechaUltimoCambio;
                if(!DatFechaUltimoCambio_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.DateTimeOffset DatFechaUltimoCambio = DatFechaUltimoCambio_.GetValueOrDefault();
                global::System.Int32? IntNumeroPersonasReales = data.IntNumeroPersonasReales;

                global::System.Int32? TagEstado = data.TagEstado;

                global::System.Int32? TagTipoUbicacion = data.TagTipoUbicacion;
                
                global::System.Boolean? EsSeleccionable_ = data.EsSeleccionable;
                if(!EsSeleccionable_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean EsSeleccionable = EsSeleccionable_.GetValueOrDefault();

                string? ColorDelModo = data.ColorDelModo;
                
                global::System.Boolean? Locked_ = data.Locked;
                if(!Locked_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean Locked = Locked_.GetValueOrDefault();
                string? LockedFor = data.LockedFor;
                string? LockedFrom = data.LockedFrom;
                string? LockId = data.LockId;

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.ConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas(
                    IntIdMesa, IntIdUbicacion, StrNombreMesa, BitAbierta, BitBloqueada, BitDomicilio, BitFacturada, NumIdTercero, StrUsuarioBloquea, StrEstacionBloquea, StrIdBloqueo, DatFechaUltimoCambio, IntNumeroPersonasReales, TagEstado, TagTipoUbicacion, EsSeleccionable, ColorDelModo, Locked, LockedFor, LockedFrom, LockId);
            }
            else           
            {
                throw new global::System.NotSupportedException();
            }
            return retVal;
        }
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
            => Create(dataInfo, snapshot);
    }
}
