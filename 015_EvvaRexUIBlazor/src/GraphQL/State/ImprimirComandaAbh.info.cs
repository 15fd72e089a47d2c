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
    public class ImprimirComandaAbhResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId>  _entityIds;
        private readonly ulong _version;

        public ImprimirComandaAbhResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData imprimirComandaAbh
            , global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId>  entityIds
            , ulong version)
        {
            ImprimirComandaAbh = imprimirComandaAbh;
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData ImprimirComandaAbh { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version)
        {
            return new ImprimirComandaAbhResultInfo(ImprimirComandaAbh, _entityIds, version);
        }
    }
}
