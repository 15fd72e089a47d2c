/*
 * Lookup lists that can be shared by many documents. FACEDocInfo reads Items, Monedas,
 * Resoluciones and TiposDocumentos from here through its InfoComun property.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class FACEDocInfoComun 
    {
        public List<Merlin_ConceptosFacturacion> Items { get; set; }
        public List<Merlin_UnidadesDeMedida> UnidaesDeMedida { get; set; }
        public List<Merlin_ConceptosFacturacion_InfoExportaciones> ItemsInfoExportaciones { get; set; }
        public List<Merlin_Terceros_Tipos_De_Identificacion> TiposIdentificacion { get; set; }
        public List<Merlin_MediosPago> MediosDePago { get; set; }
        public List<Merlin_TiposDocumentos> TiposDocumentos { get; set; }
        public List<Merlin_TiposDocumentos_Resoluciones> Resoluciones { get; set; }
        public List<Merlin_Monedas> Monedas { get; set; }
    }
}
