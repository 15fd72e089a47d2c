/*
 * Holds one administrative movement record as a flat set of backing fields. Each field is exposed
 * through a property whose getter returns the field and whose setter passes the field by
 * reference, the new value and the property's own name to the inherited SetProperty. No member
 * reads or combines another, so the properties can be set in any order, and the class adds no
 * rules beyond the field types.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Deriving from BaseModel is what makes SetProperty available to every setter below; without
    /// that base class none of them compiles.
    /// </summary>
    public class Merlin_vw_MovimWorldOfficeAdministrativo : BaseModel
    {
        #region Atributos
        private string _StrCodigo;
        private string _TipoDocumento;
        /// <summary>
        /// The document number is a plain decimal, unlike most numeric fields here, so an instance
        /// that was never assigned reads 0m, not null.
        /// </summary>
        private decimal _NumeroDocumento;
        private string _DocReferencia;
        /// <summary>
        /// The date is nullable, so a record without a date holds null rather than
        /// DateTime.MinValue.
        /// </summary>
        private Nullable<DateTime> _FechaDocumento;
        private string _Identificacion;
        /// <summary>
        /// Anulado and EsRetencion are strings, not bools, so any text assigned is stored exactly
        /// as given and no flag logic runs here.
        /// </summary>
        private string _Anulado;
        private string _StrObservacionConcepto;
        private string _Clasificacion;
        private Nullable<decimal> _Cantidad;
        private Nullable<decimal> _Base;
        private Nullable<decimal> _Tasa;
        private Nullable<decimal> _ValorImpuesto;
        private string _EsRetencion;
        private Nullable<decimal> _NumIdLote;
        private string _StrIdDocumento;
        #endregion

        #region Propiedades
        /// <summary>
        /// Passing nameof(StrCodigo) instead of a literal keeps the name handed to SetProperty in
        /// step if the property is renamed, and every setter in this class follows the same shape.
        /// </summary>
        public string StrCodigo { get { return this._StrCodigo; } set { SetProperty(ref this._StrCodigo, value, nameof(StrCodigo)); } }
        public string TipoDocumento { get { return this._TipoDocumento; } set { SetProperty(ref this._TipoDocumento, value, nameof(TipoDocumento)); } }
        public decimal NumeroDocumento { get { return this._NumeroDocumento; } set { SetProperty(ref this._NumeroDocumento, value, nameof(NumeroDocumento)); } }
        public string DocReferencia { get { return this._DocReferencia; } set { SetProperty(ref this._DocReferencia, value, nameof(DocReferencia)); } }
        public Nullable<DateTime> FechaDocumento { get { return this._FechaDocumento; } set { SetProperty(ref this._FechaDocumento, value, nameof(FechaDocumento)); } }
        public string Identificacion { get { return this._Identificacion; } set { SetProperty(ref this._Identificacion, value, nameof(Identificacion)); } }
        public string Anulado { get { return this._Anulado; } set { SetProperty(ref this._Anulado, value, nameof(Anulado)); } }
        public string StrObservacionConcepto { get { return this._StrObservacionConcepto; } set { SetProperty(ref this._StrObservacionConcepto, value, nameof(StrObservacionConcepto)); } }
        public string Clasificacion { get { return this._Clasificacion; } set { SetProperty(ref this._Clasificacion, value, nameof(Clasificacion)); } }
        public Nullable<decimal> Cantidad { get { return this._Cantidad; } set { SetProperty(ref this._Cantidad, value, nameof(Cantidad)); } }
        public Nullable<decimal> Base { get { return this._Base; } set { SetProperty(ref this._Base, value, nameof(Base)); } }
        public Nullable<decimal> Tasa { get { return this._Tasa; } set { SetProperty(ref this._Tasa, value, nameof(Tasa)); } }
        public Nullable<decimal> ValorImpuesto { get { return this._ValorImpuesto; } set { SetProperty(ref this._ValorImpuesto, value, nameof(ValorImpuesto)); } }
        public string EsRetencion { get { return this._EsRetencion; } set { SetProperty(ref this._EsRetencion, value, nameof(EsRetencion)); } }
        public Nullable<decimal> NumIdLote { get { return this._NumIdLote; } set { SetProperty(ref this._NumIdLote, value, nameof(NumIdLote)); } }
        public string StrIdDocumento { get { return this._StrIdDocumento; } set { SetProperty(ref this._StrIdDocumento, value, nameof(StrIdDocumento)); } }
        #endregion
    }
}
