namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// How a report parameter is captured on screen: a date, one or several choices of a list, or a search
    /// for one record. SSRSInfoParametro keeps the captured value in FechaIni, Opciones or FoundItemKey.
    /// </summary>
    public enum SSRSTipoParm
    {
        Date,
        UniqueSelectList,
        MultiSelectList,
        BusquedaXUno
    }
}
