using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Table Merlin_MovimientosInventario: inventory movements of a document and the balance each
    /// settles (joined by FaceFuncsGen.GetPeriodType).
    /// </summary>
    public class Merlin_MovimientosInventario : BaseModel
    {
        public decimal NumIdMovInventario { get; set; }
        public decimal NumIdItem { get; set; }
        public decimal NumIdMovimiento { get; set; }
        public int IntIdDocumento { get; set; }
        public decimal? NumIdSaldo { get; set; }
    }
}
