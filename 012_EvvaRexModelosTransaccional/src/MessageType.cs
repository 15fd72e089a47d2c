/*
 * Message kinds for order state changes, additions and edits, and CVG transaction creation and
 * modification.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public enum MessageType
    {
        PedidoCambioEstado,
        PedidoAdicionado,
        PedidoModificado,
        CVGTransaccionCreada,
        CVGTransaccionModificada,
    }
}
