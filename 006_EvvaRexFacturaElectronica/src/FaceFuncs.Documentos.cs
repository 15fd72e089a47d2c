using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The tax schemes accepted for a party's tax tag (the same list as the issuer's in
        /// FACE_SupplierPartyHelper); any other tag, or none, is an inconsistency.
        /// </summary>
        public static List<EvvaRexTags> SupplyerValidTaxSchemes { get; } = new List<EvvaRexTags>()
        {
            FACETiposdeimpuestos.Iva,
            FACETiposdeimpuestos.Ic,
            FACETiposdeimpuestos.Ica,
            FACETiposdeimpuestos.Inc,
            FACETiposdeimpuestos.Reteiva,
            FACETiposdeimpuestos.Retefuente,
            FACETiposdeimpuestos.Reteica,
            FACETiposdeimpuestos.Ftohorticultura,
            FACETiposdeimpuestos.Timbre,
            FACETiposdeimpuestos.Bolsas,
            FACETiposdeimpuestos.Incarbono,
            FACETiposdeimpuestos.Incombustibles,
            FACETiposdeimpuestos.SobretasaCombustibles,
            FACETiposdeimpuestos.Sordicom,
            FACETiposdeimpuestos.NoCausa,
        };
    }
}
