/*
 * Carries the same kinds of catalog data as the static EvvaRex_InMemoryCatalog, but as an
 * instance, so separate holders can keep separate catalogs. It adds the full condition list and
 * sales and condition statistics. Because it derives from ValidableBase, a catalog can hold
 * validation state next to its data.
 */
namespace EvvaRex.Modelos.Shared
{
    #region Imports

    using Abh;
    using Base;
    using System.Collections.Generic;
    using Transaccional;
    using Printing;

    #endregion

    public class EvvaRex_InMemoryCatalogAux : ValidableBase
    {
        #region Propiedades

        public List<Merlin_vw_BR_ConceptosFacturacion_Lineas> Lineas { get; set; }

        public List<Merlin_vw_BR_ConceptosFacturacion_Grupos> Grupos { get; set; }

        public List<Merlin_vw_BR_ConceptosFacturacion> Items { get; set; }

        public List<EvvaRex_vw_TagsXItem> TagsXItem { get; set; }
        
        public List<EvvaRex_vw_BR_Tags> Tags { get; set; }

        /// <summary>
        /// Still settable but marked obsolete; new code should fill and read TodasLasCondiciones,
        /// and a reader has to know which of the two a loader actually filled.
        /// </summary>
        [System.Obsolete("Se reemplaza por Merlin_BR_Condiciones_Item TodasLasCondiciones")]
        public List<Merlin_vw_BR_Condiciones> Condiciones { get; set; }
        public List<Merlin_BR_Condiciones_Item> TodasLasCondiciones { get; set; }
        public ABHPermisosEspeciales Permisos { get; set; }

        public List<Merlin_BR_Tiempos> Tiempos { get; set; }

        public List<Merlin_BR_Ubicaciones> Ubicaciones { get; set; }

        public List<Merlin_MediosPago> MediosPago { get; set; }

        public InfoEmpresa InfoEmpresa { get; set; }

        public DocumentPrintingData PrintingData { get; set; }
        
        public PosPrintingFormatInfo PosPrintingParams { get; set; }

        /// <summary>
        /// No list here is created by the class, so each one stays null until a loader assigns it.
        /// </summary>
        public List<EstadisticasCondiciones> EstadisticasCondiciones{ get; set; }

        public List<EstadisticasVentasItem> EstadisticasVentas { get; set; }
        
        #endregion
    }
}
