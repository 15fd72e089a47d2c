/*
 * Builds the read-only GetCatalogoItems result model from the stored data objects of one operation
 * response. Create takes the response's data info and uses the entity store's current snapshot
 * when no snapshot is passed. It hands the single root payload to a mapper that checks the
 * payload's __typename and builds the root object from eighteen constructor arguments, seventeen
 * of them produced by per-field mappers. List fields go through an Array mapper that loops over
 * the items and calls a single-item mapper. Each single-item mapper returns null for null input,
 * demands one exact type name and throws when a required value is missing.
 */
namespace EvvaRex.UI.Blazor.GraphQL.State
{

    /// <summary>
    /// Implements the operation-result factory contract for GetCatalogoItems. It holds only the
    /// entity store reference, so one instance can serve repeated Create calls; each call builds a
    /// fresh object graph and shares no mutable state with other calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class GetCatalogoItemsResultFactory
        : global::StrawberryShake.IOperationResultDataFactory<GetCatalogoItemsResult>
    {
        /// <summary>
        /// Used only as the source of a default snapshot when Create is called without one. It is
        /// set once in the constructor and never reassigned.
        /// </summary>
        private readonly global::StrawberryShake.IEntityStore _entityStore;

        /// <summary>
        /// Requires a non-null entity store so that Create can always fall back to its
        /// CurrentSnapshot.
        /// </summary>
        public GetCatalogoItemsResultFactory(
            global::StrawberryShake.IEntityStore entityStore)
        {
            // Rejecting null here means a misconfigured factory fails at construction instead of
            // later, at the first Create call that omits the snapshot.
            _entityStore = entityStore ??
                throw new global::System.ArgumentNullException(nameof(entityStore));
        }

        /// <summary>
        /// The non-generic interface reports the result interface type, not the concrete
        /// GetCatalogoItemsResult class, so consumers that ask the factory for its type see the
        /// abstraction the result is exposed through.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult);

        /// <summary>
        /// Entry point for building a result. The data info must be a GetCatalogoItemsResultInfo;
        /// its GetCatalogoItems payload is mapped into the full object tree and wrapped in a new
        /// GetCatalogoItemsResult. Any exception from a nested mapper propagates out, so either a
        /// complete result is returned or none is.
        /// </summary>
        public GetCatalogoItemsResult Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot = null)
        {
            // A caller-supplied snapshot wins; only a null argument is replaced by the store's
            // current snapshot. From here on, the same snapshot reference is passed to every
            // mapper below.
            snapshot ??= _entityStore.CurrentSnapshot;
            // The pattern match both checks the runtime type and gives typed access to
            // GetCatalogoItems. Any other IOperationResultDataInfo implementation, or null, skips
            // the branch and reaches the throw below.
            if (dataInfo is GetCatalogoItemsResultInfo GetCatalogoItemsResultInfo)
            {
                // The root payload goes to the non-nullable mapper, which reads its __typename
                // without a null check, so the info object must carry a non-null GetCatalogoItems.
                return new GetCatalogoItemsResult(MapNonNullableIGetCatalogoItems_GetCatalogoItems(GetCatalogoItemsResultInfo.GetCatalogoItems, snapshot));
            }
            // Reached for null data info or for info belonging to a different operation; the
            // message names the expected info type to help locate a wiring mismatch between
            // operations and factories.
            throw new global::System.ArgumentException("GetCatalogoItemsResultInfo expected.");
        }

        /// <summary>
        /// Maps the root payload. Unlike the other single-object mappers, it has no null guard and
        /// returns a non-nullable interface, so a missing root is never turned into a null result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems MapNonNullableIGetCatalogoItems_GetCatalogoItems(
            global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_InMemoryCatalogAuxData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // The default! placeholder is always overwritten in the matching branch, because every
            // other branch throws before the return.
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems entity = default!;

