/*
 * Holds the totals of one engine document for binding. Each numeric total is a private field
 * behind a property whose setter goes through BaseModel.SetProperty, and the Str* members are
 * plain auto-properties that hold printable texts. Nothing in this class computes a total: callers
 * write each number and, separately, its text, so a number and its Str* copy match only when the
 * caller writes both.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Engine
{
    /// <summary>
    /// Totals of an engine document: items, taxes, deductions, withholdings, discounts, freight and
    /// the document total, the debit/credit sums of accounting documents and the amounts reported
    /// in the electronic invoice.
    /// </summary>
    public class EngineTotals : BaseModel
    {
        /// <summary>
        /// The backing fields are written only through the setters, so every change passes
        /// SetProperty; assigning a field directly would bypass it.
        /// </summary>
        private decimal _ValorItems;
        private decimal _ValorImpuestos;
        private decimal _BaseImpuestos;
        private decimal _ValorDeducciones;
        private decimal _ValorRetenciones;
        private decimal _ValorDescuentosComerciales;
        private decimal _ValorOtrosDescuentos;
        private decimal _BaseAIU;
        private decimal _Fletes;
        private decimal _ValorOtrosMovimientos;
        private decimal _AjusteAlPeso;
        private decimal _ValorTotal;
        private decimal _CostoTotal;
        private decimal _Cantidad;
        private decimal _TotalDebito;
        private decimal _TotalCredito;
        /// <summary>
        /// Of these four amounts, only AllowanceTotalAmount and PayableAmount have a text
        /// (StrAllowanceTotalAmount and StrPayableAmount). ChargeTotalAmount and PrePaidAmount have
        /// none.
        /// </summary>
        private decimal _AllowanceTotalAmount;
        private decimal _ChargeTotalAmount;
        private decimal _PrePaidAmount;
        private decimal _PayableAmount;

        public decimal ValorItems { get => _ValorItems; set => SetProperty(ref _ValorItems, value); }
        public decimal ValorImpuestos { get => _ValorImpuestos; set => SetProperty(ref _ValorImpuestos, value); }
        public decimal BaseImpuestos { get => _BaseImpuestos; set => SetProperty(ref _BaseImpuestos, value); }
        public decimal ValorDeducciones { get => _ValorDeducciones; set => SetProperty(ref _ValorDeducciones, value); }
        public decimal ValorRetenciones { get => _ValorRetenciones; set => SetProperty(ref _ValorRetenciones, value); }
        public decimal ValorDescuentosComerciales { get => _ValorDescuentosComerciales; set => SetProperty(ref _ValorDescuentosComerciales, value); }
        public decimal ValorOtrosDescuentos { get => _ValorOtrosDescuentos; set => SetProperty(ref _ValorOtrosDescuentos, value); }
        public decimal BaseAIU { get => _BaseAIU; set => SetProperty(ref _BaseAIU, value); }
        public decimal Fletes { get => _Fletes; set => SetProperty(ref _Fletes, value); }
        public decimal ValorOtrosMovimientos { get => _ValorOtrosMovimientos; set => SetProperty(ref _ValorOtrosMovimientos, value); }
        public decimal AjusteAlPeso { get => _AjusteAlPeso; set => SetProperty(ref _AjusteAlPeso, value); }
        /// <summary>
        /// The document total; it has no text member, unlike VentaTotal and PayableAmount.
        /// </summary>
        public decimal ValorTotal { get => _ValorTotal; set => SetProperty(ref _ValorTotal, value); }
        public decimal CostoTotal { get => _CostoTotal; set => SetProperty(ref _CostoTotal, value); }
        /// <summary>
        /// Decimal, so fractional quantities are held as given.
        /// </summary>
        public decimal Cantidad { get => _Cantidad; set => SetProperty(ref _Cantidad, value); }
        /// <summary>
        /// Debit and credit sums of accounting documents. The cash sums further down are kept apart
        /// in TotalDebitoCaja and TotalCreditoCaja.
        /// </summary>
        public decimal TotalDebito { get => _TotalDebito; set => SetProperty(ref _TotalDebito, value); }
        public decimal TotalCredito { get => _TotalCredito; set => SetProperty(ref _TotalCredito, value); }
        public decimal AllowanceTotalAmount { get => _AllowanceTotalAmount; set => SetProperty(ref _AllowanceTotalAmount, value); }
        public decimal ChargeTotalAmount { get => _ChargeTotalAmount; set => SetProperty(ref _ChargeTotalAmount, value); }
        public decimal PrePaidAmount { get => _PrePaidAmount; set => SetProperty(ref _PrePaidAmount, value); }
        public decimal PayableAmount { get => _PayableAmount; set => SetProperty(ref _PayableAmount, value); }

        // Footer discount rate and cash (caja) sums of the document.
        private decimal _PorcentajeDescuentoPiePagina;
        /// <summary>
        /// These cash sums are separate from TotalDebito and TotalCredito, and ValorCaja is not
        /// derived from them here.
        /// </summary>
        private decimal _TotalDebitoCaja;
        private decimal _TotalCreditoCaja;
        private decimal _ValorCaja;
        public decimal PorcentajeDescuentoPiePagina { get => _PorcentajeDescuentoPiePagina; set => SetProperty(ref _PorcentajeDescuentoPiePagina, value); }
        public decimal TotalDebitoCaja { get => _TotalDebitoCaja; set => SetProperty(ref _TotalDebitoCaja, value); }
        public decimal TotalCreditoCaja { get => _TotalCreditoCaja; set => SetProperty(ref _TotalCreditoCaja, value); }
        public decimal ValorCaja { get => _ValorCaja; set => SetProperty(ref _ValorCaja, value); }

        // Electronic invoice totals and their printed texts.
        private decimal _IvaTotal;
        /// <summary>
        /// IvaTotal and ImpuestoConsumo are kept apart from ValorImpuestos and ImpuestosTotal, and
        /// none of them is derived from the others in this class.
        /// </summary>
        public decimal IvaTotal { get => _IvaTotal; set => SetProperty(ref _IvaTotal, value); }
        private decimal _ImpuestoConsumo;
        public decimal ImpuestoConsumo { get => _ImpuestoConsumo; set => SetProperty(ref _ImpuestoConsumo, value); }
        private decimal _ValorBruto;
        public decimal ValorBruto { get => _ValorBruto; set => SetProperty(ref _ValorBruto, value); }
        /// <summary>
        /// ValorBruto and VentaTotal are separate from ValorItems and ValorTotal. Nothing here
        /// links them, so each must be written on its own.
        /// </summary>
        private decimal _VentaTotal;
        public decimal VentaTotal { get => _VentaTotal; set => SetProperty(ref _VentaTotal, value); }
        /// <summary>
        /// ReteIcatotal, ReteFuenteTotal and ReteIvaTotal are not summed into ValorRetenciones
        /// here; each one is written on its own.
        /// </summary>
        private decimal _ReteIcatotal;
        public decimal ReteIcatotal { get => _ReteIcatotal; set => SetProperty(ref _ReteIcatotal, value); }
        private decimal _ReteFuenteTotal;
        public decimal ReteFuenteTotal { get => _ReteFuenteTotal; set => SetProperty(ref _ReteFuenteTotal, value); }
        private decimal _ReteIvaTotal;
        public decimal ReteIvaTotal { get => _ReteIvaTotal; set => SetProperty(ref _ReteIvaTotal, value); }
        /// <summary>
        /// Its printed text is StrAnticipo, not StrNumAnticipo, so a search by name does not pair
        /// the two.
        /// </summary>
        private decimal _NumAnticipo;
        public decimal NumAnticipo { get => _NumAnticipo; set => SetProperty(ref _NumAnticipo, value); }
        private decimal _ImpuestosTotal;
        public decimal ImpuestosTotal { get => _ImpuestosTotal; set => SetProperty(ref _ImpuestosTotal, value); }
        private decimal _Credito;
        public decimal Credito { get => _Credito; set => SetProperty(ref _Credito, value); }
        private decimal _OtrosCargos;
        public decimal OtrosCargos { get => _OtrosCargos; set => SetProperty(ref _OtrosCargos, value); }
        /// <summary>
        /// The texts start as string.Empty, so an unset text reads as empty rather than null.
        /// Unlike the numbers, they do not go through SetProperty.
        /// </summary>
        public string StrAllowanceTotalAmount { get; set; } = string.Empty;
        public string StrIvaTotal { get; set; } = string.Empty;
        public string StrImpuestoConsumo { get; set; } = string.Empty;
        public string StrValorBruto { get; set; } = string.Empty;
        public string StrVentaTotal { get; set; } = string.Empty;
        public string StrReteIcatotal { get; set; } = string.Empty;
        public string StrReteFuenteTotal { get; set; } = string.Empty;
        public string StrReteIvaTotal { get; set; } = string.Empty;
        public string StrAnticipo { get; set; } = string.Empty;
        public string StrImpuestosTotal { get; set; } = string.Empty;
        public string StrCredito { get; set; } = string.Empty;
        public string StrOtrosCargos { get; set; } = string.Empty;
        /// <summary>
        /// StrAllowanceTotalAmount, at the top of this list, is the only other text for an amount
        /// from the first block of totals.
        /// </summary>
        public string StrPayableAmount { get; set; } = string.Empty;
    }
}
