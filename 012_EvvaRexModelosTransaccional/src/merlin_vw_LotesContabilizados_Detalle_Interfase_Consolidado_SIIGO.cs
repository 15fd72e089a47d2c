/*
 * Holds a flat set of accounting-entry fields: batch and voucher identifiers, account, amount,
 * document dates split into parts, cost centres, supplier document data, and a cross document with
 * its due date. Each property keeps its value in a private backing field and passes every
 * assignment to BaseModel.SetProperty, so the base class's change handling applies the same way to
 * all of them. No property derives, validates or links values; the class only carries them.
 */
using System.Data.Entity;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Transaccional
{
    public class merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SIIGO : BaseModel
    {

        #region Constructor

        /// <summary>
        /// Sets nothing, so strings and nullable values start as null and Secuencia starts at 0.
        /// </summary>
        public merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SIIGO() { }

        #endregion

        #region Properties

        /// <summary>
        /// Nullable, like most value properties here, so null marks a value that was never
        /// supplied.
        /// </summary>
        private decimal? _numIdLote;
        public decimal? NumIdLote
        {
            get { return this._numIdLote; }
            set { SetProperty(ref _numIdLote, value); }
        }
        private string _tipoComprobante;
        public string TipoComprobante
        {
            get { return this._tipoComprobante; }
            set { SetProperty(ref _tipoComprobante, value); }
        }
        private string _codigoComprobante;
        public string CodigoComprobante
        {
            get { return this._codigoComprobante; }
            set { SetProperty(ref _codigoComprobante, value); }
        }
        /// <summary>
        /// Held as a decimal, so a document number such as 1500 is stored as 1500m; null means
        /// there is none.
        /// </summary>
        private decimal? _numDocumentonumero;
        public decimal? NumDocumentonumero
        {
            get { return this._numDocumentonumero; }
            set { SetProperty(ref _numDocumentonumero, value); }
        }
        private string _strCuenta;
        public string StrCuenta
        {
            get { return this._strCuenta; }
            set { SetProperty(ref _strCuenta, value); }
        }
        /// <summary>
        /// Stored exactly as given. No setter in this class checks the content or length of a
        /// string.
        /// </summary>
        private string _strIdCrDb;
        public string StrIdCrDb
        {
            get { return this._strIdCrDb; }
            set { SetProperty(ref _strIdCrDb, value); }
        }
        /// <summary>
        /// A decimal keeps amounts exact: 0.1 plus 0.2 gives 0.3, where double would give
        /// 0.30000000000000004.
        /// </summary>
        private decimal? _numValor;
        public decimal? NumValor
        {
            get { return this._numValor; }
            set { SetProperty(ref _numValor, value); }
        }
        /// <summary>
        /// The document date is split over three nullable ints that are set independently. A year
        /// can be present while month and day are null, and a month of 13 is stored unchecked.
        /// </summary>
        private int? _anioDocumento;
        public int? AnioDocumento
        {
            get { return this._anioDocumento; }
            set { SetProperty(ref _anioDocumento, value); }
        }
        private int? _mesDocumento;
        public int? MesDocumento
        {
            get { return this._mesDocumento; }
            set { SetProperty(ref _mesDocumento, value); }
        }
        private int? _diaDocumento;
        public int? DiaDocumento
        {
            get { return this._diaDocumento; }
            set { SetProperty(ref _diaDocumento, value); }
        }
        /// <summary>
        /// Seller, city and zone codes are strings, so leading zeros, as in 007, survive.
        /// </summary>
        private string _codigoVendedor;
        public string CodigoVendedor
        {
            get { return this._codigoVendedor; }
            set { SetProperty(ref _codigoVendedor, value); }
        }
        private string _codigoCiudad;
        public string CodigoCiudad
        {
            get { return this._codigoCiudad; }
            set { SetProperty(ref _codigoCiudad, value); }
        }
        private string _codigoZona;
        public string CodigoZona
        {
            get { return this._codigoZona; }
            set { SetProperty(ref _codigoZona, value); }
        }
        /// <summary>
        /// The only value-type property here that is not nullable, so it reads 0 until assigned and
        /// cannot express a missing value.
        /// </summary>
        private int _secuencia;
        public int Secuencia
        {
            get { return this._secuencia; }
            set { SetProperty(ref _secuencia, value); }
        }
        /// <summary>
        /// Cost centre and sub cost centre are separate strings, and either can be null on its own.
        /// </summary>
        private string _strCodigoCentroDeCostos;
        public string StrCodigoCentroDeCostos
        {
            get { return this._strCodigoCentroDeCostos; }
            set { SetProperty(ref _strCodigoCentroDeCostos, value); }
        }
        private string _subCentroDeCostos;
        public string SubCentroDeCostos
        {
            get { return this._subCentroDeCostos; }
            set { SetProperty(ref _subCentroDeCostos, value); }
        }
        private string _strNitUsuario;
        public string StrNitUsuario
        {
            get { return this._strNitUsuario; }
            set { SetProperty(ref _strNitUsuario, value); }
        }
        /// <summary>
        /// Plain string, stored as given.
        /// </summary>
        private string _expr1;
        public string Expr1
        {
            get { return this._expr1; }
            set { SetProperty(ref _expr1, value); }
        }
        private string _strDetalle;
        public string StrDetalle
        {
            get { return this._strDetalle; }
            set { SetProperty(ref _strDetalle, value); }
        }
        private string _cheque;
        public string Cheque
        {
            get { return this._cheque; }
            set { SetProperty(ref _cheque, value); }
        }
        private string _comprobanteAnulado;
        public string ComprobanteAnulado
        {
            get { return this._comprobanteAnulado; }
            set { SetProperty(ref _comprobanteAnulado, value); }
        }
        private string _motivoDevolucion;
        public string MotivoDevolucion
        {
            get { return this._motivoDevolucion; }
            set { SetProperty(ref _motivoDevolucion, value); }
        }
        private string _formaPago;
        public string FormaPago
        {
            get { return this._formaPago; }
            set { SetProperty(ref _formaPago, value); }
        }
        /// <summary>
        /// The supplier document's number and its prefix are kept in separate properties, and
        /// nothing here joins them.
        /// </summary>
        private decimal? _numeroDocProveedor;
        public decimal? NumeroDocProveedor
        {
            get { return this._numeroDocProveedor; }
            set { SetProperty(ref _numeroDocProveedor, value); }
        }
        private string _prefijoDocProveedor;
        public string PrefijoDocProveedor
        {
            get { return this._prefijoDocProveedor; }
            set { SetProperty(ref _prefijoDocProveedor, value); }
        }
        /// <summary>
        /// A year and month pair held apart from AnioDocumento and MesDocumento. No code here keeps
        /// the two pairs in agreement.
        /// </summary>
        private int? _intIdYear;
        public int? IntIdYear
        {
            get { return this._intIdYear; }
            set { SetProperty(ref _intIdYear, value); }
        }
        private int? _intIdMes;
        public int? IntIdMes
        {
            get { return this._intIdMes; }
            set { SetProperty(ref _intIdMes, value); }
        }
        private int? _diaDocProveedor;
        public int? DiaDocProveedor
        {
            get { return this._diaDocProveedor; }
            set { SetProperty(ref _diaDocProveedor, value); }
        }
        /// <summary>
        /// The cross document is described by a combined type-and-voucher string plus a separate
        /// decimal number in NumeroDocumentoCruce.
        /// </summary>
        private string _tipoYComprobanteCruce;
        public string TipoYComprobanteCruce
        {
            get { return this._tipoYComprobanteCruce; }
            set { SetProperty(ref _tipoYComprobanteCruce, value); }
        }
        private decimal? _numeroDocumentoCruce;
        public decimal? NumeroDocumentoCruce
        {
            get { return this._numeroDocumentoCruce; }
            set { SetProperty(ref _numeroDocumentoCruce, value); }
        }
        /// <summary>
        /// Nullable int, so an entry with no due-date sequence holds null rather than 0.
        /// </summary>
        private int? _numeroDeVencimiento;
        public int? NumeroDeVencimiento
        {
            get { return this._numeroDeVencimiento; }
            set { SetProperty(ref _numeroDeVencimiento, value); }
        }
        /// <summary>
        /// The cross document's due date is split into year, month and day like the document date,
        /// with the same lack of range checks.
        /// </summary>
        private int? _anioVenceDocCruce;
        public int? AnioVenceDocCruce
        {
            get { return this._anioVenceDocCruce; }
            set { SetProperty(ref _anioVenceDocCruce, value); }
        }
        private int? _mesVenceDocCruce;
        public int? MesVenceDocCruce
        {
            get { return this._mesVenceDocCruce; }
            set { SetProperty(ref _mesVenceDocCruce, value); }
        }
        private int? _diaVenceDocCruce;
        public int? DiaVenceDocCruce
        {
            get { return this._diaVenceDocCruce; }
            set { SetProperty(ref _diaVenceDocCruce, value); }
        }
        #endregion

    }
}
