namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoRetencion
    {
        /// <summary>
        /// Starts at 1; zero has no meaning here.
        /// </summary>
        Retencionenlafuente = 1,
        ReteIva = 2,
        ReteIca = 3,
        RetencionPorEstampillas = 4,
        RetencionporTimbre = 5,
        ReteIvaregimenSimplificado = 6,
        RetencionFNG=7
    }
}
