/*
 * A bindable balance record that implements ISaldoCartera and stores document, date, party and
 * amount fields through the inherited SetProperty. Two properties act as aliases. ValorActual
 * returns SaldoActual and its setter also assigns SaldoActual, and ValorAAplicar does the same
 * with ValorItemsEstaTransaccion. No code here computes the balance from the other amounts or
 * limits what is applied.
 */
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_Cartera_Saldos_AbonosParciales : Base.BaseModel, ISaldoCartera
    {
        private decimal _ValorActual;
        /// <summary>
        /// Example: setting ValorActual to 150 makes SaldoActual 150, and a later SaldoActual of 90
        /// makes ValorActual read 90. SaldoActual is assigned on every set, whatever SetProperty
        /// does with the backing field.
        /// </summary>
        public decimal ValorActual { get => this.SaldoActual; set { SetProperty(ref _ValorActual, value); this.SaldoActual = value; } }


        /// <summary>
        /// Example: setting ValorAAplicar to 40 stores 40 in ValorItemsEstaTransaccion, which the
        /// getter then returns. Because the value passed is never null, writing through this
        /// property always leaves ValorItemsEstaTransaccion with a value.
        /// </summary>
        private decimal _ValorAAplicar;
        /// <summary>
        /// Reading this returns zero while ValorItemsEstaTransaccion is null.
        /// </summary>
        public decimal ValorAAplicar { get => this.ValorItemsEstaTransaccion.GetValueOrDefault(); set { SetProperty(ref _ValorAAplicar, value); this.ValorItemsEstaTransaccion = value; } }

        private string _StrPrefijoDocumento;
        public string StrPrefijoDocumento { get => _StrPrefijoDocumento; set => SetProperty(ref _StrPrefijoDocumento, value); }
        private decimal _NumDocumentonumero;
        public decimal NumDocumentonumero { get => _NumDocumentonumero; set => SetProperty(ref _NumDocumentonumero, value); }
        private string _StrNombreUsuario;
        public string StrNombreUsuario { get => _StrNombreUsuario; set => SetProperty(ref _StrNombreUsuario, value); }
        private string _StrIdDocumento;
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        private string _StrDocReferenciaCompras;
        public string StrDocReferenciaCompras { get => _StrDocReferenciaCompras; set => SetProperty(ref _StrDocReferenciaCompras, value); }
        private int _IntIdmoneda;
        public int IntIdmoneda { get => _IntIdmoneda; set => SetProperty(ref _IntIdmoneda, value); }
        /// <summary>
        /// Both dates are nullable, so a missing document or due date stays null instead of
        /// becoming a default DateTime.
        /// </summary>
        private DateTime? _DatFechaDocumento;
        public DateTime? DatFechaDocumento { get => _DatFechaDocumento; set => SetProperty(ref _DatFechaDocumento, value); }
        private DateTime? _DatFechaVencimiento;
        public DateTime? DatFechaVencimiento { get => _DatFechaVencimiento; set => SetProperty(ref _DatFechaVencimiento, value); }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto { get => _StrDescripcionConcepto; set => SetProperty(ref _StrDescripcionConcepto, value); }
        /// <summary>
        /// NumIdTercero always holds a number, zero by default, while NumIdTerceroVendedor can be
        /// absent.
        /// </summary>
        private decimal _NumIdTercero;
        public decimal NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }
        private decimal? _NumIdTerceroVendedor;
        public decimal? NumIdTerceroVendedor { get => _NumIdTerceroVendedor; set => SetProperty(ref _NumIdTerceroVendedor, value); }
        /// <summary>
        /// ValorItems through ValorAbonos are stored as given; the class does not combine them into
        /// SaldoActual.
        /// </summary>
        private decimal _ValorItems;
        public decimal ValorItems { get => _ValorItems; set => SetProperty(ref _ValorItems, value); }
        private decimal _ValorImpuestos;
        public decimal ValorImpuestos { get => _ValorImpuestos; set => SetProperty(ref _ValorImpuestos, value); }
        private decimal _ValorDescuentoComercial;
        public decimal ValorDescuentoComercial { get => _ValorDescuentoComercial; set => SetProperty(ref _ValorDescuentoComercial, value); }
        private decimal _ValorRetencion;
        public decimal ValorRetencion { get => _ValorRetencion; set => SetProperty(ref _ValorRetencion, value); }
        private decimal _ValorDeducciones;
        public decimal ValorDeducciones { get => _ValorDeducciones; set => SetProperty(ref _ValorDeducciones, value); }
        private decimal _ValorNotasCr;
        public decimal ValorNotasCr { get => _ValorNotasCr; set => SetProperty(ref _ValorNotasCr, value); }
        private decimal _ValorNotasDb;
        public decimal ValorNotasDb { get => _ValorNotasDb; set => SetProperty(ref _ValorNotasDb, value); }
        private decimal _ValorAbonos;
        public decimal ValorAbonos { get => _ValorAbonos; set => SetProperty(ref _ValorAbonos, value); }
        /// <summary>
        /// SaldoActual is the storage behind ValorActual, so changing either name changes what both
        /// return.
        /// </summary>
        private decimal _SaldoActual;
        public decimal SaldoActual { get => _SaldoActual; set => SetProperty(ref _SaldoActual, value); }
        private int _RubroCartera;
        public int RubroCartera { get => _RubroCartera; set => SetProperty(ref _RubroCartera, value); }
        private decimal? _ValorItemsEstaTransaccion;
        /// <summary>
        /// When this is null, the ValorAAplicar getter returns zero.
        /// </summary>
        public decimal? ValorItemsEstaTransaccion { get => _ValorItemsEstaTransaccion; set => SetProperty(ref _ValorItemsEstaTransaccion, value); }
        /// <summary>
        /// Unlike ValorItemsEstaTransaccion, this nullable amount has no alias property reading it
        /// here.
        /// </summary>
        private decimal? _ValorRetencionesDeduccionesEstaTransaccion;
        public decimal? ValorRetencionesDeduccionesEstaTransaccion { get => _ValorRetencionesDeduccionesEstaTransaccion; set => SetProperty(ref _ValorRetencionesDeduccionesEstaTransaccion, value); }
        private string _StrNitUsuario;
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty(ref _StrNitUsuario, value); }
        private bool _BitAfectaCuentasxCobrar;
        public bool BitAfectaCuentasxCobrar { get => _BitAfectaCuentasxCobrar; set => SetProperty(ref _BitAfectaCuentasxCobrar, value); }
        /// <summary>
        /// ValorMaximoAbonar is stored only; nothing here keeps ValorAAplicar or TotalAplicado at
        /// or below it.
        /// </summary>
        private decimal _ValorMaximoAbonar;
        public decimal ValorMaximoAbonar { get => _ValorMaximoAbonar; set => SetProperty(ref _ValorMaximoAbonar, value); }
        /// <summary>
        /// TotalAplicado is nullable and separate from ValorAAplicar; this class derives neither
        /// one from the other.
        /// </summary>
        private decimal? _TotalAplicado;
        public decimal? TotalAplicado { get => _TotalAplicado; set => SetProperty(ref _TotalAplicado, value); }
        private int? _NumCuotasCuentaCorriente;
        public int? NumCuotasCuentaCorriente { get => _NumCuotasCuentaCorriente; set => SetProperty(ref _NumCuotasCuentaCorriente, value); }
        private int? _IntIdConceptoTransaccional;
        public int? IntIdConceptoTransaccional { get => _IntIdConceptoTransaccional; set => SetProperty(ref _IntIdConceptoTransaccional, value); }
    }
}
