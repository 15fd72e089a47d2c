namespace EvvaRex.Modelos.Shared.Demanda
{
    /// <summary>
    /// Which order date is validated: Ninguno checks none, Pedido checks the operation date.
    /// </summary>
    public enum OpcionesFechaPedido
    {
        Ninguno, //valida nada
        Pedido, //valida fecha sea la misma de la operacion
        Despacho,
        Recogida,
        Entrega = 4,
        None = Ninguno,
    }
}
