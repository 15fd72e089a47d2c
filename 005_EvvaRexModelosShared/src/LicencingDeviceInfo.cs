namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// What a device tells the licence service about itself: the customer's identification and token, and the device id.
    /// </summary>
    public class LicencingDeviceInfo
    {
        public string Identificacion { get; set; }
        public string TokenEmpresa { get; set; }
        public string Ashwid { get; set; }
    }
}
