using System.CodeDom.Compiler;
using System.Collections.Generic;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenPedidoByPlateResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        private readonly ulong _version;

        public ParkingOpenPedidoByPlateResultInfo(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData parkingOpenPedidoByPlate,
            IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version)
        {
            ParkingOpenPedidoByPlate = parkingOpenPedidoByPlate;
            _entityIds = entityIds ??
                throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }
        public global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionInfoData
            ParkingOpenPedidoByPlate { get; }

        /// <summary>
        /// Gets a collection of all entity ids that apply to this result.
        /// </summary>
        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        public global::StrawberryShake.IOperationResultDataInfo WithVersion(
            ulong version) =>
            new ParkingOpenPedidoByPlateResultInfo(
                ParkingOpenPedidoByPlate,
                _entityIds,
                version);
    }
}
