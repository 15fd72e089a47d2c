namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// The customer's activation data that the licence service hands out (zipped JSON): its identification, the token
    /// the service knows it by, and the key its licence pack is encrypted with.
    /// </summary>
    public class LicencingCustomerInfo
    {
        public string Identificacion { get; set; }
        public string Token { get; set; }
        public string CryptKey { get; set; }
    }
}
