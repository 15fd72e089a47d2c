/*
 * Counts how many times a condition was used for a billing concept.
 */
namespace EvvaRex.Modelos.Shared.Abh
{
   public class EstadisticasCondiciones
    {
        public decimal NumIdConcepto { get; set; }
        public int IntIdCondicion { get; set; }
        public int VecesUsada { get; set; }
    }
}
