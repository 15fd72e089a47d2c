namespace EvvaRex.Administrativo.BO.Import
{
    /// <summary>
    /// Kind of an imported opening balance (Merlin_Movimientos.TipoSaldo, the import column
    /// TipoSaldo): it picks the header and line rules the document is validated with.
    /// </summary>
    public enum TipoSaldoInicial
    {
        CuentasPorCobrar,
        CuentasPorPagar,
        AnticiposClientes,
    }
}
