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
    public class ImprimirComandaAbhResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbhResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ImprimirComandaAbhResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbhResult);

        public global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbhResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;
            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.ImprimirComandaAbhResultInfo typedDataInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbhResult(
                    MapNonNullableIImprimirComandaAbh_ImprimirComandaAbh(typedDataInfo.ImprimirComandaAbh, snapshot)
        );
            }
            else
            {
                throw new global::System.ArgumentException("ImprimirComandaAbhResultInfo expected.");
            }
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbh_ImprimirComandaAbh MapNonNullableIImprimirComandaAbh_ImprimirComandaAbh(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbh_ImprimirComandaAbh? retVal = null;
            if(data.__typename.Equals("EstadoProceso", System.StringComparison.Ordinal))
            {
                global::System.Boolean? IsValid_ = data.IsValid;
                if(!IsValid_.HasValue)
                {
                    throw new System.ArgumentNullException();
                }
                global::System.Boolean IsValid = IsValid_.GetValueOrDefault();

                global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias = MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
                    data.ListaInconsistencias, snapshot);

                retVal = new global::EvvaRex.UI.Blazor.GraphQL.ImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso(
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
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
            => Create(dataInfo, snapshot);
    }
}
