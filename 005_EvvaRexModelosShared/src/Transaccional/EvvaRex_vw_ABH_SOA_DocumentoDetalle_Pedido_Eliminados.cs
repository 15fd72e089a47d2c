/*
 * Holds one detail line as a flat set of values, with no logic of its own. Each property's getter
 * returns its private field directly, and its setter passes that field by reference to
 * SetProperty, which is inherited from BaseModel. Nothing is checked, defaulted or derived here,
 * so values come back exactly as they were set. Any behaviour tied to assignment comes from
 * BaseModel, and it runs only when a value goes through a property setter, not when a field is
 * written directly.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido_Eliminados : BaseModel
    {
        #region Variables
        private string _StrIdDocumento;
        private decimal _NumIdConcepto;
        private decimal _NumIdTercero;
        private int _IntIdLista;
        private decimal _NumIdConceptoEmpaque;
        private decimal _NumIdPrecio;
        private decimal _NumValorFacturacion;
        /// <summary>
        /// NumCantidadPorEmpaque and NumCantidad are stored side by side, and no product or other
        /// relation between them is kept or checked here.
        /// </summary>
        private decimal _NumCantidadPorEmpaque;
        private decimal _NumCantidad;
        private int _IntIdUm;
        private decimal _NumIdTransaccion;
        private string _StrObservacionConcepto;
        private decimal _NumValor;
        /// <summary>
        /// Nullable, so a line with no tax amount keeps null rather than 0; arithmetic lifts the
        /// null, so NumValor + NumValorImpuesto with NumValor 100 and a null tax gives null, not
        /// 100, unless a fallback such as NumValorImpuesto ?? 0 is used.
        /// </summary>
        private decimal? _NumValorImpuesto;
        private bool _BitGenerarOPAlvender;
        /// <summary>
        /// Nullable, so null and 0 are different states; reading .Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        private int? _IntIdTiempo;
        /// <summary>
        /// Stored as given: nothing here computes SubTotal from NumValor, NumCantidad or
        /// NumValorImpuesto, so keeping them consistent rests with whoever fills the object.
        /// </summary>
        private decimal? _SubTotal;
        /// <summary>
        /// A short holds -32768 to 32767; an int cast into it wraps in an unchecked context, so
        /// (short)40000 becomes -25536.
        /// </summary>
        private short _IntIdCEN;
        /// <summary>
        /// A plain int that the class never changes by itself; it moves only when a caller sets it.
        /// </summary>
        private int _Version;
        #endregion

        #region Propiedades
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        public decimal NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }
        public int IntIdLista
        {
            get { return _IntIdLista; }
            set { SetProperty(ref _IntIdLista, value); }
        }
        public decimal NumIdConceptoEmpaque
        {
            get { return _NumIdConceptoEmpaque; }
            set { SetProperty(ref _NumIdConceptoEmpaque, value); }
        }
        public decimal NumIdPrecio
        {
            get { return _NumIdPrecio; }
            set { SetProperty(ref _NumIdPrecio, value); }
        }
        public decimal NumValorFacturacion
        {
            get { return _NumValorFacturacion; }
            set { SetProperty(ref _NumValorFacturacion, value); }
        }
        public decimal NumCantidadPorEmpaque
        {
            get { return _NumCantidadPorEmpaque; }
            set { SetProperty(ref _NumCantidadPorEmpaque, value); }
        }
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }
        public int IntIdUm
        {
            get { return _IntIdUm; }
            set { SetProperty(ref _IntIdUm, value); }
        }
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value); }
        }
        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { SetProperty(ref _StrObservacionConcepto, value); }
        }
        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }
        public decimal? NumValorImpuesto
        {
            get { return _NumValorImpuesto; }
            set { SetProperty(ref _NumValorImpuesto, value); }
        }
        public bool BitGenerarOPAlvender
        {
            get { return _BitGenerarOPAlvender; }
            set { SetProperty(ref _BitGenerarOPAlvender, value); }
        }
        public int? IntIdTiempo
        {
            get { return _IntIdTiempo; }
            set { SetProperty(ref _IntIdTiempo, value); }
        }
        public decimal? SubTotal
        {
            get { return _SubTotal; }
            set { SetProperty(ref _SubTotal, value); }
        }
        public short IntIdCEN
        {
            get { return _IntIdCEN; }
            set { SetProperty(ref _IntIdCEN, value); }
        }
        public int Version
        {
            get { return _Version; }
            set { SetProperty(ref _Version, value); }
        }
        #endregion
    }
}
