/*
 * Holds a customer identification and token pair as settable strings.
 */
namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class CustomerCareCredentials
    {
        public string CustomerIdentification { set; get; }
        public string Token { set; get; }
    }
}
