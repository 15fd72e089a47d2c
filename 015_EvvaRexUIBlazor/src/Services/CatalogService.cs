/*
 * Serves catalog data from an ICatalogCache and builds the ranked lists that pickers show for
 * billing concepts and conditions. Loading goes through the cache: StartPreloadIfNeeded hands
 * LoadInternalAsync to it, that method fetches through IAbhService and stores the result, and
 * EnsureLoadedAsync and RefreshAsync await the cache. Every catalog property reads _cache.Data on
 * each access, so queries return null or empty lists until data is stored. With no filter text,
 * quick lists rank concepts by the Orden of their sales statistics and rank conditions by
 * VecesUsada, then fill in the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using Merlin_vw_BR_ConceptosFacturacion_Lineas = EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas;
using Merlin_vw_BR_ConceptosFacturacion_Grupos = EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos;
using EvvaRex_vw_TagsXItem = EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem;
using EvvaRex_vw_BR_Tags = EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Merlin_BR_Tiempos;

namespace EvvaRex.UI.Blazor.Services;

public class CatalogService : ICatalogService
{
    private readonly IAbhService _abhService;
    private readonly ICatalogCache _cache;

    public CatalogService(IAbhService abhService, ICatalogCache cache)
    {
        _abhService = abhService;
        _cache = cache;
    }

    public event Action? OnFilterChanged;



    public Merlin_vw_BR_ConceptosFacturacion? GetConceptById(decimal id)
    {
        // Gives null when the catalog is not loaded or the id is absent; if ids repeat, the first
        // match in list order wins.
        return Items?.FirstOrDefault(i => i.NumIdConcepto == id) ?? null;
    }

    /// <summary>
    /// Búsqueda con texto. Si está vacío devuelve la lista rápida basada en estadísticas.
    /// </summary>
    public List<Merlin_vw_BR_ConceptosFacturacion> GetConceptsByFilterText(string? text)
    {
        // Reading Items once keeps the null check and the search on the same list, because each
        // property access reads the cache again.
        var scope = Items;
        if (scope is null) return [];

        if (!text.IsNullOrEmptyOrWhiteSpace())
            return scope.LocalSearch(text);

        // With statistics present, only concepts that have a statistics row are returned, in Orden
        // order and with no cap; without statistics, the first 10 concepts in catalog order are
        // returned.
        return ResolveQuickList(scope);
    }

    public List<Merlin_vw_BR_ConceptosFacturacion> GetConceptsByTag(int tagId, string? filterText = null)
    {
        // Null only when Items is null; a tag with no mapping rows yields an empty sequence
        // instead.
        var scope = GetConceptsInTagScope(tagId);
        if (scope is null)
            return [];

        if (!string.IsNullOrWhiteSpace(filterText))
            return scope.LocalSearch(filterText).ToList();

        return scope.ToList();
    }

    /// <summary>
    /// Lista para el selector etiquetado: conceptos del tag priorizados por estadísticas, max 10 ítems.
    /// </summary>
    public List<Merlin_vw_BR_ConceptosFacturacion> GetConceptsByTagForPicker(int tagId, string? filterText = null)
    {
        var scope = GetConceptsInTagScope(tagId);
        if (scope is null)
            return [];

        if (!string.IsNullOrWhiteSpace(filterText))
            return scope.LocalSearch(filterText).ToList();

        // Unlike GetConceptsByTag, the unfiltered result is capped at 10 and ordered by statistics
        // first.
        return ResolveScopedQuickList(scope);
    }

    private IEnumerable<Merlin_vw_BR_ConceptosFacturacion>? GetConceptsInTagScope(int tagId)
    {
        if (Items is null)
            return null;

        // A null TagsXItem gives an empty set, so no concept matches. Repeated mapping rows
        // collapse into one entry.
        var allowed = new HashSet<decimal>(
            TagsXItem?
                .Where(t => t.IdTag == tagId)
                .Select(t => t.NumIdConcepto) ?? []);

        // The sequence is deferred; the filter runs each time a caller enumerates it.
        return Items.Where(c => allowed.Contains(c.NumIdConcepto));
    }

    private List<Merlin_vw_BR_ConceptosFacturacion> ResolveQuickList(
        IEnumerable<Merlin_vw_BR_ConceptosFacturacion> scope)
    {
        var stats = EstadisticasVentas;
        if (stats is null || stats.Count == 0)
            return scope.Take(10).ToList();

        // ToDictionary throws ArgumentException if two concepts in scope share a NumIdConcepto.
        var conceptDict = scope.ToDictionary(c => c.NumIdConcepto);
        var result = new List<Merlin_vw_BR_ConceptosFacturacion>();

        // Each statistics row whose concept is in scope appends that concept, and concepts with no
        // row are left out.
        foreach (var stat in stats.OrderBy(s => s.Orden))
        {
            if (conceptDict.TryGetValue(stat.NumIdConcepto, out var concepto))
                result.Add(concepto);
        }

        return result;
    }

    private List<Merlin_vw_BR_ConceptosFacturacion> ResolveScopedQuickList(
        IEnumerable<Merlin_vw_BR_ConceptosFacturacion> scope,
        int maxItems = 10)
    {
        // The scope is materialized once because it is deferred and is counted, indexed and walked
        // again below.
        var scopeList = scope.ToList();
        if (scopeList.Count == 0)
            return scopeList;

        var stats = EstadisticasVentas;
        if (stats is null || stats.Count == 0)
            return scopeList.Take(maxItems).ToList();

        var scopeDict = scopeList.ToDictionary(c => c.NumIdConcepto);
        var result = new List<Merlin_vw_BR_ConceptosFacturacion>();
        // Tracks ids already added, so a repeated statistics row adds its concept once and the
        // fill pass skips concepts the statistics pass already took.
        var included = new HashSet<decimal>();

        // Example: maxItems 10, with statistics matching 4 concepts in scope, gives those 4 in
        // Orden order, then the first 6 others in scope order.
        foreach (var stat in stats.OrderBy(s => s.Orden))
        {
            if (result.Count >= maxItems)
                break;

            if (scopeDict.TryGetValue(stat.NumIdConcepto, out var concepto) &&
                included.Add(concepto.NumIdConcepto))
                result.Add(concepto);
        }

        foreach (var concepto in scopeList)
        {
            if (result.Count >= maxItems)
                break;

            if (included.Add(concepto.NumIdConcepto))
                result.Add(concepto);
        }

        return result;
    }

    // ── Condiciones ───────────────────────────────────────────────────────────

    /// <summary>
    /// Condiciones del grupo, excluyendo las ya seleccionadas.
    /// Si hay filtro, aplica búsqueda fuzzy local. Si no, lista rápida: prioriza los
    /// pares (numIdConcepto, condición) más usados, luego rellena con orden alfabético.
    /// </summary>
    public List<Merlin_BR_Condiciones_Item> GetCondicionesForPicker(
        int grupoId, decimal numIdConcepto,
        string? filterText, IReadOnlyCollection<int> selectedCondicionIds)
    {
        // A HashSet passed in is reused as is; any other collection is copied into one for
        // lookups.
        var selected = selectedCondicionIds as HashSet<int>
            ?? selectedCondicionIds.ToHashSet();

        if (!string.IsNullOrWhiteSpace(filterText))
        {
            // Here the group is carried inside the query text rather than checked against
            // IntIdGrupoCondiciones, and the result keeps LocalSearch order rather than usage
            // order.
            var filtradoTexto = $"*{grupoId}* {filterText}";
            var fuzzyResult = (Condiciones ?? [])
                .LocalSearch(filtradoTexto)
                .Where(c => !selected.Contains(c.IntIdCondicion))
                .ToList();
            return fuzzyResult;
        }

        var scope = (Condiciones ?? [])
            .Where(c => c.IntIdGrupoCondiciones == grupoId && !selected.Contains(c.IntIdCondicion))
            .ToList();

        return ResolveCondicionesQuickList(scope, numIdConcepto);
    }

    private List<Merlin_BR_Condiciones_Item> ResolveCondicionesQuickList(
        List<Merlin_BR_Condiciones_Item> scope, decimal numIdConcepto)
    {
        if (scope.Count == 0) return scope;

        // Keeps only usage rows for this concept, most used first; ToList allows the Count check
        // below.
        var stats = EstadisticasCondiciones?
            .Where(e => e.NumIdConcepto == numIdConcepto)
            .OrderByDescending(e => e.VecesUsada)
            .ToList();

        if (stats is null || stats.Count == 0)
            return scope
                .OrderBy(c => c.StrCondicion)
                .ToList();

        // Throws if two conditions in scope share an IntIdCondicion.
        var condDict = scope.ToDictionary(c => c.IntIdCondicion);
        var result = new List<Merlin_BR_Condiciones_Item>();
        var included = new HashSet<int>();

        // Example: usage C5 (9 uses) and C2 (3 uses), with scope C1 "A", C2 "B", C5 "Z", gives C5,
        // C2, C1; there is no cap, unlike the concept lists.
        foreach (var stat in stats)
        {
            if (condDict.TryGetValue(stat.IntIdCondicion, out var cond) && included.Add(cond.IntIdCondicion))
                result.Add(cond);
        }

        foreach (var cond in scope.OrderBy(c => c.StrCondicion))
        {
            if (included.Add(cond.IntIdCondicion))
                result.Add(cond);
        }

        return result;
    }


    // ── Estado ────────────────────────────────────────────────────────────────

    public bool IsLoaded => _cache.IsLoaded;

    // ── Propiedades de catálogo (proxy al caché) ──────────────────────────────

    public List<Merlin_vw_BR_ConceptosFacturacion_Lineas>? Lineas => _cache.Data?.Lineas;
    /// <summary>
    /// These properties hold no references of their own, so they return null after the cache is
    /// reset and show new data after a reload.
    /// </summary>
    public List<Merlin_vw_BR_ConceptosFacturacion_Grupos>? Grupos => _cache.Data?.Grupos;
    public List<Merlin_vw_BR_ConceptosFacturacion>? Items => _cache.Data?.Items;
    public List<EvvaRex_vw_TagsXItem>? TagsXItem => _cache.Data?.TagsXItem;
    public List<EvvaRex_vw_BR_Tags>? Tags => _cache.Data?.Tags;
    /// <summary>
    /// The same list that AddCondicionToCache and RemoveCondicionFromCache change in place.
    /// </summary>
    public List<Merlin_BR_Condiciones_Item>? Condiciones => _cache.Data?.TodasLasCondiciones;
    public List<Merlin_BR_Tiempos>? Tiempos => _cache.Data?.Tiempos;
    public List<Merlin_BR_Ubicaciones>? Ubicaciones => _cache.Data?.Ubicaciones;
    public List<Merlin_MediosPago>? MediosPago => _cache.Data?.MediosPago;
    public ABHPermisosEspeciales? Permisos => _cache.Data?.Permisos;
    public InfoEmpresa? InfoEmpresa => _cache.Data?.InfoEmpresa;
    public DocumentPrintingData? PrintingData => _cache.Data?.PrintingData;
    public PosPrintingFormatInfo? PosPrintingParams => _cache.Data?.PosPrintingParams;
    public List<EstadisticasCondiciones>? EstadisticasCondiciones => _cache.Data?.EstadisticasCondiciones;
    public List<EstadisticasVentasItem>? EstadisticasVentas => _cache.Data?.EstadisticasVentas;

    // ── Carga ─────────────────────────────────────────────────────────────────

    public void StartPreloadIfNeeded()
    {
        // Only the presence of data is checked here; a second call while a load is running is
        // handled by _cache.BeginLoad.
        if (_cache.IsLoaded)
            return;

        _cache.BeginLoad(LoadInternalAsync);
    }

    public async Task EnsureLoadedAsync()
    {
        // The load starts before the wait so the wait has a load in progress to await.
        StartPreloadIfNeeded();
        await _cache.WaitForLoadAsync();
    }

    public async Task RefreshAsync()
    {
        // The reset comes first so StartPreloadIfNeeded sees no data and starts a fresh load
        // instead of returning early.
        _cache.ResetLoad();
        StartPreloadIfNeeded();
        await _cache.WaitForLoadAsync();
    }

    public void AddCondicionToCache(Merlin_BR_Condiciones_Item condicion)
    {
        // Does nothing when no catalog is loaded; the change is visible to every reader of this
        // cache until the next reload replaces the data.
        _cache.Data?.TodasLasCondiciones?.Add(condicion);
    }

    public void RemoveCondicionFromCache(Merlin_BR_Condiciones_Item condicion)
    {
        // List.Remove matches by Equals, which is reference equality unless the type overrides it,
        // and it does nothing when no element matches.
        _cache.Data?.TodasLasCondiciones?.Remove(condicion);
    }

    private async Task LoadInternalAsync()
    {
        var response = await _abhService.GetItemsCatalog();

        // A null or invalid response stores nothing; exceptions from GetItemsCatalog propagate to
        // the cache that runs this method.
        if (response is not null && response.IsValid)
            _cache.Store(response.Data);
    }
}
