using System;
using System.CodeDom.Compiler;
using StrawberryShake;

#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class ParkingSaveCheckInPhotoResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public ParkingSaveCheckInPhotoResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } =
            typeof(global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoResult);

        public global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = default)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.ParkingSaveCheckInPhotoResultInfo typedInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.ParkingSaveCheckInPhotoResult(
                    MapNonNullableIParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto(
                        typedInfo.ParkingSaveCheckInPhoto, snapshot));
            }

            throw new global::System.ArgumentException("ParkingSaveCheckInPhotoResultInfo expected.");
        }


        private global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto
        MapNonNullableIParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto(
            global::EvvaRex.UI.Blazor.GraphQL.State.ParkingSaveCheckInPhotoResultData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto retVal = default!;
            if (data.__typename.Equals("ParkingSaveCheckInPhotoResult", global::System.StringComparison.Ordinal))
            {
                string? vStrIdArchivoFoto = data.StrIdArchivoFoto;

                retVal = new ParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto_ParkingSaveCheckInPhotoResult(
                    vStrIdArchivoFoto);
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
