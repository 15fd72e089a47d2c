namespace EvvaRex.Modelos.Shared.Cartera
{
    /// <summary>
    /// Balance of one receivable document and the days since it fell due (negative while not
    /// due yet).
    /// </summary>
    public class SaldoCarteraVencimiento
    {
        public string StrTipoCobrarPagar { get; set; }
        public string StrIdDocumentoCruce { get; set; }
        public int Dias { get; set; }
        public decimal TotalDebito { get; set; }
        public decimal TotalCredito { get; set; }
        public decimal Saldo { get; set; }
    }
}
