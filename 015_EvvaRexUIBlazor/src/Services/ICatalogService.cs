/*
 * Declares read access to a catalog of billing concepts, lines, groups, tags, conditions, times,
 * locations, payment methods, permissions, company data, printing data and statistics, plus the
 * calls that load or refresh it. Concept lookups return lists, filtered by tag and/or optional
 * filter text, or a single nullable concept by id. StartPreloadIfNeeded returns void and so cannot
 * be awaited, while EnsureLoadedAsync and RefreshAsync return tasks a caller can await before
 * reading the list properties. Two cache methods let a single condition item be added to or
 * removed without a full refresh call.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using Merlin_vw_BR_ConceptosFacturacion_Lineas = EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas;
using Merlin_vw_BR_ConceptosFacturacion_Grupos = EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos;
using EvvaRex_vw_TagsXItem = EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem;
using EvvaRex_vw_BR_Tags = EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Merlin_BR_Tiempos;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace EvvaRex.UI.Blazor.Services;

public interface ICatalogService
{
    bool IsLoaded { get; }
    /// <summary>
    /// Carries no arguments, so subscribers must re-read whatever catalog data they show.
    /// </summary>
    event Action? OnFilterChanged;


    // ----------------------------------------------------
    // Conceptos
    // ----------------------------------------------------

    List<Merlin_vw_BR_ConceptosFacturacion> GetConceptsByTag(int tagId, string? filterText = null);
    /// <summary>
    /// Same parameters as GetConceptsByTag, kept separate for picker use; in both, the filter text
    /// is optional and may be null.
    /// </summary>
    List<Merlin_vw_BR_ConceptosFacturacion> GetConceptsByTagForPicker(int tagId, string? filterText = null);
    /// <summary>
    /// Takes only the optional filter text, with no tag restriction.
    /// </summary>
    List<Merlin_vw_BR_ConceptosFacturacion> GetConceptsByFilterText(string? filterText = null);
    /// <summary>
    /// Concept ids are decimal here, matching the numIdConcepto parameter of
    /// GetCondicionesForPicker; the nullable return lets an unknown id come back as null.
    /// </summary>
    Merlin_vw_BR_ConceptosFacturacion? GetConceptById(decimal id);

    List<Merlin_vw_BR_ConceptosFacturacion_Lineas> Lineas { get; }
    List<Merlin_vw_BR_ConceptosFacturacion_Grupos> Grupos { get; }
    List<Merlin_vw_BR_ConceptosFacturacion> Items { get; }
    List<EvvaRex_vw_TagsXItem> TagsXItem { get; }
    List<EvvaRex_vw_BR_Tags> Tags { get; }

    // ----------------------------------------------------
    // Condiciones
    // ----------------------------------------------------
    List<Merlin_BR_Condiciones_Item> Condiciones { get; }
    /// <summary>
    /// Receives the group id, the concept id, an optional filter and the ids already selected as a
    /// read-only collection; an empty collection is a valid argument when nothing is selected yet.
    /// </summary>
    List<Merlin_BR_Condiciones_Item> GetCondicionesForPicker(
        int grupoId,
        decimal numIdConcepto,
        string? filterText,
        IReadOnlyCollection<int> selectedCondicionIds);

    // ----------------------------------------------------
    // Tiempos
    // ----------------------------------------------------
    List<Merlin_BR_Tiempos> Tiempos { get; }

    // ----------------------------------------------------
    // Ubicaciones
    // ----------------------------------------------------
    List<Merlin_BR_Ubicaciones> Ubicaciones { get; }

    // ----------------------------------------------------
    // Medios pago
    // ----------------------------------------------------
    List<Merlin_MediosPago> MediosPago { get; }

    ABHPermisosEspeciales Permisos { get; }

    // ----------------------------------------------------
    // Información empresa
    // ----------------------------------------------------

    InfoEmpresa InfoEmpresa { get; }

    // ----------------------------------------------------
    // Formato de impresion
    // ----------------------------------------------------

    DocumentPrintingData PrintingData { get; }

    /// <summary>
    /// Nullable, unlike PrintingData, so callers must handle the case where no POS printing format
    /// is available.
    /// </summary>
    PosPrintingFormatInfo? PosPrintingParams { get; }

    // ----------------------------------------------------
    // Estadísticas
    // ----------------------------------------------------

    List<EstadisticasCondiciones> EstadisticasCondiciones { get; }

    List<EstadisticasVentasItem> EstadisticasVentas { get; }

    void StartPreloadIfNeeded();

    Task EnsureLoadedAsync();

    Task RefreshAsync();

    /// <summary>
    /// Both take the full condition item, the same type that IOrderService's AddCondicionAsync,
    /// UpdateCondicionAsync and RemoveCondicionAsync accept and return.
    /// </summary>
    void AddCondicionToCache(Merlin_BR_Condiciones_Item condicion);
    void RemoveCondicionFromCache(Merlin_BR_Condiciones_Item condicion);
}
