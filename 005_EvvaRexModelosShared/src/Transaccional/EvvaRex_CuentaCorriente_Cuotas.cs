/*
 * Holds one installment row identified by StrIdDocumento and NumeroCuota. The row carries a due
 * date, installment values (ValorCuota, ValorCuotaMes, ValorCuotaAdicional), payments, discount
 * and accumulated discount, the balance, and the date and document of the last payment. Every
 * value goes through the base class's SetProperty and is stored as given. No field is derived from
 * the others here, so code that changes ValorAbonos or ValorDescuento must set SaldoCuota itself.
 * The Merlin_MovimientoDocumentosFacturacion_Enc reference is marked SQLite.Ignore and kept out of
 * the table.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_CuentaCorriente_Cuotas : BaseModel
    {
        /// <summary>
        /// Kept apart from ValorAbonos; assigning AbonoActual changes neither ValorAbonos nor
        /// SaldoCuota.
        /// </summary>
        private decimal _AbonoActual;
        public decimal AbonoActual
        {
            get { return _AbonoActual; }
            set { SetProperty(ref _AbonoActual, value); }
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }

        private int _NumeroCuota;
        public int NumeroCuota
        {
            get => _NumeroCuota;
            set => SetProperty(ref _NumeroCuota, value);
        }

        private DateTime _FechaVencimiento;
        public DateTime FechaVencimiento
        {
            get => _FechaVencimiento;
            set => SetProperty(ref _FechaVencimiento, value);
        }

        private decimal _ValorCuota;
        public decimal ValorCuota
        {
            get => _ValorCuota;
            set => SetProperty(ref _ValorCuota, value);
        }

        private decimal _ValorAbonos;
        public decimal ValorAbonos
        {
            get => _ValorAbonos;
            set => SetProperty(ref _ValorAbonos, value);
        }

        private decimal _ValorDescuento;
        public decimal ValorDescuento
        {
            get => _ValorDescuento;
            set => SetProperty(ref _ValorDescuento, value);
        }

        private decimal _SaldoCuota;
        public decimal SaldoCuota
        {
            get => _SaldoCuota;
            set => SetProperty(ref _SaldoCuota, value);
        }

        /// <summary>
        /// Nullable, so a row can leave this unset, while FechaVencimiento always holds a date,
        /// DateTime.MinValue by default.
        /// </summary>
        private DateTime? _FechaUltimoAbono;
        public DateTime? FechaUltimoAbono
        {
            get => _FechaUltimoAbono;
            set => SetProperty(ref _FechaUltimoAbono, value);
        }

        private string _DocumentoUltimoAbono;
        public string DocumentoUltimoAbono
        {
            get => _DocumentoUltimoAbono;
            set => SetProperty(ref _DocumentoUltimoAbono, value);
        }

        private decimal _ValorCuotaMes;
        public decimal ValorCuotaMes
        {
            get => _ValorCuotaMes;
            set => SetProperty(ref _ValorCuotaMes, value);
        }

        private decimal _ValorCuotaAdicional;
        public decimal ValorCuotaAdicional
        {
            get => _ValorCuotaAdicional;
            set => SetProperty(ref _ValorCuotaAdicional, value);
        }

        /// <summary>
        /// A separate stored total, not summed from ValorDescuento by this class.
        /// </summary>
        private decimal _ValorDescuentoAcumulado;
        public decimal ValorDescuentoAcumulado
        {
            get => _ValorDescuentoAcumulado;
            set => SetProperty(ref _ValorDescuentoAcumulado, value);
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }
    }
}
