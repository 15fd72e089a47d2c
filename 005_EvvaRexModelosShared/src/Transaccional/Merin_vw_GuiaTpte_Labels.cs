/*
 * A flat set of label fields for one record: strings, decimals, an int and several nullable
 * numbers, each kept in its own private field. Every getter returns its field unchanged, and every
 * setter passes that field by reference, with the new value, to SetProperty from BaseModel. No
 * property reads or computes from another, so the object holds no shared state beyond its fields,
 * and properties can be set in any order.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merin_vw_GuiaTpte_Labels : BaseModel
    {

        #region  Declaraciones
        /// <summary>
        /// Each private field backs exactly one public property below, through both the getter and
        /// the ref passed to SetProperty. Pointing a property at the wrong field would make two
        /// properties alias each other.
        /// </summary>
        private string _StrIdDocumentoRemision;
        private decimal _NumIdEmpaque;
        private string _StrRazonSocial;
        private int _IntIdEmpaqueTransporte;
        private decimal _NumIdConcepto;
        private string _StrNombreEstandarizado;
        private string _StrNombreResumido;
        private string _StrCodigoGenerico;
        private string _StrNombrePopular;
        private string _StrGuiaMasterAerea;
        private string _StrGuiaHijaAerea;
        private string _StrAliasNitTercero;
        private decimal _NumDocumentonumero;
        /// <summary>
        /// NumCantidad is decimal?, so it can read null when never set. NumIdEmpaque, NumIdConcepto
        /// and NumDocumentonumero are plain decimal and read 0 in that case, so "not set" can only
        /// be told apart for the nullable ones.
        /// </summary>
        private decimal? _NumCantidad;
        private string _StrItemCodigoEmpaque;
        private string _StrNombreTerceroRemision;
        private string _StrCodigoDeEmpresaAsignado;
        /// <summary>
        /// A short? holds only -32768 to 32767. A value from a wider int needs an explicit cast,
        /// and in an unchecked context that cast wraps: for example (short)40000 becomes -25536.
        /// </summary>
        private short? _NumIdCajaCustom;
        /// <summary>
        /// TotalKey and TotalByTotalKey are independent fields. Nothing in this class derives the
        /// total from the key, so whoever fills the object must keep the pair consistent.
        /// </summary>
        private string _TotalKey;
        private string _StrOrdenCompraTercero;
        private decimal? _TotalByTotalKey;
        private string _StrNombreComercial;
        private string _DetalleAdicional;
        private string _PO;
        private string _SP;
        private string _OrdenCliente;
        private decimal? _CustBoxId;
        private string _UnidadMedida;


        #endregion

        /// <summary>
        /// The getter returns the field directly. The setter hands the field by ref, so SetProperty
        /// itself performs the assignment that later reads will see.
        /// </summary>
        public string StrIdDocumentoRemision { get => _StrIdDocumentoRemision; set => SetProperty(ref _StrIdDocumentoRemision, value); }
        public decimal NumIdEmpaque { get => _NumIdEmpaque; set => SetProperty(ref _NumIdEmpaque, value); }
        public string StrRazonSocial { get => _StrRazonSocial; set => SetProperty(ref _StrRazonSocial, value); }
        public int IntIdEmpaqueTransporte { get => _IntIdEmpaqueTransporte; set => SetProperty(ref _IntIdEmpaqueTransporte, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public string StrNombreEstandarizado { get => _StrNombreEstandarizado; set => SetProperty(ref _StrNombreEstandarizado, value); }
        public string StrNombreResumido { get => _StrNombreResumido; set => SetProperty(ref _StrNombreResumido, value); }
        public string StrCodigoGenerico { get => _StrCodigoGenerico; set => SetProperty(ref _StrCodigoGenerico, value); }
        public string StrNombrePopular { get => _StrNombrePopular; set => SetProperty(ref _StrNombrePopular, value); }
        public string StrGuiaMasterAerea { get => _StrGuiaMasterAerea; set => SetProperty(ref _StrGuiaMasterAerea, value); }
        public string StrGuiaHijaAerea { get => _StrGuiaHijaAerea; set => SetProperty(ref _StrGuiaHijaAerea, value); }
        public string StrAliasNitTercero { get => _StrAliasNitTercero; set => SetProperty(ref _StrAliasNitTercero, value); }
        public decimal NumDocumentonumero { get => _NumDocumentonumero; set => SetProperty(ref _NumDocumentonumero, value); }
        public decimal? NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
        public string StrItemCodigoEmpaque { get => _StrItemCodigoEmpaque; set => SetProperty(ref _StrItemCodigoEmpaque, value); }
        public string StrNombreTerceroRemision { get => _StrNombreTerceroRemision; set => SetProperty(ref _StrNombreTerceroRemision, value); }
        public string StrCodigoDeEmpresaAsignado { get => _StrCodigoDeEmpresaAsignado; set => SetProperty(ref _StrCodigoDeEmpresaAsignado, value); }
        public short? NumIdCajaCustom { get => _NumIdCajaCustom; set => SetProperty(ref _NumIdCajaCustom, value); }
        public string TotalKey { get => _TotalKey; set => SetProperty(ref _TotalKey, value); }
        public string StrOrdenCompraTercero { get => _StrOrdenCompraTercero; set => SetProperty(ref _StrOrdenCompraTercero, value); }
        public decimal? TotalByTotalKey { get => _TotalByTotalKey; set => SetProperty(ref _TotalByTotalKey, value); }
        public string StrNombreComercial { get => _StrNombreComercial; set => SetProperty(ref _StrNombreComercial, value); }
        public string DetalleAdicional { get => _DetalleAdicional; set => SetProperty(ref _DetalleAdicional, value); }
        public string PO { get => _PO; set => SetProperty(ref _PO, value); }
        public string SP { get => _SP; set => SetProperty(ref _SP, value); }
        public string OrdenCliente { get => _OrdenCliente; set => SetProperty(ref _OrdenCliente, value); }
        public decimal? CustBoxId { get => _CustBoxId; set => SetProperty(ref _CustBoxId, value); }
        public string UnidadMedida { get => _UnidadMedida; set => SetProperty(ref _UnidadMedida, value); }

        /// <summary>
        /// Document the label is assigned to; null while unassigned.
        /// </summary>
        private string _StrIdDocumento;
        /// <summary>
        /// Block-bodied, unlike the one-line properties above, but it follows the same read-field,
        /// write-through-SetProperty pattern.
        /// </summary>
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            // The ref must name _StrIdDocumento, the same field the getter reads. Otherwise a
            // value set here would never come back from the getter.
            set => SetProperty(ref _StrIdDocumento, value);
        }
    }
}
