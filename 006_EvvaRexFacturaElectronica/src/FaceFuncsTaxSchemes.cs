using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The DIAN tax schemes a party's fiscal tax tag may carry (the list FACE_SupplierPartyHelper
        /// checks the company's tag against); any other tag is recorded as an inconsistency.
        /// </summary>
        public static List<EvvaRexTags> SupplyerValidTaxSchemes => new List<EvvaRexTags>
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
