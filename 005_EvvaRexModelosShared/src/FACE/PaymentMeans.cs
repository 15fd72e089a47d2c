/*
 * NoEncontrado 0, Contado 1 and Credito 2, then 3 to 5; Cash and Pago_de_contado equal Contado.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    public enum PaymentMeans
    {
        NoEncontrado=0,
        Contado,
        Credito,
        AccountingLines = 3,
        DEBIT = 4,
        None = 5,
        Cash = Contado,
        Pago_de_contado = Contado,
    }
}
