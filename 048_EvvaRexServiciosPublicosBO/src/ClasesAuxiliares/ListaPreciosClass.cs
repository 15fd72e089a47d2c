/*
 * Plain data carrier for one price-list entry: its list, price and concept ids, a tax concept, tax
 * flags and rate, a module, and the billed amount split into the value before tax and the tax for
 * each inclusion case. It holds values only and performs no calculation.
 */
namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class ListaPreciosClass
    {
        public int IntIdLista { get; set; }
        public decimal NumIdPrecio { get; set; }
        public decimal NumIdConcepto { get; set; }
        public decimal NumIdConcepto_Impuesto { get; set; }
        public bool BitImpuestosIncluidos { get; set; }
        public bool BitProrrateable { get; set; }
        /// <summary>
        /// Holds the tax rate as a whole number, so any fractional rate cannot be stored here.
        /// </summary>
        public int NumTasaImpuesto { get; set; }
        public int IntIdModulo { get; set; }
        /// <summary>
        /// The backing field starts at 0.00m, so NumValorFacturacion reads zero until it is set.
        /// The property adds no checks.
        /// </summary>
        private decimal _NumValorFacturacion = 0.00m;
        public decimal NumValorFacturacion
        {
            get => _NumValorFacturacion;
            set => _NumValorFacturacion = value;
        }
        public decimal NumValorFacturacionAntesImpuestos { get; set; }
        public decimal NumValorImpuestoCuandoIncluido { get; set; }
        public decimal NumValorImpuestoCuandoNoIncluido { get; set; }
    }
}
