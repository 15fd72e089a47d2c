/*
 * Keeps billing lines, groups, items, tags, tag-per-item links, conditions and special permissions
 * in static properties shared across the process, and gives an instance class with the same lists
 * plus a process status. No code here fills either one or copies between them.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared
{
    public static class EvvaRex_ABH_InMemoryCatalog
    {
        /// <summary>
        /// Starts false while every list starts null; nothing here sets it or checks it against the
        /// lists.
        /// </summary>
        public static bool Loaded { get; set; } = false;
        public static List<Merlin_vw_BR_ConceptosFacturacion_Lineas> Lineas { get; set; }
        public static List<Merlin_vw_BR_ConceptosFacturacion_Grupos> Grupos { get; set; }
        public static List<Merlin_vw_BR_ConceptosFacturacion> Items { get; set; }
        public static List<EvvaRex_vw_TagsXItem> TagsXItem { get; set; }
        public static List<EvvaRex_vw_BR_Tags> Tags { get; set; }
        public static List<Merlin_vw_BR_Condiciones> Condiciones { get; set; }
        public static EvvaRex.Modelos.Shared.ABHPermisosEspeciales Permisos { get; set; }
    }

    /// <summary>
    /// Same members as the static catalog, but each instance holds its own references.
    /// </summary>
    public class EvvaRex_ABH_InMemoryCatalogAux
    {
        /// <summary>
        /// Present only on this class; the static catalog has no counterpart.
        /// </summary>
        public EvvaRex.Modelos.Shared.Base.EstadoProceso EstadoValidar { get; set; }
        public List<Merlin_vw_BR_ConceptosFacturacion_Lineas> Lineas { get; set; }
        public List<Merlin_vw_BR_ConceptosFacturacion_Grupos> Grupos { get; set; }
        public List<Merlin_vw_BR_ConceptosFacturacion> Items { get; set; }
        public List<EvvaRex_vw_TagsXItem> TagsXItem { get; set; }
        public List<EvvaRex_vw_BR_Tags> Tags { get; set; }
        public List<Merlin_vw_BR_Condiciones> Condiciones { get; set; }
        public EvvaRex.Modelos.Shared.ABHPermisosEspeciales Permisos { get; set; }
    }
}
