/*
 * Holds the root record of one operation result together with the entity ids it touches and a
 * version number. The factory reads EditItemFromOrder from it, and WithVersion gives a copy that
 * differs only in its version.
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
    public class EditItemFromOrderResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly ulong _version;

        public EditItemFromOrderResultInfo
        (
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData editItemFromOrder,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version
        )
        {
            EditItemFromOrder = editItemFromOrder;
            // Only the entity id collection is null-checked; EditItemFromOrder is stored as given.
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData EditItemFromOrder { get; }
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;
        public ulong Version => _version;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            // Returns a new info instead of changing this one; the new info shares the same record
            // and id collection, so earlier holders keep the old version.
            return new global::EvvaRex.UI.Blazor.GraphQL.State.EditItemFromOrderResultInfo(EditItemFromOrder, _entityIds, version);
        }
    }
}
