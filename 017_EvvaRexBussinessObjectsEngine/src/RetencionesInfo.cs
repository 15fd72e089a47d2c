/*
 * Groups the withholdings data: candidate withholdings per billing concept, withholding types
 * applicable to the third party, and withholdings already applied as movement lines.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Engine
{
    public class RetencionesInfo
    {      
        public List<Merlin_ConceptosFacturacion_RetencionesXConcepto> CandidatasItem { get; set; }
        public List<Merlin_Terceros_Tipos_de_Retencion> TiposDeRetencionAplicables { get; set; }
        public List<MovimientoBase> RetencionesAplicadas { get; set; }
    }
}
