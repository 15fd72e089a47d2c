// Result infos of GetDetalleUbicacion and GetCatalogoItems (in the generator's form): the data a builder read and
// the store version it was read at.
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class GetDetalleUbicacionResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        /// <summary>
        /// Kept as passed in; WithVersion hands this same collection reference to the copy it
        /// creates rather than building a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly global::System.UInt64 _version;

        /// <summary>
        /// Only entityIds is checked for null; the data argument is stored exactly as given.
        /// </summary>
        public GetDetalleUbicacionResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.DetalleUbicacionData getDetalleUbicacion,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            global::System.UInt64 version)
        {
            GetDetalleUbicacion = getDetalleUbicacion;
            // A null collection throws ArgumentNullException, so a constructed instance never has
            // a null EntityIds.
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.DetalleUbicacionData GetDetalleUbicacion { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public global::System.UInt64 Version => _version;

        /// <summary>
        /// Returns a new info with the same data and entity id collection and only the version
        /// changed, and this instance keeps its own. For example, WithVersion(7) on an info at
        /// version 5 returns one at 7 and leaves this one at 5.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(global::System.UInt64 version)
            => new GetDetalleUbicacionResultInfo(GetDetalleUbicacion, _entityIds, version);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class GetCatalogoItemsResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        /// <summary>
        /// Same layout as GetDetalleUbicacionResultInfo, holding EvvaRex_InMemoryCatalogAuxData
        /// instead.
        /// </summary>
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly global::System.UInt64 _version;

        public GetCatalogoItemsResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_InMemoryCatalogAuxData getCatalogoItems,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            global::System.UInt64 version)
        {
            GetCatalogoItems = getCatalogoItems;
            // Same null rule as the other info: entityIds must not be null, while GetCatalogoItems
            // is not checked.
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_InMemoryCatalogAuxData GetCatalogoItems { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public global::System.UInt64 Version => _version;

        /// <summary>
        /// The copy shares GetCatalogoItems and the entity id collection by reference with this
        /// instance.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(global::System.UInt64 version)
            => new GetCatalogoItemsResultInfo(GetCatalogoItems, _entityIds, version);
    }
}
