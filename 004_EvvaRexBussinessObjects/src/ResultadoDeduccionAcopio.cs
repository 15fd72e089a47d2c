/*
 * Plain data holder for a deduction value, unit value, quantity and process state; it has no
 * logic.
 */
namespace EvvaRex.BussinessObjects
{
    public class ResultadoDeduccionAcopio
    {
        /// <summary>
        /// Setters are independent, so nothing here keeps this equal to ValorUnitario times
        /// Cantidad.
        /// </summary>
        public decimal ValorDeduccion { get; set; }
        public decimal ValorUnitario { get; set; }
        public decimal Cantidad { get; set; }
        public Modelos.Shared.Base.EstadoProceso EstadoDeduccion { get; set; }
    }
}
