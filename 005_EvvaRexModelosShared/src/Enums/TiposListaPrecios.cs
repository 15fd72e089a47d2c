namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TiposListaPrecios
    {
        /// <summary>
        /// Zero selects all price-list types.
        /// </summary>
        Todos=0,
        Ventas=1,
        Compras=2,
        Peajes=3,
        // The searches' name for Todos: no filter on the list type.
        Ninguna=Todos,
        VENTAS = Ventas,
    }
}
