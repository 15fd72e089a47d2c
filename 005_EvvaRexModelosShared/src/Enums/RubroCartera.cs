namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Receivables/payables heading of a balance (column RubroCartera of Merlin_Modulos and of the
    /// balance views). The codes are stored numbers that the code does not list; the repositories
    /// pass them through as numbers, and a heading is known only once it is declared here.
    /// </summary>
    public enum RubroCartera
    {
        RCDual = 1,
        RCOrientadoProveedor = 2,
        CuentasPorPagar = 3,
        CuentasPorPagarAPlazos = 4,
        GastosInteresLetras = 5,
    }
}
