/*
 * Order date choices: order, dispatch or pickup, with Ninguno as 0.
 */
namespace EvvaRex.Common.Enums
{
    public enum OpcionesFechaPedido
    {
        Ninguno = 0,
        Pedido = 1,
        Despacho = 2,
        Recogida = 3
    }
}
