/*
 * Plain data holder for one tax applied to a document transaction: keys, rate, base and amounts,
 * plus flags for fixed-value taxes. It has no logic, so consistency between NumTasa, NumValor and
 * NumValorImpuesto is left to callers.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Impuesto_Generico
    {
        public string StrIdDocumento { get; set; }
        public decimal NumIdTransaccion { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumIdConcepto_Impuesto { get; set; } 
        public decimal NumTasa { get; set; } 
        public decimal? NumValor { get; set; }
        public decimal NumValorImpuesto { get; set; } //total impuesto
        public bool BitTieneValorFijo { get; set; }
        public bool BitValorFijoParteDelPrecio { get; set; }
        public decimal NumValorImpuestoFijo { get; set; }
        public decimal NumTasaConBaseAIU { get; set; }
        public string StrTipobase { get; set; }
        public decimal ValorUnitarioAntesDeImpuestos { get; set; }
        public decimal ValorBruto { get; set; }    
    }
}
