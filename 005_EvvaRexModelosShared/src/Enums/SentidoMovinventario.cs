namespace EvvaRex.Modelos.Shared.Enums
{
    public enum SentidoMovinventario
    {
        Entradas,
        Salidas,
        Traslados,
        Todos
    }
}
