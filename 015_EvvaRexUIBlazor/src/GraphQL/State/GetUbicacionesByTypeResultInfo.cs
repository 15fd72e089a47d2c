using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Internal;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetUbicacionesByTypeResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly ulong _version;

        public GetUbicacionesByTypeResultInfo(
            IReadOnlyList<Merlin_BR_MesasData> getUbicacionesByType,
            IReadOnlyCollection<EntityId> entityIds,
            ulong version)
        {
            GetUbicacionesByType = getUbicacionesByType;
            _entityIds = entityIds ??
                throw new ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public IReadOnlyList<Merlin_BR_MesasData> GetUbicacionesByType { get; }

        public IReadOnlyCollection<EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetUbicacionesByTypeResultInfo(
                GetUbicacionesByType,
                _entityIds,
                version);
        }
    }
}
