using System;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetUserPreferenceResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly ulong _version;

        public GetUserPreferenceResultInfo(
            EvvaRex_PreferenciasUsuarioData getUserPreference,
            IReadOnlyCollection<EntityId> entityIds,
            ulong version)
        {
            GetUserPreference = getUserPreference;
            _entityIds = entityIds ?? throw new System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public EvvaRex_PreferenciasUsuarioData GetUserPreference { get; }

        public IReadOnlyCollection<EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(ulong version) =>
            new GetUserPreferenceResultInfo(GetUserPreference, _entityIds, version);
    }
}
