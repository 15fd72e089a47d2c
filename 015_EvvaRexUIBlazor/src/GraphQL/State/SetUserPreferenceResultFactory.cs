using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using EvvaRex.UI.Blazor.GraphQL;
namespace EvvaRex.UI.Blazor.GraphQL.State
{
    /// <summary>
    /// Transforma el estado del caché para construir una instancia de resultado
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class SetUserPreferenceResultFactory
        : IOperationResultDataFactory<SetUserPreferenceResult>
    {
        private readonly IEntityStore _entityStore;

        public SetUserPreferenceResultFactory(IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new System.ArgumentNullException(nameof(entityStore));
        }

        Type IOperationResultDataFactory.ResultType => typeof(ISetUserPreferenceResult);

        public SetUserPreferenceResult Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;
            if (dataInfo is SetUserPreferenceResultInfo current)
            {
                return new SetUserPreferenceResult(MapNonNullableISetUserPreference_SetUserPreference(current.SetUserPreference, snapshot));
            }

            throw new System.ArgumentException("SetUserPreferenceResultInfo expected.");
        }
        private ISetUserPreference_SetUserPreference MapNonNullableISetUserPreference_SetUserPreference(EvvaRex_PreferenciasUsuarioData data, IEntityStoreSnapshot snapshot)
        {
            ISetUserPreference_SetUserPreference MapNewOrStoredInstance_SetUserPreference()
            {
                ISetUserPreference_SetUserPreference current;
                if (data.__typename.Equals("EvvaRex_PreferenciasUsuario", System.StringComparison.Ordinal))
                {
                    if (!data.IdPreferencia.HasValue)
                    {
                        throw new System.ArgumentNullException();
                    }

                    current = new SetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario(data.IdPreferencia.Value, data.PrefKey, data.TipoDatoPreferencia, data.IntValue, data.BitValue, data.StringValue, data.NumValue, data.DateValue);
                }
                else
                {
                    throw new System.NotSupportedException();
                }

                return current;
            }

            return MapNewOrStoredInstance_SetUserPreference();
        }
        object IOperationResultDataFactory.Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot) => Create(dataInfo, snapshot);
    }
}
