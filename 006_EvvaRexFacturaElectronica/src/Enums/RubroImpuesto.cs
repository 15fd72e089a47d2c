/*
 * Carries one tax entry's figures: percentage, taxable base, tax amount and quantity. It also has
 * two string fields, an integer tax type, and tag references for the entry and its unit of
 * measure.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;


namespace EvvaRex.FacturaElectronica.Enums
{
    public class RubroImpuesto
    {
        public string RubroCUFE { get; set; }
        public decimal Porcentaje { get; set; }
        public string ValorCUFE { get; set; }
        public decimal BaseImpuesto { get; set; }
        public decimal ValorImpuesto { get; set; }
        public TagInfo Tag { get; set; }
        public int TipoImpuesto { get; set; }
        public decimal Cantidad { get; set; }
        public EvvaRex_Tags TagUnidadMedida {  get; set; }
    }
}
