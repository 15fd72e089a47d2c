namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Special kind of an item (IntTipoEspecialItem of Merlin_ConceptosFacturacion). 3 marks the
    /// discount/deduction lines the engine, treasury and portfolio code test for.
    /// </summary>
    public enum TipoEspecialItem
    {
        DESCUENTOS = 3,
        Deducciones = DESCUENTOS,
        PagoPorAnticipado = 4,
        AjusteEnCambio = 5,
        Items = 6,
        Servicio = 7,
        // the kinds the posting engine (034's Contabilizador) sorts lines by: 1 is the kind of plain
        // products and services (012's BusquedaItems)
        ItemFacturacion = 1,
        Anticipos = PagoPorAnticipado,
    }
}
