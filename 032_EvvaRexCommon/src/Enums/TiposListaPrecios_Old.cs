namespace EvvaRex.Common.Enums
{
    public enum TiposListaPrecios_Old
    {
        Todos = 0,
        Ventas = 1,
        Compras = 2,
        Peajes = 3
    }
}
