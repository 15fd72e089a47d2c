/*
 * Sold quantity and ordering position for one billing concept in sales statistics.
 */
namespace EvvaRex.Modelos.Shared.Abh
{
    public class EstadisticasVentasItem
    {
        public decimal NumIdConcepto { get; set; }
        public decimal CantidadVendida { get; set; }
        public int Orden { get; set; }
    }
}
