using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Cartera
{
    /// <summary>
    /// Receivables summary of a customer shown while a document is edited: balances of invoices
    /// and unbilled delivery notes, overdue balance, credit limit and what is left of it, and the
    /// balance per document and days past due.
    /// </summary>
    public class SaldoCarteraResumido : BaseModel
    {
        private decimal _SaldoFacturas;
        private decimal _SaldoRemisiones;
        private decimal _SaldoTotal;
        private decimal _SaldoVencido;
        private decimal _CupoAsignado;
        private decimal _CupoDisponible;
        private bool _ConInconsistencias;
        private ObservableCollection<SaldoCarteraVencimiento> _SaldoDetalladoVencimiento;

        public decimal SaldoFacturas { get => _SaldoFacturas; set => SetProperty(ref _SaldoFacturas, value); }
        public decimal SaldoRemisiones { get => _SaldoRemisiones; set => SetProperty(ref _SaldoRemisiones, value); }
        public decimal SaldoTotal { get => _SaldoTotal; set => SetProperty(ref _SaldoTotal, value); }
        public decimal SaldoVencido { get => _SaldoVencido; set => SetProperty(ref _SaldoVencido, value); }
        public decimal CupoAsignado { get => _CupoAsignado; set => SetProperty(ref _CupoAsignado, value); }
        public decimal CupoDisponible { get => _CupoDisponible; set => SetProperty(ref _CupoDisponible, value); }
        /// <summary>
        /// Marks the balance red in the document screen; cleared when the document is a cash sale.
        /// </summary>
        public bool ConInconsistencias { get => _ConInconsistencias; set => SetProperty(ref _ConInconsistencias, value); }
        public ObservableCollection<SaldoCarteraVencimiento> SaldoDetalladoVencimiento { get => _SaldoDetalladoVencimiento; set => SetProperty(ref _SaldoDetalladoVencimiento, value); }
    }
}
