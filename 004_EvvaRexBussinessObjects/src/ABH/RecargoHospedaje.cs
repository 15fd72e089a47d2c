/*
 * Plain data holder: item id, quantity, price list id, value and a tariff flag, with no validation
 * or logic.
 */
using EvvaRex.Common;

namespace EvvaRex.BussinessObjects.ABH
{
    public class RecargoHospedaje
    {
        public decimal IdItem { get; set; }
        public decimal Cantidad { get; set; }
        public bool EsTarifa { get; set; }
        public int IdListaPrecios { get; set; }
        public decimal Valor { get; set; }
       
    }
}
