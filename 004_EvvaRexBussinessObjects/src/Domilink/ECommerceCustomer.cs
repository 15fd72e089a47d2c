
/*
 * Plain data holder for a store customer: identity, contact, postal address fields and nested
 * shipping information.
 */
namespace EvvaRex.BussinessObjects.Domilink {
    public class ECommerceCustomer {

        public int ECommerceID { get; set; }
        public string Identification { get; set; }
        public string PhoneNumber { get; set; }
        public string EMail { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string Department { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Shipping details sit in their own object, apart from the address fields above.
        /// </summary>
        public ECommerceShipingInfo ShippingInfo { get; set; }

    }
}
