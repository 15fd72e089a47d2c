/*
 * Holds one line assigned to a diner at a table for billing: table and diner ids, the concept, a
 * reference transaction and document, quantities, a discount percentage, the generating user and a
 * typed-in billing value. Properties only store and return their backing fields through the
 * inherited SetProperty. Nothing here totals quantities or applies the discount.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_mesas_Base_Facturacion_AsignadosComensal : BaseModel
    {
        #region Atributos
        /// <summary>
        /// The table and diner ids are plain ints, so an unset instance reports 0 for both.
        /// </summary>
        private int _IntIdmesa;
        private decimal _NumIdConcepto;
        /// <summary>
        /// The quantity and gift quantity are nullable, so null and 0 stay distinct, and no code
        /// here subtracts one from the other.
        /// </summary>
        private Nullable<decimal> _NumCantidad;
        private decimal _NumIdTransaccionReferencia;
        private Nullable<decimal> _NumCantidadObsequio;
        private int _IntIdComensal;
        private string _StrIdDocumentoReferencia;
        /// <summary>
        /// The discount is kept exactly as assigned; this class does not check it against any range
        /// or apply it to an amount.
        /// </summary>
        private Nullable<decimal> _NumPorcentajeDescuento;
        private string _StrUsuarioGeneraVendedor;
        private Nullable<decimal> _NumValorFacturacionDigitado;
        #endregion

        #region Propiedades
        public int IntIdmesa { get { return this._IntIdmesa; } set { SetProperty(ref this._IntIdmesa, value, nameof(IntIdmesa)); } }
        public decimal NumIdConcepto { get { return this._NumIdConcepto; } set { SetProperty(ref this._NumIdConcepto, value, nameof(NumIdConcepto)); } }
        public Nullable<decimal> NumCantidad { get { return this._NumCantidad; } set { SetProperty(ref this._NumCantidad, value, nameof(NumCantidad)); } }
        public decimal NumIdTransaccionReferencia { get { return this._NumIdTransaccionReferencia; } set { SetProperty(ref this._NumIdTransaccionReferencia, value, nameof(NumIdTransaccionReferencia)); } }
        public Nullable<decimal> NumCantidadObsequio { get { return this._NumCantidadObsequio; } set { SetProperty(ref this._NumCantidadObsequio, value, nameof(NumCantidadObsequio)); } }
        public int IntIdComensal { get { return this._IntIdComensal; } set { SetProperty(ref this._IntIdComensal, value, nameof(IntIdComensal)); } }
        public string StrIdDocumentoReferencia { get { return this._StrIdDocumentoReferencia; } set { SetProperty(ref this._StrIdDocumentoReferencia, value, nameof(StrIdDocumentoReferencia)); } }
        public Nullable<decimal> NumPorcentajeDescuento { get { return this._NumPorcentajeDescuento; } set { SetProperty(ref this._NumPorcentajeDescuento, value, nameof(NumPorcentajeDescuento)); } }
        public string StrUsuarioGeneraVendedor { get { return this._StrUsuarioGeneraVendedor; } set { SetProperty(ref this._StrUsuarioGeneraVendedor, value, nameof(StrUsuarioGeneraVendedor)); } }
        public Nullable<decimal> NumValorFacturacionDigitado { get { return this._NumValorFacturacionDigitado; } set { SetProperty(ref this._NumValorFacturacionDigitado, value, nameof(NumValorFacturacionDigitado)); } }
        #endregion
    }
}
