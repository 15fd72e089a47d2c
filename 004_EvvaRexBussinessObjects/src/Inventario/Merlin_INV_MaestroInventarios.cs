/*
 * Carries one inventory record as plain properties: item and warehouse keys, on-hand, incoming,
 * outgoing and ordered quantities, lot and production order, average and last costs. It has no
 * logic of its own.
 */
namespace EvvaRex.BussinessObjects.Inventario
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
        /// Nullable, so null means no quantity was given here, while the plain decimals default to
        /// zero.
        /// </summary>
        public decimal? NumCantidad_Um_Opcional { get; set; }

        public int ModoReproceso { get; set; }
    }

}
