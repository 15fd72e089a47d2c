/*
 * Turns the stored data for the GetGruposUbicaciones query into the typed result objects the UI
 * reads. GetGruposUbicacionesResultInfo carries the raw list of Merlin_BR_UbicacionesData, the ids
 * of the entities involved and a version number. The factory's Create accepts only that info type,
 * falls back to the entity store's current snapshot, and maps each list element into a
 * GetGruposUbicaciones_GetGruposUbicaciones_Merlin_BR_Ubicaciones. Mapping checks __typename and
 * requires three fields to have values, throwing otherwise. WithVersion copies the info with a new
 * version while keeping the list and entity ids.
 */
using System;
using global::StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetGruposUbicacionesResultFactory : global::StrawberryShake.IOperationResultDataFactory<global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesResult>
    {
        /// <summary>
        /// The store whose current snapshot Create uses when the caller passes none.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        public GetGruposUbicacionesResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            _entityStore = entityStore ?? throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// Explicit interface member that reports the interface IGetGruposUbicacionesResult, not
        /// the concrete result class.
        /// </summary>
        Type global::StrawberryShake.IOperationResultDataFactory.ResultType { get; } = typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult);

        public global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // A snapshot supplied by the caller is used as given; only null falls back to the
            // store's current one.
            snapshot ??= _entityStore.CurrentSnapshot;

            // Any other IOperationResultDataInfo, including another operation's info, falls
            // through to the ArgumentException below.
            if (dataInfo is global::EvvaRex.UI.Blazor.GraphQL.State.GetGruposUbicacionesResultInfo typedDataInfo)
            {
                return new global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesResult(
                    MapNonNullableIGetGruposUbicaciones_GetGruposUbicacionesNonNullableArray(
                        typedDataInfo.GetGruposUbicaciones, snapshot)
                );
            }

            throw new global::System.ArgumentException("GetGruposUbicacionesResultInfo expected.");
        }

        /// <summary>
        /// Keeps element order and count: a list of 3 items yields 3 mapped items in the same
        /// positions, and an empty list yields an empty list. A null list throws
        /// ArgumentNullException.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicaciones_GetGruposUbicaciones> MapNonNullableIGetGruposUbicaciones_GetGruposUbicacionesNonNullableArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData> list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list is null)
            {
                throw new global::System.ArgumentNullException();
            }

            var new_list = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicaciones_GetGruposUbicaciones>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData element in list)
            {
                new_list.Add(MapNonNullableIGetGruposUbicaciones_GetGruposUbicaciones(element, snapshot));
            }

            return new_list;
        }

        /// <summary>
        /// new_getGruposUbicaciones starts as default! but is either assigned or skipped by a throw
        /// below, so null is never returned.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicaciones_GetGruposUbicaciones MapNonNullableIGetGruposUbicaciones_GetGruposUbicaciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicaciones_GetGruposUbicaciones new_getGruposUbicaciones = default!;

            // Only the exact typename Merlin_BR_Ubicaciones is supported, compared ordinally and
            // therefore case-sensitively. Any other typename throws NotSupportedException.
            if (data.__typename.Equals("Merlin_BR_Ubicaciones", global::System.StringComparison.Ordinal))
            {
                int __intIdUbicacion;
                // IntIdUbicacion, BitDomicilios and BitMostrarEnVisorMesas must have values. A
                // missing one throws ArgumentNullException with no parameter name, which aborts
                // mapping of the whole list. The string fields are copied as they are, nulls
                // included.
                if (!data.IntIdUbicacion.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                else
                {
                    __intIdUbicacion = data.IntIdUbicacion.Value;
                }

                string? __strDescripcionUbicacion = data.StrDescripcionUbicacion;
                string? __strLinkImage = data.StrLinkImage;
                string? __strRgbUbi = data.StrRGB_Ubi;

                bool __bitDomicilios;
                if (!data.BitDomicilios.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                else
                {
                    __bitDomicilios = data.BitDomicilios.Value;
                }

                bool __bitMostrarEnVisorMesas;
                if (!data.BitMostrarEnVisorMesas.HasValue)
                {
                    throw new global::System.ArgumentNullException();
                }
                else
                {
                    __bitMostrarEnVisorMesas = data.BitMostrarEnVisorMesas.Value;
                }

                string? __strTipoubicacion = data.StrTipoubicacion;
                string? __strLinkImage2 = data.StrLinkImage2;

                // Constructor arguments are positional in this order. Reordering the locals would
                // put values in the wrong fields wherever types match, as with the several
                // strings.
                new_getGruposUbicaciones = new global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicaciones_GetGruposUbicaciones_Merlin_BR_Ubicaciones(
                    __intIdUbicacion,
                    __strDescripcionUbicacion,
                    __strLinkImage,
                    __strRgbUbi,
                    __bitDomicilios,
                    __bitMostrarEnVisorMesas,
                    __strTipoubicacion,
                    __strLinkImage2);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return new_getGruposUbicaciones;
        }

        /// <summary>
        /// Non-generic entry point for callers that only know IOperationResultDataFactory; it
        /// forwards to the typed Create under the same snapshot rule.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot)
            => Create(dataInfo, snapshot);
    }

    /// <summary>
    /// Holds the result data
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class GetGruposUbicacionesResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        private readonly global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> _entityIds;
        /// <summary>
        /// Version stamp. It can only change by making a new info object through WithVersion.
        /// </summary>
        private readonly ulong _version;

        public GetGruposUbicacionesResultInfo(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData> getGruposUbicaciones,
            global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> entityIds,
            ulong version)
        {
            // The list is stored without a null check, unlike entityIds. A null list only shows up
            // when the factory maps it and throws ArgumentNullException.
            GetGruposUbicaciones = getGruposUbicaciones;
            _entityIds = entityIds ?? throw new global::System.ArgumentNullException(nameof(entityIds));
            _version = version;
        }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData> GetGruposUbicaciones { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => _entityIds;

        public ulong Version => _version;

        /// <summary>
        /// Returns a new info sharing the same list and entity-id collection and leaves the
        /// original unchanged. For example, WithVersion(5) on an info at version 3 yields a second
        /// info at 5 while the first stays at 3.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version)
        {
            return new GetGruposUbicacionesResultInfo(
                GetGruposUbicaciones,
                _entityIds,
                version);
        }
    }
}
