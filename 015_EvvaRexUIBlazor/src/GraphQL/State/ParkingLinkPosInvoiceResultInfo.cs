/*
 * Holds the raw ParkingLinkPosInvoice payload together with the entity ids and version it was read
 * with, so the result factory can later build the typed result from it. Instances do not change
 * after construction. WithVersion returns a new instance that shares the same payload and id
 * collection but carries the given version.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class ParkingLinkPosInvoiceResultInfo
        : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId>
            _entityIds;
        /// <summary>
        /// Any ulong is stored as given; nothing in this class compares versions.
        /// </summary>
        private readonly ulong _version;

        public ParkingLinkPosInvoiceResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingLinkPosInvoiceResultData parkingLinkPosInvoice,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version)
        {
            // The payload is stored without a null check, while a null entityIds throws
            // ArgumentNullException on the next line.
            ParkingLinkPosInvoice = parkingLinkPosInvoice;
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }
        public global::EvvaRex.UI.Blazor.GraphQL.State.ParkingLinkPosInvoiceResultData ParkingLinkPosInvoice { get; }
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;
        public ulong Version => _version;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version)
        {
            // The original instance keeps its old version; only the returned copy has the new one.
            return new ParkingLinkPosInvoiceResultInfo(ParkingLinkPosInvoice, _entityIds, version);
        }
    }
}
