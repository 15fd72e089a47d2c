namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Determina como el modulo de contabilización procesa la información de este 
    /// documento.
    /// </summary>
    public enum ModoContabilizar
    {
        /// <summary>
        /// Sales accounting is zero, so an unset field is treated as sales rather than as no
        /// accounting.
        /// </summary>
        ContabilizarVentas = 0,
        /// <summary>
        /// NoContabilizar takes 1; all later members follow in order, so inserting one renumbers
        /// the rest.
        /// </summary>
        NoContabilizar,
        ContabilizarRecaudos,
        ContabilizarNotasDbCrVentas,
        ContabilizarInvOtrosMovimientos,
        ContabilizarCompra,
        ContabilizarNotasDbCrCompras,
        ContabilizarPagos,
        ContabilizarTrasladoDeFondos,
        ContabilizarInvAutoConsumos,
        ContabilizarInvproduccion,
        ContabilizarCruceDeCuentas,
        RECAUDOS = ContabilizarRecaudos,
    }
}
