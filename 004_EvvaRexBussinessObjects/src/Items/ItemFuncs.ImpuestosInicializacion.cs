/*
 * Loads, saves and reclassifies the taxes of a billing concept (Merlin_ConceptosFacturacion). For
 * tax concepts, it fills the lists of candidate modules and tags with the current choices marked
 * as selected. It also saves a tax concept inside a transaction. For ordinary concepts, it
 * rebuilds the Merlin_Impuestos_x_Concepto list from the taxes available to the concept's product
 * class and derives BitExento_Excluido and BitAplicanImpuestos. Changed properties are recorded
 * through AddToUpdateList, AddToStaleList and AddToRefreshAndUpdateList for later persistence.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.BussinessObjects.Settings;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        public static partial class Impuestos
        {
            static readonly List<String> _ignorableFields = new List<string>() { "ModulosAplicaImpuestos", "EtiquetasRubroImpuesto", "EstadoValidar", "IsSelected", "IsValid" };
            /// <summary>
            /// Reentry guard for CargarCandidatosAsync. It is static, so while one load is running,
            /// any other call returns at once without loading, whatever tax it was given.
            /// </summary>
            static bool CargandoCandidatos = false;
            static async Task CargarCandidatosAsync(Merlin_ConceptosFacturacion impuesto, DapperContext context)
            {
                if (CargandoCandidatos)
                    return;
                // The using disposes dpCx when the method ends, after both local loaders, which
                // capture it, have finished.
                using var dpCx = Cx.Clone(context);
                CargandoCandidatos = true;
                try
                {
                    // Modules load before tags; each loader skips or reuses what the tax already
                    // holds.
                    await CargarModulosAplicacionAsync();
                    await CargarTagsAsync();
                }
                finally
                {
                    // Reset in finally so a failed load does not leave the guard set and block
                    // every later load.
                    CargandoCandidatos = false;
                }

                async Task CargarModulosAplicacionAsync()
                {
                    // Skips the work when modules were already loaded, so repeated initialisation
                    // keeps the user's current selection.
                    if (impuesto.ModulosAplicaImpuestos != null && impuesto.ModulosAplicaImpuestos.Count > 0)
                        return;
                    var modulos = new List<Merlin_Modulos>();
                    modulos.AddRange(await ModuloFuncs.GetModulosModoImpuestoComprasAsync(dpCx));
                    modulos.AddRange(await ModuloFuncs.GetModulosModoImpuestoVentasAsync(dpCx));

                    // Purchase modules are added before sales modules, so when a module appears in
                    // both, the purchase instance is the one kept.
                    var candidatos = modulos
                        .GroupBy(x => x.IntIdModulo)
                        .Select(g => g.First())
                        .ToList();
                    // Marks as selected each candidate that already has an ImpuestosXModulo row
                    // for this concept; rows whose module is not a candidate are ignored.
                    var asociados = await QueryModulosAplicacionImpuestoAsync();
                    if (asociados != null && asociados.Count > 0)
                    {
                        foreach (var selected in asociados)
                        {
                            var match = candidatos.FirstOrDefault(m => m.IntIdModulo == selected.IntIdModulo);
                            if (match != null)
                                match.IsSelected = true;
                        }
                    }
                    // Selected modules come first, then alphabetical by description. For example,
                    // candidates B, A(selected), C become A, B, C.
                    impuesto.ModulosAplicaImpuestos = new AsyncObservableCollection<Merlin_Modulos>(candidatos.OrderByDescending(o => o.IsSelected).ThenBy(o => o.StrDescripcion).ToList());
                    async Task<List<Merlin_ConceptosFacturacion_ImpuestosXModulo>> QueryModulosAplicacionImpuestoAsync()
                    {
                        return await dpCx.Select<Merlin_ConceptosFacturacion_ImpuestosXModulo>().Where(x => x.NumIdConcepto == impuesto.NumIdConcepto).ToListAsync();
                    }
                }

                async Task CargarTagsAsync()
                {
                    // The tag list for the tax group is fetched only when the tax has none, so an
                    // existing list and its selections are reused.
                    impuesto.EtiquetasRubroImpuesto = impuesto.EtiquetasRubroImpuesto ?? new AsyncObservableCollection<EvvaRex_Tags>(await TagFuncs.GetTagsByGroupAsync<EvvaRex_Tags>(EvvaRexTagsGroups.Impuestos, dpCx));
                    var tag = await impuesto.IsGroupTagged(EvvaRexTagsGroups.Impuestos, dpCx);
                    if (tag)
                    {
                        var seleccionada = await impuesto.GetTagByGroup(EvvaRexTagsGroups.Impuestos, dpCx);
                        // Only a tag that is already in the candidate list gets marked; a group
                        // tag missing from the list is not added.
                        var existe = impuesto.EtiquetasRubroImpuesto.Where(x => x.IdTag == seleccionada.IdTag).FirstOrDefault();
                        if (existe != null)
                        {
                            existe.IsSelected = true;
                        }
                    }
                }
            }
            #region Queries
            /// <summary>
            /// Returns the module links stored for this concept, matched by NumIdConcepto.
            /// </summary>
            public static async Task<List<Merlin_ConceptosFacturacion_ImpuestosXModulo>> QueryImpuestosXModulo(Merlin_ConceptosFacturacion impuesto, DapperContext context)
            {
                return await context.Select<Merlin_ConceptosFacturacion_ImpuestosXModulo>().Where(x => x.NumIdConcepto == impuesto.NumIdConcepto).ToListAsync();
            }
            /// <summary>
            /// Saves the tax only when trySave is set. Failures are recorded in EstadoValidar and
            /// rolled back instead of being thrown.
            /// </summary>
            public static async Task TrySaveItemImpuestoPropertyAsync(Merlin_ConceptosFacturacion impuesto, DapperContext context, bool trySave)
            {
                if (!trySave)
                    return;
                // An invalid tax is still saved when its only errors are a missing
                // electronic-invoicing category or a missing usage module, since both can be
                // completed later.
                if (!impuesto.IsValid)
                    if (!impuesto.HasOnlyThisErrors(new List<Error>() { Errors.IMPUESTO_FaltaRubroFacturacionElectronica, Errors.IMPUESTO_FaltaModuloUsoImpuesto }))
                        return;
                // Captured before saving because SaveAsync assigns a new NumIdConcepto, which must
                // be reset if the insert fails.
                var esNuevo = impuesto.NumIdConcepto == 0;
                using (var transaction = context.BeginTransaction())
                {
                    try
                    {
                        await SaveAsync();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        impuesto.EstadoValidar.AddInconsistencia(String.Empty, "TrySave", ex);
                        if (esNuevo)
                            impuesto.NumIdConcepto = 0;
                        transaction.Rollback();
                    }
                }
                async Task SaveAsync()
                {
                    // NumIdConcepto 0 means a new tax: creation audit fields are stamped and an id
                    // is assigned before the insert.
                    if (impuesto.NumIdConcepto == 0)
                    {
                        impuesto.StrUsuariocrea = context.UserName;
                        impuesto.DatFechaCrea = DateTime.Now;
                        await ItemFuncs.AsignarIdItem(impuesto, context);
                        await context.InsertAsync(impuesto);
                    }
                    else
                    {
                        impuesto.StrUsuarioModifica = context.UserName;
                        impuesto.DatFechaModifica = DateTime.Now;
                        // The update writes only the listed description, tax type, rate and
                        // account columns; other properties stay as stored.
                        await context.UpdateAsync(impuesto, impuesto.GetMemberNames(g => new { g.StrDescripcionConcepto, g.IntIdTipoImpuesto, g.NumTasaImpuesto, g.StrCuentaDestino, g.StrCuentaDestinoDevoluciones, g.StrCuentaDestinoCompras, g.StrCuentaDestinoComprasDevoluciones, g.StrCuentaDestinoGastos, g.StrCuentaContableDiferido }));
                    }
                }
            }
            #endregion
            #region Impuestos
            public static async Task Inicializar_Items_Impuestos(Merlin_ConceptosFacturacion impuesto, DapperContext context)
            {
                await CargarCandidatosAsync(impuesto, context);
            }
            /// <summary>
            /// Obtiene los impuestos aplicados a la clase de concepto de facturación proporcionada.
            /// </summary>
            /// <remarks>El método utiliza consultas SQL con uniones para recuperar los datos desde las
            /// tablas relacionadas. Asegúrese de que los identificadores utilizados en <paramref
            /// name="clase"/> sean válidos y existan en la base de datos.</remarks>
            /// <param name="clase">La clase de concepto de facturación para la cual se desean obtener los impuestos.</param>
            /// <returns>Una lista de objetos <see cref="Merlin_ConceptosFacturacion"/> que representan los impuestos aplicados a la
            /// clase especificada.</returns>
            public static async Task<List<Merlin_ConceptosFacturacion>> GetImpuestosDeClaseAsync(Merlin_ConceptosFacturacion_Clases clase, DapperContext dpCx)
            {
                // Left joins from concept to group, line and tax rows; the filter on the line's
                // class keeps only concepts of that class. Retention and tax concepts are
                // excluded, so the result holds the ordinary items. The _SplitPoint_ column marks
                // where the concept columns end and the tax columns begin for the multi-type
                // mapping.
                var cmd = @"
select 
   cf.* , '_SplitPoint_' as _SplitPoint_,
   imp.*
   from Merlin_ConceptosFacturacion cf
         left join Merlin_ConceptosFacturacion_Grupos grp on grp.NumIdGrupoProducto = cf.NumIdgrupoProducto
         left join Merlin_ConceptosFacturacion_Lineas as lin on lin.NumIdLineaProducto = grp.NumIdLineaProducto
         left join Merlin_Impuestos_x_Concepto as imp on imp.NumIdConcepto = cf.NumIdConcepto
   where lin.NumIdClaseProducto = @NumIdClaseProducto      
      and cf.BitEsretencion = 0
      and cf.BitEsImpuesto = 0
";
                // Holds the first instance seen for each NumIdConcepto, so every later row for the
                // same concept adds its tax to that one instance.
                var tmpItems = new List<Merlin_ConceptosFacturacion>();

                return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd, new[] { typeof(Merlin_ConceptosFacturacion), typeof(Merlin_Impuestos_x_Concepto) }, (obs) =>
                {
                    var item = (Merlin_ConceptosFacturacion)obs[0];
                    var activeItem = tmpItems.Where(x => x.NumIdConcepto == item.NumIdConcepto).FirstOrDefault();
                    if (activeItem == null)
                    {
                        tmpItems.Add(item);
                        item.Merlin_Impuestos_x_Concepto = new System.Collections.ObjectModel.ObservableCollection<Merlin_Impuestos_x_Concepto>();
                        activeItem = item;
                    }
                    var imp = (Merlin_Impuestos_x_Concepto)obs[1];
                    // A concept without tax rows comes back from the left join with an empty tax
                    // whose NumIdConcepto is default; it is skipped so the collection stays empty.
                    if (imp.NumIdConcepto != default)
                        activeItem.Merlin_Impuestos_x_Concepto.Add(imp);
                    return activeItem;
                }, new { clase.NumIdClaseProducto }, null, true, "_SplitPoint_")).ToList();
            }

            public static async Task Inicializar_Items_Impuestos_TipoClasificacion(Merlin_ConceptosFacturacion item, DapperContext context)
            {
                // Original values are kept to detect, after recalculation, whether loading changed
                // either flag. A null BitExento_Excluido is compared as 0.
                var bitAplicanImpuestos = item.BitAplicanImpuestos;
                var bitExento_Excluido = item.BitExento_Excluido ?? 0;
                List<Merlin_Impuestos_x_Concepto> impuestosDelItem;
                // Saved concepts read their taxes from the database; unsaved ones use the
                // in-memory collection, or an empty list when it is null or empty.
                if (item.NumIdConcepto > 0)
                    impuestosDelItem = await QueryImpuestosXConceptoConTiposAsync(item, context);
                else
                    impuestosDelItem = item.Merlin_Impuestos_x_Concepto?.Count > 0
                        ? item.Merlin_Impuestos_x_Concepto.ToList()
                        : new List<Merlin_Impuestos_x_Concepto>();

                var actualId = item.BitExento_Excluido;
                var resTieneIva = item.NumIdConcepto > 0
                    ? await TieneIvaAsync(item, context, impuestosDelItem)
                    : await TieneIvaAsync(item, context);
                // With IVA the concept is taxed (0). Without IVA an existing classification is
                // kept, and only a zero or null value becomes 2. For example, null without IVA
                // becomes 2, while 1 without IVA stays 1.
                if (resTieneIva)
                {
                    item.BitExento_Excluido = 0;
                }
                else
                {
                    if (actualId.IsZeroOrNull())
                    {
                        item.BitExento_Excluido = 2;
                    }
                }

                // True when at least one tax row was found, whether from the database or from the
                // in-memory collection.
                item.BitAplicanImpuestos = impuestosDelItem.Any();
                item.AddToUpdateList(nameof(item.BitAplicanImpuestos));
                item.AddToUpdateList(nameof(item.BitExento_Excluido));
                // Only changes made while the item is loading are flagged as stale. For example,
                // an original null that becomes 0 is not a change, because the snapshot already
                // counted it as 0.
                if (item.Loading && (bitExento_Excluido != item.BitExento_Excluido || bitAplicanImpuestos != item.BitAplicanImpuestos))
                {
                    item.AddToStaleList(nameof(item.BitAplicanImpuestos));
                    item.AddToStaleList(nameof(item.BitExento_Excluido));
                }
            }
            /// <summary>
            /// Checks that the classification matches the IVA state: with IVA only 0 is valid, and
            /// without IVA 0 is not. The field is then queued for refresh and update.
            /// </summary>
            public static async Task ConfigurarExentoExcluido(Merlin_ConceptosFacturacion item, DapperContext context)
            {
                var tieneIva = await TieneIvaAsync(item, context);
                item.HandleError(tieneIva && item.BitExento_Excluido != 0, Errors.ITEMS_ClasificacionExentoExluidoNoEsValida);
                item.HandleError(!tieneIva && item.BitExento_Excluido == 0, Errors.ITEMS_ItemGravadoRequiereIva);
                item.AddToRefreshAndUpdateList(nameof(item.BitExento_Excluido));
            }
            /// <summary>
            /// Same tag loading as the local loader in CargarCandidatosAsync, but run on the given
            /// context and without the reentry guard.
            /// </summary>
            public static async Task Inicializar_ItemImpuesto_Etiquetas(Merlin_ConceptosFacturacion impuesto, DapperContext context)
            {
                impuesto.EtiquetasRubroImpuesto = impuesto.EtiquetasRubroImpuesto ?? new AsyncObservableCollection<EvvaRex_Tags>(await TagFuncs.GetTagsByGroupAsync<EvvaRex_Tags>(EvvaRexTagsGroups.Impuestos, context));

                var tag = await impuesto.IsGroupTagged(EvvaRexTagsGroups.Impuestos, context);
                if (tag)
                {
                    var seleccionada = await impuesto.GetTagByGroup(EvvaRexTagsGroups.Impuestos, context);
                    var existe = impuesto.EtiquetasRubroImpuesto.Where(x => x.IdTag == seleccionada.IdTag).FirstOrDefault();
                    if (existe != null)
                    {
                        existe.IsSelected = true;
                    }
                }
            }
            
            /// <summary>
            /// Actualiza la colección <c>ObservableCollection<Merlin_Impuestos_x_Concepto> Merlin_Impuestos_x_Concepto</c>
            /// en un objeto Merlin_ConceptosFacturacion usando <c>QueryImpuestosXConceptoConTiposAsync</c>,
            /// y actualiza las propiedades <c>BitExento_Excluido</c> y
            /// <c>BitAplicanImpuestos</c> según los IDs de los registros del query.
            /// </summary>
            /// <param name="item">El objeto <see cref="Merlin_ConceptosFacturacion"/> a actualizar.</param>
            /// <param name="context">El contexto de base de datos.</param>
            public static async Task ActualizarImpuestosXConceptoAsync(Merlin_ConceptosFacturacion item, DapperContext context)
            {
                // Only saved concepts can be reconciled; a new one gets an error and is left
                // unchanged.
                if (item == null) throw new ArgumentNullException(nameof(item));
                if (context == null) throw new ArgumentNullException(nameof(context));
                var strconcepto = item.GetInfo();
                if (item.NumIdConcepto == 0)
                {
                    item.HandleError(true, Errors.ITEMS_ActualizarImpuestosXConceptoSoloEditar(strconcepto));
                    return;
                }
                // The current-tax query is started here and awaited only after the class taxes are
                // read.
                var impuestosActualesAuxTask = QueryImpuestosXConceptoConTiposAsync(item, context);
                // Obtener los impuestos disponibles para el concepto
                var impuestosDisponibles = await GetImpuestosDeClaseAsync(item.Merlin_ConceptosFacturacion_Grupos.Merlin_ConceptosFacturacion_Lineas.Merlin_ConceptosFacturacion_Clases, context);
                // With no taxes available for the class, the item is left as it is and nothing is
                // queued.
                if (impuestosDisponibles == null || impuestosDisponibles.Count == 0) return;
                var impuestosActualesAux = await impuestosActualesAuxTask;
                var impuestosActualesPorIdConcepto = new List<decimal>();
                List<long?> idsAEliminar = null;
                var impuestosPorId = new List<Merlin_Impuestos_x_Concepto>();
                // The first loop keeps a copy of each available concept that has a stored row and
                // removes that row. What is left in impuestosActualesAux are stored rows whose
                // concept is no longer available for the class.
                if (impuestosActualesAux != null && impuestosActualesAux.Count > 0)
                {
                    foreach (var ti in impuestosDisponibles)
                    {
                        var indt = impuestosActualesAux.Where(x => x.Merlin_ConceptosFacturacion.NumIdConcepto == ti.NumIdConcepto).FirstOrDefault();
                        if (indt != null)
                        {
                            impuestosPorId.Add(ti.CopyToMonitor());
                            impuestosActualesAux.Remove(indt);
                        }
                    }
                    // Snapshot of the concept ids already in the item's collection, taken before
                    // the removals below, so those concepts are not added twice later.
                    impuestosActualesPorIdConcepto = item.Merlin_Impuestos_x_Concepto?.Select(x => x.NumIdConcepto).ToList() ?? new List<decimal>();
                    // Iterates over a copy because rows are removed from impuestosActualesAux
                    // inside the loop. A leftover row also present in the item's collection is
                    // removed from the collection and kept for deletion. Any other leftover row is
                    // dropped from the deletion set.
                    foreach(var imp in impuestosActualesAux.ToList())
                    {
                        if (item.Merlin_Impuestos_x_Concepto?.Count > 0)
                        {
                            var ind = item.Merlin_Impuestos_x_Concepto.Where(x => x.NumIdConcepto == imp.Merlin_ConceptosFacturacion.NumIdConcepto).FirstOrDefault();
                            if(ind != null)
                            {
                                item.Merlin_Impuestos_x_Concepto.Remove(ind);
                            }
                            else
                            {
                                impuestosActualesAux.Remove(imp);
                            }
                        }
                        else
                        {
                            impuestosActualesAux.Remove(imp);
                        }
                    }
                    if (impuestosActualesAux.Count > 0)
                    {
                        // For example, if stored rows have concepts 5 and 9, only 5 is available,
                        // and the item holds 9, then row 9 is removed from the item and its NumId
                        // is scheduled for deletion.
                        idsAEliminar = impuestosActualesAux.Select(x => x.NumId).ToList();
                    }
                }
                // The collection is created here when null, so the later Count checks do not fail.
                item.Merlin_Impuestos_x_Concepto ??= new ObservableCollection<Merlin_Impuestos_x_Concepto>();
                foreach (var imp in impuestosPorId)
                {
                    if (!impuestosActualesPorIdConcepto.Contains(imp.NumIdConcepto))
                    {
                        // Clearing NumId makes an added tax count as a new row when the list is
                        // merged.
                        if(!imp.NumId.IsZeroOrNull())
                            imp.NumId = null;
                        item.Merlin_Impuestos_x_Concepto.Add(imp);
                    }
                }
                // Con IVA queda gravado; sin IVA se conserva la clasificación existente o se asigna 2
                if (item.Merlin_Impuestos_x_Concepto.Count > 0 && await TieneIvaAsync(item, context))
                    item.BitExento_Excluido = 0;
                else if (item.BitExento_Excluido.IsZeroOrNull())
                    item.BitExento_Excluido = 2;
                // Taken after the additions and removals above, so it reflects the reconciled
                // collection.
                item.BitAplicanImpuestos = item.Merlin_Impuestos_x_Concepto.Count > 0;
                if (idsAEliminar != null)
                    item.AddToRefreshAndUpdateList("MergeList_BaseModel", new object[] { nameof(item.Merlin_Impuestos_x_Concepto), idsAEliminar });
                item.AddToUpdateList("BitAplicanImpuestos");
                item.AddToUpdateList("BitExento_Excluido");
            }
            #endregion
        }
    }
}
