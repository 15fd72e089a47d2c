/*
 * Plain data holder pairing a decimal concept id with a boolean flag.
 */
namespace EvvaRex.BussinessObjects.Inventory
{
    public class ReprocesarInventarioItem
    {
        public decimal NumIdConcepto { get; set; }
        public bool AfectaInventario { get; set; }
    }
}