            // Only the exact, case-sensitive name EvvaRex_InMemoryCatalogAux is accepted; a
            // payload tagged with any other type, even one differing only in letter case, falls to
            // the NotSupportedException below.
            if (data.__typename.Equals("EvvaRex_InMemoryCatalogAux", global::System.StringComparison.Ordinal))
            {
                // IsValid is the root's only required scalar. Checking it first means a missing
                // flag fails before any nested list is mapped.
                if (data.IsValid == null) throw new global::System.ArgumentNullException();
                // Arguments are evaluated left to right, so nested mapping runs in this order:
                // EstadoValidar, Lineas, Grupos, Items, TagsXItem, Tags, Condiciones, Permisos,
                // Tiempos, Ubicaciones, MediosPago, InfoEmpresa, PrintingData, PosPrintingParams,
                // TodasLasCondiciones, EstadisticasCondiciones and then EstadisticasVentas. The
                // first mapper to throw stops the rest; for example, a bad Grupos item means Items
                // and everything after it are never visited. Reordering the constructor parameters
                // means reordering this list to match.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux(data.IsValid!.Value, MapIGetCatalogoItems_GetCatalogoItems_EstadoValidar(data.EstadoValidar, snapshot), MapIGetCatalogoItems_GetCatalogoItems_LineasArray(data.Lineas, snapshot), MapIGetCatalogoItems_GetCatalogoItems_GruposArray(data.Grupos, snapshot), MapIGetCatalogoItems_GetCatalogoItems_ItemsArray(data.Items, snapshot), MapIGetCatalogoItems_GetCatalogoItems_TagsXItemArray(data.TagsXItem, snapshot), MapIGetCatalogoItems_GetCatalogoItems_TagsArray(data.Tags, snapshot), MapIGetCatalogoItems_GetCatalogoItems_CondicionesArray(data.Condiciones, snapshot), MapIGetCatalogoItems_GetCatalogoItems_Permisos(data.Permisos, snapshot), MapIGetCatalogoItems_GetCatalogoItems_TiemposArray(data.Tiempos, snapshot), MapIGetCatalogoItems_GetCatalogoItems_UbicacionesArray(data.Ubicaciones, snapshot), MapIGetCatalogoItems_GetCatalogoItems_MediosPagoArray(data.MediosPago, snapshot), MapIGetCatalogoItems_GetCatalogoItems_InfoEmpresa(data.InfoEmpresa, snapshot), MapIGetCatalogoItems_GetCatalogoItems_PrintingData(data.PrintingData, snapshot), MapIGetCatalogoItems_GetCatalogoItems_PosPrintingParams(data.PosPrintingParams, snapshot), MapIGetCatalogoItems_GetCatalogoItems_TodasLasCondicionesArray(data.TodasLasCondiciones, snapshot), MapIGetCatalogoItems_GetCatalogoItems_EstadisticasCondicionesArray(data.EstadisticasCondiciones, snapshot), MapIGetCatalogoItems_GetCatalogoItems_EstadisticasVentasArray(data.EstadisticasVentas, snapshot));
            }
            else
            {
                // An unrecognized root type cannot be mapped into any known concrete class, so
                // mapping stops here instead of returning the default! placeholder.
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the root's validation state. A null input yields null, so a response without
        /// EstadoValidar produces a result whose EstadoValidar is null rather than an error.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadoValidar? MapIGetCatalogoItems_GetCatalogoItems_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // This early return is what makes the field optional; below it, data is known to be
            // non-null.
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadoValidar entity = default!;

            // Type names are matched with ordinal comparison; for example, "EstadoProceso" matches
            // but "estadoProceso" throws NotSupportedException.
            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                // IsValid is required; ListaInconsistencias may be null and is passed on to the
                // shared list mapper.
                if (data.IsValid == null) throw new global::System.ArgumentNullException();
                // The inconsistency list is built by the same mapper that the Condiciones and
                // TodasLasCondiciones validation states also call, so the three places produce
                // identical inconsistency objects.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso(data.IsValid!.Value, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Shared by three EstadoValidar mappers. A null list returns null and an empty list
        /// returns an empty list, so callers can tell "absent" from "present but empty". Items keep
        /// their input order and duplicates are kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // Returning null here, instead of an empty list, preserves the distinction between a
            // missing field and one with zero entries.
            if (list == null)
            {
                return null;
            }

            // A new List is built on every call, so the returned collection never aliases the
            // input list.
            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData item in list)
            {
                // A null item maps to null and is still added, so an input of three items with a
                // null in the middle yields a three-entry list with a null at index 1.
                collection.Add(MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one inconsistency entry. ErrorCode and Tipo are required; Descripcion is passed
        /// through unchecked and may be null in the result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias entity = default!;

            // Any __typename other than InfoEstado makes the whole result fail, not just this
            // entry.
            if (data?.__typename.Equals("InfoEstado", global::System.StringComparison.Ordinal) == true)
            {
                // The two checks run in order, so when both ErrorCode and Tipo are missing, the
                // exception comes from ErrorCode.
                if (data.ErrorCode == null) throw new global::System.ArgumentNullException();
                if (data.Tipo == null) throw new global::System.ArgumentNullException();
                // The null checks above guarantee that ErrorCode!.Value and Tipo!.Value read a
                // present value instead of throwing from an empty Nullable.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado(data.Descripcion, data.ErrorCode!.Value, data.Tipo!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Lineas list with the same rules as every list mapper here: null in gives null
        /// out, empty in gives empty out, and order and duplicates are kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas> MapIGetCatalogoItems_GetCatalogoItems_LineasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            // Although the declared return type is non-nullable, this branch returns null for a
            // missing list, so callers of the built result should expect Lineas to be null.
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData item in list)
            {
                // Each element goes through the single-item mapper, so an element with a wrong
                // __typename or a missing required value aborts the whole Create call.
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Lineas(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one Lineas entry. NumIdClaseProducto, NumIdLineaProducto and BitIncluir_BR are
        /// required; the code, description, colour and image-link strings are passed through
        /// unchecked.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas? MapIGetCatalogoItems_GetCatalogoItems_Lineas(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_LineasData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas entity = default!;

            // The accepted type name is Merlin_vw_BR_ConceptosFacturacion_Lineas, compared
            // ordinally.
            if (data?.__typename.Equals("Merlin_vw_BR_ConceptosFacturacion_Lineas", global::System.StringComparison.Ordinal) == true)
            {
                // The three required checks run before construction, so a partially filled line is
                // never built.
                if (data.NumIdClaseProducto == null) throw new global::System.ArgumentNullException();
                if (data.NumIdLineaProducto == null) throw new global::System.ArgumentNullException();
                if (data.BitIncluir_BR == null) throw new global::System.ArgumentNullException();
                // The argument order must follow the constructor's parameter order; the positional
                // call relies on it and does no name matching.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas(data.NumIdClaseProducto!.Value, data.NumIdLineaProducto!.Value, data.StrCodigoLinea, data.StrDescripcion, data.BitIncluir_BR!.Value, data.StrRGB_BR, data.StrLinkImagen);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Grupos list by delegating each element to the Grupos item mapper; a null list
        /// yields null.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos> MapIGetCatalogoItems_GetCatalogoItems_GruposArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Grupos(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one Grupos entry. Five flags and identifiers are required: NumIdGrupoProducto,
        /// NumIdLineaProducto, BitIncluir_BR, BitAplicarGrupoDeCondicionesTodosItems and
        /// BitSuperVisar_BR.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos? MapIGetCatalogoItems_GetCatalogoItems_Grupos(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacion_GruposData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos entity = default!;

            if (data?.__typename.Equals("Merlin_vw_BR_ConceptosFacturacion_Grupos", global::System.StringComparison.Ordinal) == true)
            {
                if (data.NumIdGrupoProducto == null) throw new global::System.ArgumentNullException();
                if (data.NumIdLineaProducto == null) throw new global::System.ArgumentNullException();
                if (data.BitIncluir_BR == null) throw new global::System.ArgumentNullException();
                // These checks run top to bottom, so when several values are missing, the
                // ArgumentNullException always comes from the first one in this sequence.
                if (data.BitAplicarGrupoDeCondicionesTodosItems == null) throw new global::System.ArgumentNullException();
                if (data.BitSuperVisar_BR == null) throw new global::System.ArgumentNullException();
                // StrCodigoGrupo, StrDescripcion, StrRGB_BR and StrLinkImagen are optional and
                // reach the constructor exactly as stored, including null.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Grupos_Merlin_vw_BR_ConceptosFacturacion_Grupos(data.NumIdGrupoProducto!.Value, data.NumIdLineaProducto!.Value, data.StrCodigoGrupo, data.StrDescripcion, data.BitIncluir_BR!.Value, data.StrRGB_BR, data.StrLinkImagen, data.BitAplicarGrupoDeCondicionesTodosItems!.Value, data.BitSuperVisar_BR!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Items list, keeping element order so indexes in the result line up with indexes
        /// in the stored data.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items> MapIGetCatalogoItems_GetCatalogoItems_ItemsArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Items(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one catalog item, the widest record in this result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items? MapIGetCatalogoItems_GetCatalogoItems_Items(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_ConceptosFacturacionData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items entity = default!;

            if (data?.__typename.Equals("Merlin_vw_BR_ConceptosFacturacion", global::System.StringComparison.Ordinal) == true)
            {
                // Fourteen values are required here, from NumIdConcepto through
                // BitDescuentoComercialManual. Any one of them being null stops the whole Create
                // call, so the checks act as a data contract for every item in the catalog.
                if (data.NumIdConcepto == null) throw new global::System.ArgumentNullException();
                if (data.IntTipoEspecialItem == null) throw new global::System.ArgumentNullException();
                if (data.BitEsMaterialDeEmpaque == null) throw new global::System.ArgumentNullException();
                if (data.BitPermiteDesctoComercial == null) throw new global::System.ArgumentNullException();
                if (data.BitTieneCondiciones_BR == null) throw new global::System.ArgumentNullException();
                if (data.BitSiempreEditar_BR == null) throw new global::System.ArgumentNullException();
                if (data.BitGenerarOPAlvender == null) throw new global::System.ArgumentNullException();
                if (data.BitCapturaPeso == null) throw new global::System.ArgumentNullException();
                if (data.RequiereRegistroHuesped == null) throw new global::System.ArgumentNullException();
                if (data.Inactivo == null) throw new global::System.ArgumentNullException();
                if (data.RequiereLote == null) throw new global::System.ArgumentNullException();
                if (data.BitProducido == null) throw new global::System.ArgumentNullException();
                if (data.EsTarifaHospedaje == null) throw new global::System.ArgumentNullException();
                if (data.BitDescuentoComercialManual == null) throw new global::System.ArgumentNullException();
                // Values not checked above, such as NumIdgrupoProducto, IntIdUM,
                // IntIdGrupoCondiciones, NumIdQuickList, IntIdTiempo, CantidadCompVariables,
                // IntIdGrupoCondicionesDelGrupo, IdTagAdiciones and SearchKey, are passed straight
                // through and can be null in the built item.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Items_Merlin_vw_BR_ConceptosFacturacion(data.NumIdConcepto!.Value, data.StrDescripcionConcepto, data.NumIdgrupoProducto, data.IntIdUM, data.StrCodigoUM, data.IntTipoEspecialItem!.Value, data.BitEsMaterialDeEmpaque!.Value, data.BitPermiteDesctoComercial!.Value, data.BitTieneCondiciones_BR!.Value, data.IntIdGrupoCondiciones, data.BitSiempreEditar_BR!.Value, data.NumIdQuickList, data.BitGenerarOPAlvender!.Value, data.IntIdTiempo, data.BitCapturaPeso!.Value, data.RequiereRegistroHuesped!.Value, data.Inactivo!.Value, data.RequiereLote!.Value, data.BitProducido!.Value, data.CantidadCompVariables, data.IntIdGrupoCondicionesDelGrupo, data.IdTagAdiciones, data.EsTarifaHospedaje!.Value, data.BitDescuentoComercialManual!.Value, data.SearchKey);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the TagsXItem list, one result entry per stored link between a tag and an item;
        /// duplicate links are kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem> MapIGetCatalogoItems_GetCatalogoItems_TagsXItemArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_TagsXItem(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one tag-to-item link. IdTag and NumIdConcepto are required, and ValorAdjunto is
        /// optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem? MapIGetCatalogoItems_GetCatalogoItems_TagsXItem(
            global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_TagsXItemData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem entity = default!;

            if (data?.__typename.Equals("EvvaRex_vw_TagsXItem", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IdTag == null) throw new global::System.ArgumentNullException();
                if (data.NumIdConcepto == null) throw new global::System.ArgumentNullException();
                // Only the two identifiers are unwrapped; ValorAdjunto goes in as stored.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_TagsXItem_EvvaRex_vw_TagsXItem(data.IdTag!.Value, data.NumIdConcepto!.Value, data.ValorAdjunto);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Tags list with the shared list rules: null gives null, empty gives empty, and
        /// order is kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags> MapIGetCatalogoItems_GetCatalogoItems_TagsArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Tags(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one tag definition. IdGrupoTag, IdTag and RequiereValorAdjunto are required;
        /// NombreTag, Asset and Color are optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags? MapIGetCatalogoItems_GetCatalogoItems_Tags(
            global::EvvaRex.UI.Blazor.GraphQL.State.EvvaRex_vw_BR_TagsData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags entity = default!;

            if (data?.__typename.Equals("EvvaRex_vw_BR_Tags", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IdGrupoTag == null) throw new global::System.ArgumentNullException();
                if (data.IdTag == null) throw new global::System.ArgumentNullException();
                if (data.RequiereValorAdjunto == null) throw new global::System.ArgumentNullException();
                // RequiereValorAdjunto is unwrapped to a plain value here, so the built tag always
                // carries a definite flag even though the stored field is nullable.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Tags_EvvaRex_vw_BR_Tags(data.IdGrupoTag!.Value, data.IdTag!.Value, data.NombreTag, data.RequiereValorAdjunto!.Value, data.Asset, data.Color);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Condiciones list; each element also carries its own nested validation state.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones> MapIGetCatalogoItems_GetCatalogoItems_CondicionesArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Condiciones(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one condition. IntIdCondicion, IntIdGrupoCondiciones and IsValid are required, and
        /// the nested EstadoValidar is mapped recursively.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones? MapIGetCatalogoItems_GetCatalogoItems_Condiciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_vw_BR_CondicionesData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones entity = default!;

            if (data?.__typename.Equals("Merlin_vw_BR_Condiciones", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdCondicion == null) throw new global::System.ArgumentNullException();
                if (data.IntIdGrupoCondiciones == null) throw new global::System.ArgumentNullException();
                if (data.IsValid == null) throw new global::System.ArgumentNullException();
                // The nested EstadoValidar is mapped only after the three required checks pass, so
                // a condition missing its IsValid never triggers nested mapping.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Condiciones_Merlin_vw_BR_Condiciones(data.IntIdCondicion!.Value, data.StrCondicion, data.IntIdGrupoCondiciones!.Value, data.StrDescripcionGrupo, data.IsValid!.Value, MapIGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Same rules as the root EstadoValidar mapper, but builds the condition-specific concrete
        /// type; the two cannot be swapped because their return interfaces differ.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar? MapIGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar entity = default!;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid == null) throw new global::System.ArgumentNullException();
                // Reuses the shared inconsistency list mapper, so inconsistencies inside a
                // condition follow the same null, empty and order rules as those at the root.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso(data.IsValid!.Value, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the single Permisos object; a null input yields null permissions in the result
        /// rather than an error.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Permisos? MapIGetCatalogoItems_GetCatalogoItems_Permisos(
            global::EvvaRex.UI.Blazor.GraphQL.State.ABHPermisosEspecialesData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Permisos entity = default!;

            if (data?.__typename.Equals("ABHPermisosEspeciales", global::System.StringComparison.Ordinal) == true)
            {
                // All nine permission flags are required, so a permission object is either
                // complete or rejected; no flag silently defaults to false.
                if (data.PuedeModificarPedidosConfirmados == null) throw new global::System.ArgumentNullException();
                if (data.PuedeForzarLiberarBloqueo == null) throw new global::System.ArgumentNullException();
                if (data.PuedeCambiarListaAlojamiento == null) throw new global::System.ArgumentNullException();
                if (data.PuedeDarDescuentos == null) throw new global::System.ArgumentNullException();
                if (data.PuedeDarObsequios == null) throw new global::System.ArgumentNullException();
                if (data.FacturarAlCheckIn == null) throw new global::System.ArgumentNullException();
                if (data.TrasladarPosCxC == null) throw new global::System.ArgumentNullException();
                if (data.RequerirTerceroAntesDeFacturarPos == null) throw new global::System.ArgumentNullException();
                if (data.LimitarBusquedaItemsACarta == null) throw new global::System.ArgumentNullException();
                // The nine unwrapped flags are passed in the same order as the checks above, which
                // makes it easy to confirm that each check guards the value it precedes.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Permisos_ABHPermisosEspeciales(data.PuedeModificarPedidosConfirmados!.Value, data.PuedeForzarLiberarBloqueo!.Value, data.PuedeCambiarListaAlojamiento!.Value, data.PuedeDarDescuentos!.Value, data.PuedeDarObsequios!.Value, data.FacturarAlCheckIn!.Value, data.TrasladarPosCxC!.Value, data.RequerirTerceroAntesDeFacturarPos!.Value, data.LimitarBusquedaItemsACarta!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Tiempos list, one result entry per stored entry in the same order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos> MapIGetCatalogoItems_GetCatalogoItems_TiemposArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Tiempos(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one Tiempos entry. IntIdTiempo, IntOrden, NumColor and BitSistema are required, and
        /// StrDescripcion is optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos? MapIGetCatalogoItems_GetCatalogoItems_Tiempos(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_TiemposData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos entity = default!;

            if (data?.__typename.Equals("Merlin_BR_Tiempos", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdTiempo == null) throw new global::System.ArgumentNullException();
                if (data.IntOrden == null) throw new global::System.ArgumentNullException();
                if (data.NumColor == null) throw new global::System.ArgumentNullException();
                if (data.BitSistema == null) throw new global::System.ArgumentNullException();
                // IntOrden is copied as stored; this mapper does no sorting, so any ordering by it
                // is left to the code that reads the result.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Tiempos_Merlin_BR_Tiempos(data.IntIdTiempo!.Value, data.StrDescripcion, data.IntOrden!.Value, data.NumColor!.Value, data.BitSistema!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the Ubicaciones list with the shared list rules.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones> MapIGetCatalogoItems_GetCatalogoItems_UbicacionesArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_Ubicaciones(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one Ubicaciones entry. IntIdUbicacion, BitDomicilios and BitMostrarEnVisorMesas are
        /// required; the description, image links, colour and type strings are optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones? MapIGetCatalogoItems_GetCatalogoItems_Ubicaciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_UbicacionesData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones entity = default!;

            if (data?.__typename.Equals("Merlin_BR_Ubicaciones", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdUbicacion == null) throw new global::System.ArgumentNullException();
                if (data.BitDomicilios == null) throw new global::System.ArgumentNullException();
                if (data.BitMostrarEnVisorMesas == null) throw new global::System.ArgumentNullException();
                // The two image-link fields, StrLinkImage and StrLinkImage2, are separate
                // constructor arguments in different positions; keep them apart when the
                // constructor changes.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones(data.IntIdUbicacion!.Value, data.StrDescripcionUbicacion, data.StrLinkImage, data.StrRGB_Ubi, data.BitDomicilios!.Value, data.BitMostrarEnVisorMesas!.Value, data.StrTipoubicacion, data.StrLinkImage2);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the MediosPago list, keeping the stored order; IntOrdenPos is carried along but not
        /// used for sorting here.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago> MapIGetCatalogoItems_GetCatalogoItems_MediosPagoArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_MediosPago(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one MediosPago entry.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago? MapIGetCatalogoItems_GetCatalogoItems_MediosPago(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago entity = default!;

            if (data?.__typename.Equals("Merlin_MediosPago", global::System.StringComparison.Ordinal) == true)
            {
                // Eleven values are required, from IntIdmedioPago through Activo;
                // StrDescripcionMedioPago, StrCodigoBanco and IdCajaPredeterminada are passed
                // through unchecked, giving fourteen constructor arguments in all.
                if (data.IntIdmedioPago == null) throw new global::System.ArgumentNullException();
                if (data.BitDebito == null) throw new global::System.ArgumentNullException();
                if (data.BitCredito == null) throw new global::System.ArgumentNullException();
                if (data.BitEfectivo == null) throw new global::System.ArgumentNullException();
                if (data.BitCheque == null) throw new global::System.ArgumentNullException();
                if (data.BitConsignacion == null) throw new global::System.ArgumentNullException();
                if (data.BitCapturaBanco == null) throw new global::System.ArgumentNullException();
                if (data.BitCapturaDetalle == null) throw new global::System.ArgumentNullException();
                if (data.BitTieneDenominaciones == null) throw new global::System.ArgumentNullException();
                if (data.IntOrdenPos == null) throw new global::System.ArgumentNullException();
                if (data.Activo == null) throw new global::System.ArgumentNullException();
                // StrCodigoBanco is optional even when BitCapturaBanco is true; no check here ties
                // the two together.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago(data.IntIdmedioPago!.Value, data.StrDescripcionMedioPago, data.BitDebito!.Value, data.BitCredito!.Value, data.BitEfectivo!.Value, data.BitCheque!.Value, data.BitConsignacion!.Value, data.BitCapturaBanco!.Value, data.StrCodigoBanco, data.BitCapturaDetalle!.Value, data.BitTieneDenominaciones!.Value, data.IntOrdenPos!.Value, data.Activo!.Value, data.IdCajaPredeterminada);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the single InfoEmpresa object; only IntIdEmpresa is required.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_InfoEmpresa? MapIGetCatalogoItems_GetCatalogoItems_InfoEmpresa(
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEmpresaData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_InfoEmpresa entity = default!;

            if (data?.__typename.Equals("InfoEmpresa", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdEmpresa == null) throw new global::System.ArgumentNullException();
                // All text fields, including LogoBase64, are passed through as stored strings; no
                // decoding or validation happens here.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa(data.IntIdEmpresa!.Value, data.StrRazonSocial, data.NombreComercial, data.LogoBase64, data.StrNit, data.StrDireccion, data.Strtelefono, data.StrEmail, data.WebSite);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the single PrintingData object; a null input gives a null PrintingData in the
        /// result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PrintingData? MapIGetCatalogoItems_GetCatalogoItems_PrintingData(
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentPrintingDataData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PrintingData entity = default!;

            if (data?.__typename.Equals("DocumentPrintingData", global::System.StringComparison.Ordinal) == true)
            {
                if (data.Escopia == null) throw new global::System.ArgumentNullException();
                if (data.NumeroCopiasUbicacion == null) throw new global::System.ArgumentNullException();
                // Both Escopia and NumeroCopiasUbicacion must be present; each is unwrapped after
                // its null check.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData(data.Escopia!.Value, data.NumeroCopiasUbicacion!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the single PosPrintingParams object.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PosPrintingParams? MapIGetCatalogoItems_GetCatalogoItems_PosPrintingParams(
            global::EvvaRex.UI.Blazor.GraphQL.State.PosPrintingFormatInfoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PosPrintingParams entity = default!;

            if (data?.__typename.Equals("PosPrintingFormatInfo", global::System.StringComparison.Ordinal) == true)
            {
                // All seven print parameters are required, so a partly configured format fails
                // Create instead of producing a format with gaps.
                if (data.PosPrintingPaperWidthChars == null) throw new global::System.ArgumentNullException();
                if (data.PosPrintingDecimalesMoneda == null) throw new global::System.ArgumentNullException();
                if (data.PosPrintingDecimalesCantidad == null) throw new global::System.ArgumentNullException();
                if (data.PosPrintingTitleFontSize == null) throw new global::System.ArgumentNullException();
                if (data.PosPrintingDetailFontSize == null) throw new global::System.ArgumentNullException();
                if (data.ImprimirFacturaAlGrabar == null) throw new global::System.ArgumentNullException();
                if (data.PosPrintingFeedLines == null) throw new global::System.ArgumentNullException();
                // Values are copied unchanged; no range check is applied here to widths, decimal
                // counts, font sizes or feed lines.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo(data.PosPrintingPaperWidthChars!.Value, data.PosPrintingDecimalesMoneda!.Value, data.PosPrintingDecimalesCantidad!.Value, data.PosPrintingTitleFontSize!.Value, data.PosPrintingDetailFontSize!.Value, data.ImprimirFacturaAlGrabar!.Value, data.PosPrintingFeedLines!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the TodasLasCondiciones list, whose elements use the Merlin_BR_Condiciones_Item
        /// shape rather than the Condiciones shape.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones> MapIGetCatalogoItems_GetCatalogoItems_TodasLasCondicionesArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one entry of TodasLasCondiciones. IntIdCondicion, IntIdGrupoCondiciones and IsValid
        /// are required, and the nested validation state is optional.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones? MapIGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_Condiciones_ItemData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones entity = default!;

            if (data?.__typename.Equals("Merlin_BR_Condiciones_Item", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IntIdCondicion == null) throw new global::System.ArgumentNullException();
                if (data.IntIdGrupoCondiciones == null) throw new global::System.ArgumentNullException();
                if (data.IsValid == null) throw new global::System.ArgumentNullException();
                // This constructor takes IntIdGrupoCondiciones before StrCondicion, which differs
                // from the Condiciones mapper's argument order; copying arguments between the two
                // calls without checking would misplace values.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item(data.IntIdCondicion!.Value, data.IntIdGrupoCondiciones!.Value, data.StrCondicion, data.IsValid!.Value, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(data.EstadoValidar, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Builds the validation state for TodasLasCondiciones entries. Its input shape is the same
        /// as the other EstadoValidar mappers, but its output interface is specific to this
        /// location in the result.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar entity = default!;

            if (data?.__typename.Equals("EstadoProceso", global::System.StringComparison.Ordinal) == true)
            {
                if (data.IsValid == null) throw new global::System.ArgumentNullException();
                // Like the other two EstadoValidar mappers, this one delegates to the shared
                // inconsistency list mapper, so all three handle inconsistency lists identically.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso(data.IsValid!.Value, MapIGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistenciasArray(data.ListaInconsistencias, snapshot));
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the EstadisticasCondiciones list; duplicate entries for the same item and condition
        /// are kept.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones> MapIGetCatalogoItems_GetCatalogoItems_EstadisticasCondicionesArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one condition-usage statistic. NumIdConcepto, IntIdCondicion and VecesUsada are all
        /// required.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones? MapIGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasCondicionesData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones entity = default!;

            if (data?.__typename.Equals("EstadisticasCondiciones", global::System.StringComparison.Ordinal) == true)
            {
                if (data.NumIdConcepto == null) throw new global::System.ArgumentNullException();
                if (data.IntIdCondicion == null) throw new global::System.ArgumentNullException();
                if (data.VecesUsada == null) throw new global::System.ArgumentNullException();
                // With every field required, each built statistic holds three definite values and
                // no optional ones.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones(data.NumIdConcepto!.Value, data.IntIdCondicion!.Value, data.VecesUsada!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }

        /// <summary>
        /// Maps the EstadisticasVentas list, the last field mapped for the root; it runs only after
        /// every earlier field has mapped without error.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas> MapIGetCatalogoItems_GetCatalogoItems_EstadisticasVentasArray(
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData>? list,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (list == null)
            {
                return null;
            }

            var collection = new global::System.Collections.Generic.List<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas>();

            foreach (global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData item in list)
            {
                collection.Add(MapIGetCatalogoItems_GetCatalogoItems_EstadisticasVentas(item, snapshot));
            }
            return collection;
        }

        /// <summary>
        /// Maps one sales statistic. NumIdConcepto, CantidadVendida and Orden are required.
        /// </summary>
        private global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas? MapIGetCatalogoItems_GetCatalogoItems_EstadisticasVentas(
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadisticasVentasItemData data,
            global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            if (data == null)
            {
                return null;
            }

            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas entity = default!;

            if (data?.__typename.Equals("EstadisticasVentasItem", global::System.StringComparison.Ordinal) == true)
            {
                if (data.NumIdConcepto == null) throw new global::System.ArgumentNullException();
                if (data.CantidadVendida == null) throw new global::System.ArgumentNullException();
                if (data.Orden == null) throw new global::System.ArgumentNullException();
                // Orden is copied as stored; the list keeps the input order, so any ordering by
                // Orden happens outside this factory.
                entity = new global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem(data.NumIdConcepto!.Value, data.CantidadVendida!.Value, data.Orden!.Value);
            }
            else
            {
                throw new global::System.NotSupportedException();
            }

            return entity;
        }
        /// <summary>
        /// The non-generic interface method forwards to the typed Create, so both entry points
        /// share the same snapshot fallback, type check and mapping.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(
            global::StrawberryShake.IOperationResultDataInfo dataInfo,
            global::StrawberryShake.IEntityStoreSnapshot? snapshot) =>
            Create(dataInfo, snapshot);

    }

}
