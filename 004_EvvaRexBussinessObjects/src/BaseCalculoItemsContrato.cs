namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// How a collection contract item (Merlin_Configuracion_CBC.IntBaseCalculo) computes its
    /// deduction in AcopioBO: a percentage of the collected value (Fijo), a price per collected
    /// unit (Ciclico), a band of the quantity table (Tabla), or the item's own list price (Interno).
    /// </summary>
    public enum BaseCalculoItemsContrato
    {
        Fijo,
        Ciclico,
        Tabla,
        Interno
    }
}
