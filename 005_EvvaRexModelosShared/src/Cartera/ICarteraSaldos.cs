/*
 * Carries one cartera balance row: its StrIdDocumento and NumIdConcepto, the current balance,
 * totals split by kind of amount, ValorMaximoAbonar and RubroCartera. ValorItemsEstaTransaccion,
 * ValorRetencionesDeduccionesEstaTransaccion, TotalAplicado and NumIdTerceroVendedor are nullable,
 * so an unset value stays distinct from zero.
 */
namespace EvvaRex.Modelos.Shared.Cartera
{
    public interface ICarteraSaldos
    {
        decimal NumIdConcepto { get; set; }
        decimal SaldoActual { get; set; }
        string StrIdDocumento { get; set; }
        decimal ValorAbonos { get; set; }
        decimal ValorDeducciones { get; set; }
        decimal ValorDescuentoComercial { get; set; }
        decimal ValorImpuestos { get; set; }
        decimal ValorItems { get; set; }
        decimal ValorNotasCr { get; set; }
        decimal ValorNotasDb { get; set; }
        decimal ValorRetencion { get; set; }
        decimal? ValorItemsEstaTransaccion { get; set; }
        decimal? ValorRetencionesDeduccionesEstaTransaccion { get; set; }
        decimal ValorMaximoAbonar { get; set; }
        decimal? TotalAplicado { get; set; }
        int RubroCartera { get; set; }

        decimal? NumIdTerceroVendedor { get; set; }
    }
}
