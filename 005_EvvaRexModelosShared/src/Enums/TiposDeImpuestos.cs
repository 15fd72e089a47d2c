namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TiposDeImpuestos 
    {
        /// <summary>
        /// Starts at 1; zero is not a tax type.
        /// </summary>
        Iva = 1,
        ImpoconsumoLicores = 2,
        IvaObrasdeConstruccion = 3,
        ImpoconsumoEstablecimientosAlimentosBebidas = 4,
        Impuestosambientales = 5,
        ImpuestosSaludablesBebidasAzucaradas = 6,
        ImpuestosSaludablesAlimentosUltraprocesados = 7,
        Consumo = 8,
        ConsumoFacturaDetalle = 9,
        Descuento = 10,
        Retencion = 11,
        ValorFijo = 12,
        ValorFijoImpoconsumo = 13,
        IVA = Iva,
        // The tax calculation switches on these names for the stored type ids (004's own copy of this
        // enum numbers IvaAIU 3 and ImpoconsumoAlimentosBebidas 4).
        Porcentaje = Iva,
        AIU = IvaObrasdeConstruccion,
        Impoconsumo = ImpoconsumoEstablecimientosAlimentosBebidas,
    }
}
