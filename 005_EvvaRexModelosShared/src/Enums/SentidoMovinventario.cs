/*
 * Directions numbered implicitly 0 to 4; InvCliente is set to 5, the next number anyway.
 */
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
        InvCliente = 5,
    }
}
