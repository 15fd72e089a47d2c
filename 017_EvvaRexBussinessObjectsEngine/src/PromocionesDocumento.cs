using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// Promotions in force for a document: the discount rate of each item in promotion and the
    /// checks of each promotion (EngineConfig.Promociones).
    /// </summary>
    public class PromocionesDocumento
    {
        /// <summary>
        /// Discount rate (percentage) by item (NumIdConcepto).
        /// </summary>
        public Dictionary<decimal, decimal> TasasPorItem { get; set; } = new Dictionary<decimal, decimal>();

        public List<ValidacionPromocion> CustomValidations { get; set; } = new List<ValidacionPromocion>();
    }

    /// <summary>
    /// A check of a promotion: the line value range (in UVT for the tax-free day) outside which the
    /// promotion is disabled for the line, and the reason given.
    /// </summary>
    public class ValidacionPromocion
    {
        public string RazonDeshabilitar { get; set; }
        public decimal? RangoValorInicial { get; set; }
        public decimal? RangoValorFinal { get; set; }
    }
}
