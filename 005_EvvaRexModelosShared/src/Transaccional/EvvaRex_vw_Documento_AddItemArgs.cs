/*
 * A bindable argument bag with no logic of its own. It gathers the company, contract, document
 * identifiers and number, module, transactional concept, inventory movement, price list, seller,
 * tax and rounding switches, decimal places, the three Aiu values, the Trm value and the currency
 * id into one object. Every property pairs a private backing field with a getter that returns it
 * and a setter that passes the field by reference to SetProperty from BaseModel, so any behaviour
 * on assignment lives in that base class. The type also implements
 * IEvvaRex_vw_Documento_AddItemArgs, so code that fills or reads these arguments can depend on the
 * interface instead of the class.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_Documento_AddItemArgs : BaseModel, IEvvaRex_vw_Documento_AddItemArgs
    {
		/// <summary>
		/// Non-nullable numeric and bool fields start at 0 or false when never assigned, so an
		/// unset company, module or document id looks the same as an explicit zero. String fields
		/// start as null.
		/// </summary>
		private int _IntIdEmpresa;
		private decimal _NumIdContrato;
		private string _StrIdDocumento;
		/// <summary>
		/// The int?, decimal? and bool? fields keep null as a separate state. For example,
		/// IntIdListaPrecios null differs from IntIdListaPrecios 0, so a reader must check HasValue
		/// before using the number.
		/// </summary>
		private int? _IntIdConceptoTransaccional;
		private bool _BitAfectaInventario;
		private int? _IntIdMovimientoInv;
		private string _DocMgr_TipoConceptoTransaccional;
		private int _IntIdModulo;
		private int? _IntIdListaPrecios;
		private int _IntIdDocumento;
		private decimal _NumDocumentonumero;
		private decimal? _NumIdTerceroVendedor;
		private int _DocMgr_ModoImpuestosVentasCompras;
		private bool _DocMgr_IgnorarRedondeoMoneda;
		private short _IntPlazasDecimales;
		private bool _BitProveedorFacturaImpuestosIncluidos;
		private bool _BitExcentoImpuestos;
		/// <summary>
		/// Aiu_IncluidoEnElPrecio can be true, false or null when not set. It is stored
		/// independently of whether NumAiu_A, NumAiu_I and NumAiu_U hold values.
		/// </summary>
		private bool? _Aiu_IncluidoEnElPrecio;
		private decimal? _NumAiu_A;
		private decimal? _NumAiu_I;
		private decimal? _NumAiu_U;
		private bool _BitNoCalcularImpuestos;
		private decimal _NumValorTrm;
		private int _IntIdmoneda;
        
		public int IntIdEmpresa{get{return _IntIdEmpresa;}set{SetProperty(ref _IntIdEmpresa, value);}}
		public decimal NumIdContrato{get{return _NumIdContrato;}set{SetProperty(ref _NumIdContrato, value);}}
		public string StrIdDocumento{get{return _StrIdDocumento;}set{SetProperty(ref _StrIdDocumento, value);}}
		public int? IntIdConceptoTransaccional{get{return _IntIdConceptoTransaccional;}set{SetProperty(ref _IntIdConceptoTransaccional, value);}}
		public bool BitAfectaInventario{get{return _BitAfectaInventario;}set{SetProperty(ref _BitAfectaInventario, value);}}
		public int? IntIdMovimientoInv{get{return _IntIdMovimientoInv;}set{SetProperty(ref _IntIdMovimientoInv, value);}}
		public string DocMgr_TipoConceptoTransaccional{get{return _DocMgr_TipoConceptoTransaccional;}set{SetProperty(ref _DocMgr_TipoConceptoTransaccional, value);}}
		public int IntIdModulo{get{return _IntIdModulo;}set{SetProperty(ref _IntIdModulo, value);}}
		public int? IntIdListaPrecios{get{return _IntIdListaPrecios;}set{SetProperty(ref _IntIdListaPrecios, value);}}
		public int IntIdDocumento{get{return _IntIdDocumento;}set{SetProperty(ref _IntIdDocumento, value);}}
		public decimal NumDocumentonumero{get{return _NumDocumentonumero;}set{SetProperty(ref _NumDocumentonumero, value);}}
		public decimal? NumIdTerceroVendedor{get{return _NumIdTerceroVendedor;}set{SetProperty(ref _NumIdTerceroVendedor, value);}}
		public int DocMgr_ModoImpuestosVentasCompras{get{return _DocMgr_ModoImpuestosVentasCompras;}set{SetProperty(ref _DocMgr_ModoImpuestosVentasCompras, value);}}
		public bool DocMgr_IgnorarRedondeoMoneda{get{return _DocMgr_IgnorarRedondeoMoneda;}set{SetProperty(ref _DocMgr_IgnorarRedondeoMoneda, value);}}
		public short IntPlazasDecimales{get{return _IntPlazasDecimales;}set{SetProperty(ref _IntPlazasDecimales, value);}}
		public bool BitProveedorFacturaImpuestosIncluidos{get{return _BitProveedorFacturaImpuestosIncluidos;}set{SetProperty(ref _BitProveedorFacturaImpuestosIncluidos, value);}}
		public bool BitExcentoImpuestos{get{return _BitExcentoImpuestos;}set{SetProperty(ref _BitExcentoImpuestos, value);}}
		public bool? Aiu_IncluidoEnElPrecio{get{return _Aiu_IncluidoEnElPrecio;}set{SetProperty(ref _Aiu_IncluidoEnElPrecio, value);}}
		public decimal? NumAiu_A{get{return _NumAiu_A;}set{SetProperty(ref _NumAiu_A, value);}}
		public decimal? NumAiu_I{get{return _NumAiu_I;}set{SetProperty(ref _NumAiu_I, value);}}
		public decimal? NumAiu_U{get{return _NumAiu_U;}set{SetProperty(ref _NumAiu_U, value);}}
		public bool BitNoCalcularImpuestos{get{return _BitNoCalcularImpuestos;}set{SetProperty(ref _BitNoCalcularImpuestos, value);}}
		public decimal NumValorTrm{get{return _NumValorTrm;}set{SetProperty(ref _NumValorTrm, value);}}
		public int IntIdmoneda{get{return _IntIdmoneda;}set{SetProperty(ref _IntIdmoneda, value);}}
	}
}
