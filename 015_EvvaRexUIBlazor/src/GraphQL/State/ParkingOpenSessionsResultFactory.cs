using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using StrawberryShake;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingOpenSessionsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenSessionsResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingOpenSessionsResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsResult);

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenSessionsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionsResultInfo typedInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenSessionsResult(
                    MapNonNullableIParkingOpenSessions_ParkingOpenSessions(
                        typedInfo.ParkingOpenSessions, snapshot));
            }

            throw new global::System.ArgumentException("ParkingOpenSessionsResultInfo expected.");
        }


        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessions_ParkingOpenSessions
        MapNonNullableIParkingOpenSessions_ParkingOpenSessions(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionsPageResultData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessions_ParkingOpenSessions retVal = default!;
            if (data.__typename.Equals("ParkingOpenSessionsPageResult", global::System.StringComparison.Ordinal))
            {
                int? vTotalCountIntNull = data.TotalCount;

                if (vTotalCountIntNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                int vTotalCount = (int)vTotalCountIntNull;
                bool? vHasMoreBoolNull = data.HasMore;

                if (vHasMoreBoolNull is null)
                {
                    throw new global::System.ArgumentNullException();
                }

                bool vHasMore = (bool)vHasMoreBoolNull;

                retVal = new ParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult(
                    vTotalCount, vHasMore, MapIParkingOpenSessions_ParkingOpenSessions_ItemsArray(
                        data.Items, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessions_ParkingOpenSessions_Items>?
        MapIParkingOpenSessions_ParkingOpenSessions_ItemsArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionListItemData?>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                return default;
            }

            var retVal = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessions_ParkingOpenSessions_Items>();
            foreach (var item in list)
            {
                retVal.Add(MapIParkingOpenSessions_ParkingOpenSessions_Items(
                    item, snapshot));
            }

            return retVal;
        }
        private global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessions_ParkingOpenSessions_Items?
        MapIParkingOpenSessions_ParkingOpenSessions_Items(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingOpenSessionListItemData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return default;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessions_ParkingOpenSessions_Items? retVal = default;
            if (data?.__typename.Equals("ParkingOpenSessionListItem", global::System.StringComparison.Ordinal) ==  true)
            {
                string? vStrPlaca = data.StrPlaca;
                global::System.DateTimeOffset? vDatEntrada = data.DatEntrada;
                string? vStrIdDocumentoFinal = data.StrIdDocumentoFinal;

                retVal = new ParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem(
                    vStrPlaca, vDatEntrada, vStrIdDocumentoFinal);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return retVal;
        }

        object? global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) => Create(dataInfo, snapshot);
    }
}
