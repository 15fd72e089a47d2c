using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Internal;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetUbicacionesByTypeResultFactory
        : IOperationResultDataFactory<GetUbicacionesByTypeResult>
    {
        private readonly IEntityStore _entityStore;

        public GetUbicacionesByTypeResultFactory(
            IEntityStore entityStore)
        {
            _entityStore = entityStore ??
                throw new ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType =>
            typeof(IGetUbicacionesByTypeResult);

        public GetUbicacionesByTypeResult Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot? snapshot = null)
        {
            snapshot = snapshot ?? _entityStore.CurrentSnapshot;
            if (dataInfo is GetUbicacionesByTypeResultInfo resultInfo)
            {
                return new GetUbicacionesByTypeResult(
                    MapNonNullableIGetUbicacionesByType_GetUbicacionesByTypeNonNullableArray(resultInfo.GetUbicacionesByType, snapshot));
            }

            throw new ArgumentException("GetUbicacionesByTypeResultInfo expected.");
        }

        private IReadOnlyList<IGetUbicacionesByType_GetUbicacionesByType> MapNonNullableIGetUbicacionesByType_GetUbicacionesByTypeNonNullableArray(
            IReadOnlyList<Merlin_BR_MesasData> list,
            IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                throw new ArgumentNullException();
            }

            var l = new List<IGetUbicacionesByType_GetUbicacionesByType>();
            foreach (Merlin_BR_MesasData element in list)
            {
                l.Add(MapNonNullableIGetUbicacionesByType_GetUbicacionesByType(element, snapshot));
            }

            return l;
        }

        private IGetUbicacionesByType_GetUbicacionesByType MapNonNullableIGetUbicacionesByType_GetUbicacionesByType(
            Merlin_BR_MesasData data,
            IEntityStoreSnapshot snapshot)
        {
            IGetUbicacionesByType_GetUbicacionesByType entity = null!;
            if (data.__typename.Equals("Merlin_BR_Mesas", System.StringComparison.Ordinal))
            {
                int intIdMesaInput = data.IntIdMesa ?? throw new ArgumentNullException();
                int intIdUbicacionInput = data.IntIdUbicacion ?? throw new ArgumentNullException();
                string strNombreMesaInput = data.StrNombreMesa;
                bool bitAbiertaInput = data.BitAbierta ?? throw new ArgumentNullException();
                bool bitBloqueadaInput = data.BitBloqueada ?? throw new ArgumentNullException();
                bool bitDomicilioInput = data.BitDomicilio ?? throw new ArgumentNullException();
                bool bitFacturadaInput = data.BitFacturada ?? throw new ArgumentNullException();
                decimal numIdTerceroInput = data.NumIdTercero ?? throw new ArgumentNullException();
                string? strUsuarioBloqueaInput = data.StrUsuarioBloquea;
                string? strEstacionBloqueaInput = data.StrEstacionBloquea;
                string? strIdBloqueoInput = data.StrIdBloqueo;
                DateTimeOffset datFechaUltimoCambioInput = data.DatFechaUltimoCambio ?? throw new ArgumentNullException();
                int? intNumeroPersonasRealesInput = data.IntNumeroPersonasReales;
                int? tagEstadoInput = data.TagEstado;
                int? tagTipoUbicacionInput = data.TagTipoUbicacion;
                bool esSeleccionableInput = data.EsSeleccionable ?? throw new ArgumentNullException();
                string colorDelModoInput = data.ColorDelModo;
                bool lockedInput = data.Locked ?? throw new ArgumentNullException();
                string lockedForInput = data.LockedFor;
                string lockedFromInput = data.LockedFrom;
                string? lockIdInput = data.LockId;
                entity = new GetUbicacionesByType_GetUbicacionesByType_Merlin_BR_Mesas(intIdMesaInput, intIdUbicacionInput, strNombreMesaInput, bitAbiertaInput, bitBloqueadaInput, bitDomicilioInput, bitFacturadaInput, numIdTerceroInput, strUsuarioBloqueaInput, strEstacionBloqueaInput, strIdBloqueoInput, datFechaUltimoCambioInput, intNumeroPersonasRealesInput, tagEstadoInput, tagTipoUbicacionInput, esSeleccionableInput, colorDelModoInput, lockedInput, lockedForInput, lockedFromInput, lockIdInput);
            }
            else
            {
                throw new NotSupportedException();
            }

            return entity;
        }

        object IOperationResultDataFactory.Create(
            IOperationResultDataInfo dataInfo,
            IEntityStoreSnapshot? snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
