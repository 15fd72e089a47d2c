/*
 * Declares a read-write row shape for a balance summary by maturity; the nullable members can hold
 * no value.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public interface IEvvaRex_vw_SaldosCarteraVencimiento_Resumen
    {
        /// <summary>
        /// Two separate flags, so a row may mark payables, receivables, both or neither.
        /// </summary>
        bool BitAfectaCuentasPorPagar { get; set; }
        bool BitAfectaCuentasxCobrar { get; set; }
        int? DiasVencimiento { get; set; }
        decimal NumIdTercero { get; set; }
        short? RangoCartera { get; set; }
        int RubroCartera { get; set; }
        decimal? SaldoActual { get; set; }
        string StrNitUsuario { get; set; }
        string StrNombreUsuario { get; set; }
    }
}
