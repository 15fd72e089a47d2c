namespace EvvaRex.Modelos.Shared.Enums
{
    public enum SentidoMovinventario
    {
        Entradas,
        Salidas,
        Traslados,
        Todos,
        /// <summary>No filter by direction.</summary>
        Ninguno,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        InvCliente = 5,
    }
}
