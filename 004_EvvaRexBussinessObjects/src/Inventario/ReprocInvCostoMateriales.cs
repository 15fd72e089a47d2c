/*
 * Holds production identifiers with their materials cost and the last accumulated transaction id.
 */
using Dapper;

namespace EvvaRex.BussinessObjects.Inventario
{
    public class ReprocInvCostoMateriales
    {
        public string IdProduccion { get; set; }
        public string IdProduccionComanda { get; set; }
        public decimal CostoMateriales { get; set; }
        public decimal UltimoIdTransaccionAcumulado { get; set; }
    }
}
