/*
 * Portfolio balance contract: the amount to apply and the current value.
 */
namespace EvvaRex.Common.Interfaces
{
    public interface ISaldoCartera
    {
        decimal ValorAAplicar { get; set; }
        decimal ValorActual { get; set; }
    }
}
