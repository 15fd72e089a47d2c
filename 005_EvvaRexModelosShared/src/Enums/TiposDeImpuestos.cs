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
    }
}
