/*
 * Opening-balance contract that exposes an integer balance type code, TipoSaldo.
 */
namespace EvvaRex.Common.Interfaces
{
    public interface ISaldoInicial
    {
        int TipoSaldo { get; set; }
    }
}
