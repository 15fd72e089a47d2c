/*
 * Enumerates inventory movement directions, numbered 0 to 3 in declared order.
 */
namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public enum SentidoMovinventario
    {
        Entradas,
        Salidas,
        Traslados,
        Todos
    }
}
