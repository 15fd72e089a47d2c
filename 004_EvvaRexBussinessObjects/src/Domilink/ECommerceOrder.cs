using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Domilink
{
    /// <summary>
    /// Order read from the shop: the customer who placed it and its lines (shipping included).
    /// </summary>
    public class ECommerceOrder
    {
        public int ECommerceID { get; set; }
        public ECommerceCustomer Customer { get; set; }
        public List<ECommerceOrderItem> Items { get; set; } = new List<ECommerceOrderItem>();
    }
}
