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
    public class AgregarPedidoUbicacionResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId>  _entityIds;
        private readonly ulong _version;

        public AgregarPedidoUbicacionResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData agregarPedidoUbicacion
            , global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId>  entityIds
            , ulong version)
        {
            AgregarPedidoUbicacion = agregarPedidoUbicacion;
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData AgregarPedidoUbicacion { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version)
        {
            return new AgregarPedidoUbicacionResultInfo(AgregarPedidoUbicacion, _entityIds, version);
        }
    }
}
