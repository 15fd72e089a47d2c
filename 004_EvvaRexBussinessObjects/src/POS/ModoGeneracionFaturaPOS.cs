namespace EvvaRex.BussinessObjects.POS
{
    /// <summary>
    /// How a POS station generates its invoices (Merlin_ParametrosEmpresa_Estaciones.IntModoGeneracionFactura_POS).
    /// Zero, the value of a station that never set it, prints on save; instant generation without
    /// printing takes the next number.
    /// </summary>
    public enum ModoGeneracionFaturaPOS
    {
        InstantaneoSinImpresion = 1
    }
}
