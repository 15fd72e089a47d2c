namespace EvvaRex.Modelos.Shared.FACE
{
    /// <summary>
    /// The lowercase members take implicit values 0 through 12, so the explicit 13 to 15 continue
    /// that run.
    /// </summary>
    public enum FaceTipoDocumentoEnvio
    {
        fv,
        nc,
        nd,
        ar,
        ad,
        ads,
        dse,
        zip,
        nie,
        niae,
        NaN,
        nas,
        ds,
        /// <summary>
        /// DocSoporte sin tipo asignado
        /// </summary>
        SS_CUFE = 13,
        /// <summary>
        /// DocSoporte certificado
        /// </summary>
        SS_CUDE = 14,
        /// <summary>
        /// DocSoporte POS certificado
        /// </summary>
        SS_POS = 15,
    }
}
