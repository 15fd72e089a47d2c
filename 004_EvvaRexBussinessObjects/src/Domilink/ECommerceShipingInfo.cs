/*
 * Adds no members of its own and carries exactly what ECommerceCustomer carries.
 */
namespace EvvaRex.BussinessObjects.Domilink
{
    public class ECommerceShipingInfo : ECommerceCustomer
    {
    }
}
