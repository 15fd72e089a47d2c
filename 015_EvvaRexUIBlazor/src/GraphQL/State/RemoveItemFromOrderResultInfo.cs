/*
 * Holds the boolean result of one operation together with the entity ids and version it came with.
 * RemoveItemFromOrderResultFactory reads the flag, and WithVersion copies the info under a new
 * version.
 */
#nullable enable
using System;
using System.Collections.Generic;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake;
using StrawberryShake.Internal;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class RemoveItemFromOrderResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly ulong _version;

        public RemoveItemFromOrderResultInfo
        (
            bool removeItemFromOrder,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version
        )
        {
            RemoveItemFromOrder = removeItemFromOrder;
            // Only the id collection is null-checked, because the flag is a value type and cannot
            // be null.
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public bool RemoveItemFromOrder { get; }
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;
        public ulong Version => _version;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            // Returns a new info with the same flag and id collection, and leaves this instance
            // with its old version.
            return new global::EvvaRex.UI.Blazor.GraphQL.State.RemoveItemFromOrderResultInfo(RemoveItemFromOrder, _entityIds, version);
        }
    }
}
