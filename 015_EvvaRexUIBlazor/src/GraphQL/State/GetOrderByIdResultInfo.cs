/*
 * Holds an operation result as a DocModelData value, the EntityId collection it refers to, and a
 * version number. Instances are immutable, and WithVersion builds a copy carrying a new version.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using StrawberryShake;


            
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetOrderByIdResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly ulong _version;

        public GetOrderByIdResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData getOrderById,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version)
        {
            
            GetOrderById = getOrderById;
            // A null entityIds throws ArgumentNullException, but a null getOrderById is stored
            // without a check.
            _entityIds = entityIds ??
                throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData GetOrderById { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds
        {
            get { return _entityIds; }
        }

        public ulong Version
        {
            get { return _version; }
        }

        /// <summary>
        /// This returns a new instance instead of changing this one, so earlier holders keep their
        /// version. For example, WithVersion(5) on a version-3 instance gives a separate object
        /// with Version 5 and the same data and id collection references.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
            => new GetOrderByIdResultInfo(GetOrderById, _entityIds, version);
    }
}
