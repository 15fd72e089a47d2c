/*
 * Holds inventory master data with no behavior of its own. For an NumIdConcepto and IntIdBodega it
 * carries the on-hand, incoming-transit, outgoing-transit and order quantities, plus StrLote and
 * StrOrdenProduccion. It also holds average and last costs, both unit and total, and a
 * ModoReproceso value.
 */
namespace EvvaRex.BussinessObjects.Inventory
{
    public class Merlin_INV_MaestroInventarios
    {
        public decimal NumIdConcepto { get; set; }
        public int IntIdBodega { get; set; }
        public decimal NumCantidad { get; set; }
        public decimal NumCantidadTransitoEntrante { get; set; }
        public decimal NumCantidadTransitoSaliente { get; set; }
        public decimal NumCantidadPedidos { get; set; }
        public string StrLote { get; set; }
        public string StrOrdenProduccion { get; set; }
        public decimal NumCostoPromedioUnitario { get; set; }
        public decimal NumCostoPromedioTotal { get; set; }
        public decimal NumUltimoCosto { get; set; }
        public decimal NumUltimoCostoTotal { get; set; }
        public decimal NumId { get; set; }
        /// <summary>
        /// Unlike the other quantities this one is nullable, so an absent optional-unit quantity
        /// stays distinct from zero.
        /// </summary>
        public decimal? NumCantidad_Um_Opcional { get; set; }
        public int ModoReproceso { get; set; }
    }
}
