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
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        PagoPorAnticipado = 4,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        AjusteEnCambio = 5,
        Items = 6,
    }
}
