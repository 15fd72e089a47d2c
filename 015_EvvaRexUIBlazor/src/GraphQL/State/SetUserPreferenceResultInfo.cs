using System;
using System.Collections.Generic;
using StrawberryShake;
using StrawberryShake.Serialization;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class SetUserPreferenceResultInfo
        : IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<EntityId> _entityIds;
        private readonly ulong _version;

        public SetUserPreferenceResultInfo(
            EvvaRex_PreferenciasUsuarioData setUserPreference,
            IReadOnlyCollection<EntityId> entityIds,
            ulong version)
        {
            SetUserPreference = setUserPreference;
            _entityIds = entityIds ?? throw new System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public EvvaRex_PreferenciasUsuarioData SetUserPreference { get; }

        public IReadOnlyCollection<EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public IOperationResultDataInfo WithVersion(ulong version) =>
            new SetUserPreferenceResultInfo(SetUserPreference, _entityIds, version);
    }
}
