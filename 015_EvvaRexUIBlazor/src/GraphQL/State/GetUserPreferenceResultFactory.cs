/*
 * Turns the raw data of a GetUserPreference response into the typed result object that client code
 * reads. Create uses the store's current snapshot when none is given and checks that the info is a
 * GetUserPreferenceResultInfo. It then hands the info's single payload to a mapper, which checks
 * the GraphQL type name and the required id before building the preference object. The only state
 * is the entity store taken at construction; the snapshot is passed down, but the mapper never
 * reads it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetUserPreferenceResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.GetUserPreferenceResult>
        , global::StrawberryShake.IOperationResultDataFactory
    {
        /// <summary>
        /// Read only by Create, to supply CurrentSnapshot when the caller passes no snapshot.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public GetUserPreferenceResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            // A null store throws at construction, so Create never has to check it.
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }
        /// <summary>
        /// Untyped callers see the IGetUserPreferenceResult interface, not the concrete class, as
        /// the type this factory produces.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType
        {
            get
            {
                return typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceResult);
            }
        }

        public global::EvvaRex.UI.Blazor.GraphQL.GetUserPreferenceResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            snapshot ??= _entityStore.CurrentSnapshot;

            // The check is by runtime type, so a null info or another operation's info skips this
            // branch and reaches the ArgumentException below.
            if (dataInfo is GetUserPreferenceResultInfo resultInfo)
            {
                // The payload may be null here. The mapper then returns null and the result holds
                // no preference instead of failing.
                return new global::EvvaRex.UI.Blazor.GraphQL.GetUserPreferenceResult(
                    MapIGetUserPreference_GetUserPreference(
                        resultInfo.GetUserPreference,
                        snapshot));
            }
            throw new global::System.ArgumentException("GetUserPreferenceResultInfo expected.");
        }

        /// <summary>
        /// Null input returns null. A non-null object that is not "EvvaRex_PreferenciasUsuario"
        /// throws NotSupportedException.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference? MapIGetUserPreference_GetUserPreference(
            global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_PreferenciasUsuarioData? data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data is null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference? entity;

            // The comparison is ordinal and case-sensitive, so "evvaRex_PreferenciasUsuario" would
            // not match and would throw NotSupportedException.
            if(data?.__typename.Equals("EvvaRex_PreferenciasUsuario", global::System.StringComparison.Ordinal) == true)
            {
                // IdPreferencia is the only checked field. When it is missing, an
                // ArgumentNullException with no parameter name is thrown. The other seven values
                // are passed straight through without checks.
                int? __IdPreferencia = data.IdPreferencia;
                if (!__IdPreferencia.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetUserPreference_GetUserPreference_EvvaRex_PreferenciasUsuario(
                    __IdPreferencia.Value,
                    data.PrefKey,
                    data.TipoDatoPreferencia,
                    data.IntValue,
                    data.BitValue,
                    data.StringValue,
                    data.NumValue,
                    data.DateValue);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }
            return entity;
        }
        /// <summary>
        /// Untyped entry point that forwards to the typed Create, so a null snapshot here also
        /// falls back to the store's current one.
        /// </summary>
        global::System.Object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
}
