using EvvaRex.UI.Blazor;
using EvvaRex.Modelos.Shared;
using System;
using StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class AnularDocumentoResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.AnularDocumentoResult>
    {
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public AnularDocumentoResultFactory(global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoResult);

        public global::EvvaRex.UI.Blazor.GraphQL.AnularDocumentoResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            if (dataInfo is EvvaRex.UI.Blazor.GraphQL.State.AnularDocumentoResultInfo CurrentAnularDocumentoResultInfo)
            {
                return new EvvaRex.UI.Blazor.GraphQL.AnularDocumentoResult(MapNonNullableIAnularDocumento_AnularDocumento(CurrentAnularDocumentoResultInfo.AnularDocumento,snapshot));
            }

            throw new global::System.ArgumentException("AnularDocumentoResultInfo expected.");
        }

        global::System.Object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
            => Create(dataInfo, snapshot);

        private EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento MapNonNullableIAnularDocumento_AnularDocumento(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            EvvaRex.UI.Blazor.GraphQL.IAnularDocumento_AnularDocumento entity;
            
            if (data.__typename.Equals("DocModel", global::System.StringComparison.Ordinal))
            {
                entity = new EvvaRex.UI.Blazor.GraphQL.AnularDocumento_AnularDocumento_DocModel(
                    data.IdDoc,
                    data.IdUbicacion ?? throw new ArgumentNullException(),
                    data.PersonId ?? throw new ArgumentNullException(),
                    data.Module ?? throw new ArgumentNullException(),
                    data.IsValid ?? throw new ArgumentNullException(),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar(
                        data.EstadoValidar,
                        snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo(
                        data.DocInfo,
                        snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux(
                        data.EncAux,
                        snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCajaArray(
                        data.MovimientoCaja,
                        snapshot),
                    MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DetalleArray(
                        data.Detalle,
                        snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
    }
}
