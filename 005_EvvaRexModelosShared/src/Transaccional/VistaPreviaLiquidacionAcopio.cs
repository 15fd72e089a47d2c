/*
 * A plain holder without BaseModel or change notification that pairs one billing concept and a
 * header with a note, a quantity and unit, pay and deduction values, and an EsPago flag, none
 * derived from another.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
   public class VistaPreviaLiquidacionAcopio
    {
        public Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }
        public string StrObservacionConcepto { get; set; }
        public decimal Cantidad { get; set; }
        public decimal ValorPagar { get; set; }
        public decimal ValorDeduccion { get; set; }
        public decimal ValorUnitario { get; set; }
        public bool EsPago{ get; set; }
        public Merlin_MovimientoDocumentosFacturacion_Enc Remision { get; set; }
    }
}
