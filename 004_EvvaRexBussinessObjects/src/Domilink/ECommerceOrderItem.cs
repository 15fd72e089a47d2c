/*
 * Holds one line of an e-commerce order, with item identifiers, name, quantity, price and a
 * shipping flag.
 */
namespace EvvaRex.BussinessObjects.Domilink
{
    public class ECommerceOrderItem
    {
        public decimal ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal ECommerceID { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public bool IsShipping { get; set; }
    }
}
