/*
 * Carries the raw AddItemToOrder record, together with the entity ids and store version it was
 * read with, as the input that the result factory maps.
 */
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AddItemToOrderResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly ulong _version;

        public AddItemToOrderResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData addItemToOrder,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version)
        {
            // The record is stored without a null check, unlike entityIds.
            AddItemToOrder = addItemToOrder;
            _entityIds = entityIds ??
                    throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData AddItemToOrder { get; }
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => 
            _entityIds;
        public ulong Version => _version;

        /// <summary>
        /// Returns a new info sharing the same record and entity id collection with only the
        /// version changed, and leaves this instance as it is.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new global::EvvaRex.UI.Blazor.GraphQL.State.AddItemToOrderResultInfo(
                AddItemToOrder,
                _entityIds,
                version);
        }
    }
}
#nullable restore
