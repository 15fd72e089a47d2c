namespace EvvaRex.ReportsBO
{
    /// <summary>Kind of a price list (Merlin_ListasPrecios.IntIdTipoLista); sale lists are 1, as 004's reports filter them.</summary>
    public enum TipoListaPrecios
    {
        Venta = 1
    }
}
