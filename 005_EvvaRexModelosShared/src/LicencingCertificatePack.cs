using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// What the licence service answers: the certificate as JSON text (encrypted for server
    /// certificates), the owner key, and in EstadoValidar why a certificate was refused.
    /// </summary>
    public class LicencingCertificatePack : BaseModel
    {
        public string LicencingCertificate { get; set; }
        public string OwnerKey { get; set; }
    }
}
