/*
 * Plain property bag pairing two string identifiers with a decimal material cost and a decimal
 * transaction id.
 */
namespace EvvaRex.BussinessObjects.Inventory
{
    public class ReprocInvCostoMateriales
    {
        public string IdProduccion { get; set; }
        public string IdProduccionComanda { get; set; }
        public decimal CostoMateriales { get; set; }
        public decimal UltimoIdTransaccionAcumulado { get; set; }
    }
}
