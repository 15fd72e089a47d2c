/*
 * Holds the catalog lists that documents share (items, units of measure, per-item export data,
 * identification types, document types, resolutions and currencies) and is reached through
 * FACEDocInfo.InfoComun.
 */
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace EvvaRex.Modelos.DataRepository
{
    public class FACEDocInfoComun
    {
        public List<Merlin_ConceptosFacturacion> Items { get; set; }
        public List<Merlin_UnidadesDeMedida> UnidaesDeMedida { get; set; }

        /// <summary>
        /// Info Exportaciones por Item
        /// </summary>
        public List<Merlin_ConceptosFacturacion_InfoExportaciones> ItemsInfoExportaciones { get; set; }

        public List<Merlin_Terceros_Tipos_De_Identificacion> TiposIdentificacion { get; set; }
        public List<Merlin_TiposDocumentos> TiposDocumentos { get; set; }
        /// <summary>
        /// Holds resolutions as a list, whereas FACEDocInfo.TipoResolucion is a single
        /// resolution-type record.
        /// </summary>
        public List<Merlin_TiposDocumentos_Resoluciones> Resoluciones { get; set; }
        public List<Merlin_Monedas> Monedas { get; set; }
    }
}
