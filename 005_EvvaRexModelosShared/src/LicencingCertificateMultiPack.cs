/*
 * Pack counterpart of the multi-license holder: one server-owner certificate pack plus a list of
 * customer packs.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared
{
    public class LicencingCertificateMultiPack : BaseModel
    {
        public LicencingCertificatePack ServerOwner { get; set; }
        public List<LicencingCertificatePack> Customers { get; set; }
        public LicencingCertificateMultiPack() { }
    }
}
