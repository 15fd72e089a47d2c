/*
 * Holds one accounting detail line of a posted batch in a flat layout. It carries batch and
 * voucher identifiers, a date split into separate year, month and day parts, the account,
 * third-party values, ccosto and sccosto, cross-reference values, and debit and credit amounts.
 * Each property stores to its backing field through the inherited SetProperty, and none is derived
 * from another. As a result, the class never balances debits against credits or validates the date
 * parts.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SysCafe : BaseModel
    {
        #region Atributos
        /// <summary>
        /// The batch id is a non-nullable decimal, so a new instance starts with 0m until it is
        /// assigned.
        /// </summary>
        private decimal _NumIdLote;
        private string _Libro;
        private string _StrCodigoComprobante;
        private decimal _NumeroDocumento;
        private Nullable<int> _IntIdYear;
        /// <summary>
        /// The date is kept as three separate nullable ints, so any part can be missing on its own.
        /// Nothing checks that they form a real date, so IntIdMes = 13 or IntIdDia = 31 with
        /// IntIdMes = 2 are stored as given.
        /// </summary>
        private Nullable<int> _IntIdMes;
        private Nullable<int> _IntIdDia;
        private string _StrDetalle;
        private string _Anulado;
        private string _StrCuenta;
        private string _StrNit;
        /// <summary>
        /// ccosto and sccosto are the only lowercase members here; nameof passes that exact casing
        /// to SetProperty, so any match on the property name by string must use it.
        /// </summary>
        private string _ccosto;
        private string _sccosto;
        private string _IdDocumentoCruce;
        private string _Cuota;
        private string _ArtRela;
        /// <summary>
        /// ArtCant is held as a string, not a number, so it is never summed or parsed in this
        /// class.
        /// </summary>
        private string _ArtCant;
        /// <summary>
        /// Debit and credit are separate nullable decimals, so a line may hold, for example, Debito
        /// = 150 and Credito = null. No member computes a net amount or treats null as 0.
        /// </summary>
        private Nullable<decimal> _Debito;
        private Nullable<decimal> _Credito;
        private string _NombreTercero;
        /// <summary>
        /// NumValorBase is also nullable, so a line with no base keeps null rather than 0m.
        /// </summary>
        private Nullable<decimal> _NumValorBase;
        #endregion

        #region Propiedades
        public decimal NumIdLote { get { return this._NumIdLote; } set { SetProperty(ref this._NumIdLote, value, nameof(NumIdLote)); } }
        public string Libro { get { return this._Libro; } set { SetProperty(ref this._Libro, value, nameof(Libro)); } }
        public string StrCodigoComprobante { get { return this._StrCodigoComprobante; } set { SetProperty(ref this._StrCodigoComprobante, value, nameof(StrCodigoComprobante)); } }
        public decimal NumeroDocumento { get { return this._NumeroDocumento; } set { SetProperty(ref this._NumeroDocumento, value, nameof(NumeroDocumento)); } }
        public Nullable<int> IntIdYear { get { return this._IntIdYear; } set { SetProperty(ref this._IntIdYear, value, nameof(IntIdYear)); } }
        public Nullable<int> IntIdMes { get { return this._IntIdMes; } set { SetProperty(ref this._IntIdMes, value, nameof(IntIdMes)); } }
        public Nullable<int> IntIdDia { get { return this._IntIdDia; } set { SetProperty(ref this._IntIdDia, value, nameof(IntIdDia)); } }
        public string StrDetalle { get { return this._StrDetalle; } set { SetProperty(ref this._StrDetalle, value, nameof(StrDetalle)); } }
        public string Anulado { get { return this._Anulado; } set { SetProperty(ref this._Anulado, value, nameof(Anulado)); } }
        public string StrCuenta { get { return this._StrCuenta; } set { SetProperty(ref this._StrCuenta, value, nameof(StrCuenta)); } }
        public string StrNit { get { return this._StrNit; } set { SetProperty(ref this._StrNit, value, nameof(StrNit)); } }
        public string ccosto { get { return this._ccosto; } set { SetProperty(ref this._ccosto, value, nameof(ccosto)); } }
        public string sccosto { get { return this._sccosto; } set { SetProperty(ref this._sccosto, value, nameof(sccosto)); } }
        public string IdDocumentoCruce { get { return this._IdDocumentoCruce; } set { SetProperty(ref this._IdDocumentoCruce, value, nameof(IdDocumentoCruce)); } }
        public string Cuota { get { return this._Cuota; } set { SetProperty(ref this._Cuota, value, nameof(Cuota)); } }
        public string ArtRela { get { return this._ArtRela; } set { SetProperty(ref this._ArtRela, value, nameof(ArtRela)); } }
        public string ArtCant { get { return this._ArtCant; } set { SetProperty(ref this._ArtCant, value, nameof(ArtCant)); } }
        public Nullable<decimal> Debito { get { return this._Debito; } set { SetProperty(ref this._Debito, value, nameof(Debito)); } }
        public Nullable<decimal> Credito { get { return this._Credito; } set { SetProperty(ref this._Credito, value, nameof(Credito)); } }
        public string NombreTercero { get { return this._NombreTercero; } set { SetProperty(ref this._NombreTercero, value, nameof(NombreTercero)); } }
        public Nullable<decimal> NumValorBase { get { return this._NumValorBase; } set { SetProperty(ref this._NumValorBase, value, nameof(NumValorBase)); } }
        #endregion
    }
}
