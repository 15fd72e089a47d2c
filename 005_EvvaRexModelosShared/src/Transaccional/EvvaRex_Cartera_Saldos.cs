/*
 * Holds one entry's balance figures for the ids in NumIdTercero and NumIdConcepto. The figures are
 * items, taxes, commercial discount, retention, deductions, ValorNotasCr, ValorNotasDb, payments
 * and the current balance, plus a ceiling in ValorMaximoAbonar and the total applied. The class
 * serves as an ICarteraSaldos through these properties. Every stored value goes through the base
 * class's SetProperty, and none of the figures is computed from the others in this class. The four
 * object references, to Merlin_ConceptosFacturacion, to Merlin_Contratos twice and to
 * Merlin_MovimientoDocumentosFacturacion_Enc, are marked SQLite.Ignore, so sqlite-net leaves them
 * out of the table.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Cartera_Saldos : BaseModel, ICarteraSaldos
    {
        /// <summary>
        /// The two ...EstaTransaccion values are fixed at zero: each getter always returns 0, and
        /// each setter discards the value it is given and stores 0 in the field. Any amount
        /// assigned to them is lost, and readers always see 0, never null, despite the nullable
        /// type.
        /// </summary>
        private decimal? _ValorItemsEstaTransaccion;
        public decimal? ValorItemsEstaTransaccion
        {
            get { return 0m; }
            set { SetProperty(ref _ValorItemsEstaTransaccion, 0m); }
        }

        private decimal? _ValorRetencionesDeduccionesEstaTransaccion;
        public decimal? ValorRetencionesDeduccionesEstaTransaccion
        {
            get { return 0m; }
            set { SetProperty(ref _ValorRetencionesDeduccionesEstaTransaccion, 0m); }
        }

        /// <summary>
        /// Not nullable, so a new instance reads 0 here until a value is assigned; TotalAplicado
        /// below is nullable and starts at null instead.
        /// </summary>
        private decimal _ValorMaximoAbonar;
        public decimal ValorMaximoAbonar
        {
            get { return _ValorMaximoAbonar; }
            set { SetProperty(ref _ValorMaximoAbonar, value); }
        }

        private decimal? _TotalAplicado;
        public decimal? TotalAplicado
        {
            get { return _TotalAplicado; }
            set { SetProperty(ref _TotalAplicado, value); }
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        private decimal _NumIdTercero;
        public decimal NumIdTercero
        {
            get => _NumIdTercero;
            set => SetProperty(ref _NumIdTercero, value);
        }

        /// <summary>
        /// Nullable, so an entry can leave this id unset, while NumIdTercero always holds a decimal
        /// that is 0 by default.
        /// </summary>
        private decimal? _NumIdTerceroVendedor;
        public decimal? NumIdTerceroVendedor
        {
            get => _NumIdTerceroVendedor;
            set => SetProperty(ref _NumIdTerceroVendedor, value);
        }

        private decimal _ValorItems;
        public decimal ValorItems
        {
            get => _ValorItems;
            set => SetProperty(ref _ValorItems, value);
        }

        private decimal _ValorImpuestos;
        public decimal ValorImpuestos
        {
            get => _ValorImpuestos;
            set => SetProperty(ref _ValorImpuestos, value);
        }

        private decimal _ValorDescuentoComercial;
        public decimal ValorDescuentoComercial
        {
            get => _ValorDescuentoComercial;
            set => SetProperty(ref _ValorDescuentoComercial, value);
        }

        private decimal _ValorRetencion;
        public decimal ValorRetencion
        {
            get => _ValorRetencion;
            set => SetProperty(ref _ValorRetencion, value);
        }

        private decimal _ValorDeducciones;
        public decimal ValorDeducciones
        {
            get => _ValorDeducciones;
            set => SetProperty(ref _ValorDeducciones, value);
        }

        private decimal _ValorNotasCr;
        public decimal ValorNotasCr
        {
            get => _ValorNotasCr;
            set => SetProperty(ref _ValorNotasCr, value);
        }

        private decimal _ValorNotasDb;
        public decimal ValorNotasDb
        {
            get => _ValorNotasDb;
            set => SetProperty(ref _ValorNotasDb, value);
        }

        private decimal _ValorAbonos;
        public decimal ValorAbonos
        {
            get => _ValorAbonos;
            set => SetProperty(ref _ValorAbonos, value);
        }

        /// <summary>
        /// Stored as assigned; changing ValorAbonos, ValorNotasCr or any other figure here does not
        /// update SaldoActual.
        /// </summary>
        private decimal _SaldoActual;
        public decimal SaldoActual
        {
            get => _SaldoActual;
            set => SetProperty(ref _SaldoActual, value);
        }

        private int _RubroCartera;
        public int RubroCartera
        {
            get => _RubroCartera;
            set => SetProperty(ref _RubroCartera, value);
        }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        /// <summary>
        /// Merlin_Contratos and Merlin_Contratos1 are two references of the same type with separate
        /// fields, so setting one leaves the other unchanged.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        private Merlin_Contratos _Merlin_Contratos1;
        [SQLite.Ignore]
        public virtual Merlin_Contratos Merlin_Contratos1
        {
            get => _Merlin_Contratos1;
            set => SetProperty(ref _Merlin_Contratos1, value);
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
