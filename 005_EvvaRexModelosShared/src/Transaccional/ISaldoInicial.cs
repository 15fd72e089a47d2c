/*
 * Marks an opening balance with an integer kind, TipoSaldo.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public interface ISaldoInicial
    {
        int TipoSaldo { get; set; }
    }
}
