/*
 * Pairs a current balance with the value to apply against it.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public interface ISaldoCartera
    {
        decimal ValorAAplicar { get; set; }
        decimal ValorActual { get; set; }
    }
}
