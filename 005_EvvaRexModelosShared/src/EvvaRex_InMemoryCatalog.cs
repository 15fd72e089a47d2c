/*
 * Holds one process-wide set of catalog data in static properties: product lines, groups, items,
 * tags, conditions, times, locations, payment methods, company info and printing settings. Every
 * reader and writer shares the same values, and nothing here synchronizes access or fills the
 * lists. The class is marked obsolete in favor of the instance-based EvvaRex_InMemoryCatalogAux.
 */
namespace EvvaRex.Modelos.Shared
{
    #region Imports

    using System.Collections.Generic;
    using Transaccional;
    using Printing;
    using System;

    #endregion

    [Obsolete("Only EvvaRex_InMemoryCatalogAux is used from now.")]
    public static class EvvaRex_InMemoryCatalog
    {
        #region Propiedades

        /// <summary>
        /// A flag that callers set themselves; nothing here links it to the lists, so true does not
        /// prove that any list is non-null.
        /// </summary>
        public static bool Loaded { get; set; }

        public static List<Merlin_vw_BR_ConceptosFacturacion_Lineas> Lineas { get; set; }

        public static List<Merlin_vw_BR_ConceptosFacturacion_Grupos> Grupos { get; set; }

        public static List<Merlin_vw_BR_ConceptosFacturacion> Items { get; set; }

        public static List<EvvaRex_vw_TagsXItem> TagsXItem { get; set; }
        public static List<EvvaRex_vw_BR_Tags> Tags { get; set; }

        public static List<Merlin_vw_BR_Condiciones> Condiciones { get; set; }
        public static ABHPermisosEspeciales Permisos { get; set; }

        public static List<Merlin_BR_Tiempos> Tiempos { get; set; }

        public static List<Merlin_BR_Ubicaciones> Ubicaciones { get; set; }

        public static List<Merlin_MediosPago> MediosPago { get; set; }

        public static InfoEmpresa InfoEmpresa { get; set; }

        /// <summary>
        /// Any property can be replaced at any time, and the change is seen at once by every part
        /// of the process that reads it.
        /// </summary>
        public static DocumentPrintingData PrintingData { get; set; }
        
        public static PosPrintingFormatInfo PosPrintingParams { get; set; }

        #endregion
    }
}
