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
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        Entrega = 4,
        None = Ninguno,
    }
}
