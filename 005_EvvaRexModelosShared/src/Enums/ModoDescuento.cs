namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModoDescuento
    {
        /// <summary>
        /// Zero is Ninguno, so a default field applies no discount.
        /// </summary>
        Ninguno =0,
        Porcentaje,
        Valor,
        SinDescuentos = Ninguno,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        RebajaDirecta = 3,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        SoloImpuestosVentas = 4,
        Uvt = 5,
        SinDescuento = SinDescuentos,
    }
}
