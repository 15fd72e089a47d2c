/*
 * Groups one owner license certificate with a list of customer license certificates; both start
 * null.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared
{
    public sealed class LicencingCertificateMulti : BaseModel
    {
        public LicencingCertificate OwnerLic { get; set; }
        public List<LicencingCertificate> CustomersLics { get; set; }
        public LicencingCertificateMulti() { }
    }
}
