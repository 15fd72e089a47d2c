/*
 * Turns the stored info of an operation whose result is a single boolean into its typed result
 * object. Create takes the store's current snapshot when none is given, checks that the info is a
 * RemoveItemFromOrderResultInfo and wraps its RemoveItemFromOrder flag. No nested records are
 * mapped.
 */
#nullable enable
using System;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake;
using StrawberryShake.Internal;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// A factory for creating <see cref="T:EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderResult" />
    /// instances.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class RemoveItemFromOrderResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;
        public RemoveItemFromOrderResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            // A null store is rejected here at construction, so Create can read CurrentSnapshot
            // later without a check.
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// Gets the type of the data that is supported by this factory.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderResult);
        /// <summary>
        /// Creates a new instance of <see cref="T:EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderResult" />.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            if(snapshot is null)
            {
                snapshot = _entityStore.CurrentSnapshot;
            }

            // Any other info type, or a null dataInfo, skips this branch and ends in the
            // ArgumentException below.
            if(dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.RemoveItemFromOrderResultInfo RemoveItemFromOrderResult__info)
            {
               return new global::EvvaRex.UI.Blazor.GraphQL.RemoveItemFromOrderResult(RemoveItemFromOrderResult__info.RemoveItemFromOrder);
            }

            throw new global::System.ArgumentException(@"RemoveItemFromOrderResultInfo expected.");
        }

        /// <summary>
        /// Forwards the non-generic interface call to the typed Create, so a null snapshot gets the
        /// same fallback to the current store snapshot.
        /// </summary>
        object? global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
