/*
 * A tax row tied to a Merlin_Movimientos_Pedidos line, shaped like the other tax rows but with a
 * single billing-concept link besides Merlin_ConceptosFacturacion_Impuesto. Stored values go
 * through BaseModel's SetProperty, and linked objects and procedure-only values are SQLite.Ignore.
 * Four IImpuestos members alias the row's own columns, so code that fills the procedure values is
 * editing the stored row at the same time.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;


namespace EvvaRex.Modelos.Shared.Transaccional

{
    public class Merlin_Movimientos_Pedidos_Impuestos : BaseModel,IImpuestos,IEntity
    {
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion_Impuesto;
        private decimal _NumIdTransaccion;
        private string _StrIdDocumento;
        private decimal _NumIdConcepto;
        /// <summary>
        /// Kept apart from NumIdConcepto, which Item aliases. No code here ties
        /// Merlin_ConceptosFacturacion_Impuesto to this id.
        /// </summary>
        private decimal _NumIdConcepto_Impuesto;
        private decimal _NumValor;
        private decimal _NumTasa;
        /// <summary>
        /// Stored as given: nothing here multiplies NumValor by NumTasa, so a caller that changes
        /// the base or the rate must update this too.
        /// </summary>
        private decimal _NumValorImpuesto;
        /// <summary>
        /// Null in either local-currency amount means unset, which differs from the non-nullable
        /// amounts that default to 0.
        /// </summary>
        private decimal? _ValorImpuestoMonedaLocal;
        private decimal? _BaseImpuestoMonedaLocal;
        private decimal _NumValorImpuestoObsequios;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_Movimientos_Pedidos _Merlin_Movimientos_Pedidos;

        #region Propiedades del Objeto IImpuestos

        /// <summary> Tipo de Impuesto </summary>
        public TiposDeImpuestos TipoImpuesto { get; set; }
        #endregion Propiedades del Objeto IImpuestos

        [SQLite.Ignore]
        public Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion_Impuesto { get => _Merlin_ConceptosFacturacion_Impuesto; set => SetProperty(ref _Merlin_ConceptosFacturacion_Impuesto, value); }
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public decimal NumIdConcepto_Impuesto { get => _NumIdConcepto_Impuesto; set => SetProperty(ref _NumIdConcepto_Impuesto, value); }
        public decimal NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }
        public decimal NumTasa { get => _NumTasa; set => SetProperty(ref _NumTasa, value); }
        public decimal NumValorImpuesto { get => _NumValorImpuesto; set => SetProperty(ref _NumValorImpuesto, value); }
        public decimal? ValorImpuestoMonedaLocal { get => _ValorImpuestoMonedaLocal; set => SetProperty(ref _ValorImpuestoMonedaLocal, value); }
        public decimal? BaseImpuestoMonedaLocal { get => _BaseImpuestoMonedaLocal; set => SetProperty(ref _BaseImpuestoMonedaLocal, value); }
        public decimal NumValorImpuestoObsequios { get => _NumValorImpuestoObsequios; set => SetProperty(ref _NumValorImpuestoObsequios, value); }

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        [SQLite.Ignore]
        public virtual Merlin_Movimientos_Pedidos Merlin_Movimientos_Pedidos { get => _Merlin_Movimientos_Pedidos; set => SetProperty(ref _Merlin_Movimientos_Pedidos, value); }

        #region Columnas de los procedimientos de impuestos ajustados (IImpuestos)
        /// <summary>
        /// The values the adjusted-tax procedures take. The document, item, movement and kind are
        /// the row's own (StrIdDocumento, NumIdConcepto, NumIdTransaccion, TipoImpuesto); the rest
        /// are set by whoever hands the row to a procedure. None is a column of the table.
        /// </summary>
        [SQLite.Ignore] public decimal Id { get; set; }
        /// <summary>
        /// Compania, Tercero and the other plain auto-properties here exist only on the object.
        /// They are not stored, so a row read back through the SQLite mapping holds their defaults,
        /// and they must be set before the row is handed on.
        /// </summary>
        [SQLite.Ignore] public int Compania { get; set; }
        [SQLite.Ignore] public decimal Tercero { get; set; }
        [SQLite.Ignore] public string Documento { get => StrIdDocumento; set => StrIdDocumento = value; }
        [SQLite.Ignore] public int ModuloOrigen { get; set; }
        [SQLite.Ignore] public int DocSubOrigen { get; set; }
        [SQLite.Ignore] public int NumLinea { get; set; }
        /// <summary>
        /// Through this alias the kind lives in TipoImpuesto, which bypasses SetProperty but,
        /// lacking SQLite.Ignore, stays in the SQLite mapping.
        /// </summary>
        [SQLite.Ignore] public TiposDeImpuestos Tipo { get => TipoImpuesto; set => TipoImpuesto = value; }
        [SQLite.Ignore] public string Clasificacion { get; set; }
        [SQLite.Ignore] public string Condicion { get; set; }
        /// <summary>
        /// Item has no storage of its own: writing it sets NumIdConcepto through SetProperty, the
        /// same as Documento and IdMovimiento do for their columns.
        /// </summary>
        [SQLite.Ignore] public decimal Item { get => NumIdConcepto; set => NumIdConcepto = value; }
        [SQLite.Ignore] public bool Afecta { get; set; }
        [SQLite.Ignore] public bool Activo { get; set; }
        [SQLite.Ignore] public bool Retenido { get; set; }
        [SQLite.Ignore] public decimal IdMovimiento { get => NumIdTransaccion; set => NumIdTransaccion = value; }
        #endregion
    }
}
