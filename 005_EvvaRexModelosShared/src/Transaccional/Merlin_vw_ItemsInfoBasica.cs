/*
 * Holds one item record as a flat set of properties over backing fields, each setter passing its
 * field by reference to SetProperty from BaseModel. It also implements ISearchable by projecting
 * two of those properties: Key reads NumIdConcepto and DisplayField reads StrSearchKey. Search
 * callers therefore see whatever those two hold at the moment of the read. No member depends on
 * the order in which the others are assigned.
 */
#region Using

using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;


#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class Merlin_vw_ItemsInfoBasica : BaseModel, ISearchable
	{
		/// <summary>
		/// Key returns this decimal boxed as object, so comparing two Key values with == on object
		/// compares references. Equals compares the decimal values, and 3m equals 3.0m.
		/// </summary>
		private decimal _NumIdConcepto;
		private string _StrDescripcionConcepto;
		private string _StrSearchKey;
		/// <summary>
		/// Plain int whose setter applies no range check; an instance that was never set reads 0.
		/// </summary>
		private int _IntTipoEspecialItem;
		private bool _BitEsImpuesto;
		/// <summary>
		/// Like BitEsMaterialDeEmpaqueRetornable and BitEsretencion, this is nullable, so null is a
		/// state of its own apart from any value. Code reading these must handle null rather than
		/// assume a default.
		/// </summary>
		private short? _IntIdTipoRetencion;
		private bool _BitOtrosItms_Anticipos;
		private bool _BitOtrosItms_DeEgreso;
		private bool _BitOtrosItms_DeIngreso;
		private bool _BitEsMaterialDeEmpaque;
		private bool? _BitEsMaterialDeEmpaqueRetornable;
		private bool _BitControlInventario;
		private bool _Bit_AF_EsActivoFijo;
		private bool _Inactivo;
		private bool _EsTarifaHospedaje;
		private bool _BitConceptoAporteCooperativas;
		private bool _BitEsManoDeObra;
		private bool _BitEsKit;
		private bool _BitInteresPorMora;
		private bool _BitInteresCorriente;
		private bool _BitProducido;
		private bool? _BitEsretencion;

		#region Public

		public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
		public string StrDescripcionConcepto { get => _StrDescripcionConcepto; set => SetProperty(ref _StrDescripcionConcepto, value); }
		public string StrSearchKey { get => _StrSearchKey; set => SetProperty(ref _StrSearchKey, value); }
		// ISearchable: the key and text of the item search (KeyField and SearchField of BusquedaItems).
		public object Key { get => NumIdConcepto; set { } }
		/// <summary>
		/// Both ISearchable setters are empty, so assigning Key or DisplayField is discarded. To
		/// change what a search matches or shows, set NumIdConcepto or StrSearchKey; a null
		/// StrSearchKey makes DisplayField null.
		/// </summary>
		public string DisplayField { get => StrSearchKey; set { } }
		public int IntTipoEspecialItem { get => _IntTipoEspecialItem; set => SetProperty(ref _IntTipoEspecialItem, value); }
		public bool BitEsImpuesto { get => _BitEsImpuesto; set => SetProperty(ref _BitEsImpuesto, value); }
		public short? IntIdTipoRetencion { get => _IntIdTipoRetencion; set => SetProperty(ref _IntIdTipoRetencion, value); }
		public bool BitOtrosItms_Anticipos { get => _BitOtrosItms_Anticipos; set => SetProperty(ref _BitOtrosItms_Anticipos, value); }
		public bool BitOtrosItms_DeEgreso { get => _BitOtrosItms_DeEgreso; set => SetProperty(ref _BitOtrosItms_DeEgreso, value); }
		public bool BitOtrosItms_DeIngreso { get => _BitOtrosItms_DeIngreso; set => SetProperty(ref _BitOtrosItms_DeIngreso, value); }
		public bool BitEsMaterialDeEmpaque { get => _BitEsMaterialDeEmpaque; set => SetProperty(ref _BitEsMaterialDeEmpaque, value); }
		public bool? BitEsMaterialDeEmpaqueRetornable { get => _BitEsMaterialDeEmpaqueRetornable; set => SetProperty(ref _BitEsMaterialDeEmpaqueRetornable, value); }
		public bool BitControlInventario { get => _BitControlInventario; set => SetProperty(ref _BitControlInventario, value); }
		public bool Bit_AF_EsActivoFijo { get => _Bit_AF_EsActivoFijo; set => SetProperty(ref _Bit_AF_EsActivoFijo, value); }
		public bool Inactivo { get => _Inactivo; set => SetProperty(ref _Inactivo, value); }
		public bool EsTarifaHospedaje { get => _EsTarifaHospedaje; set => SetProperty(ref _EsTarifaHospedaje, value); }
		public bool BitConceptoAporteCooperativas { get => _BitConceptoAporteCooperativas; set => SetProperty(ref _BitConceptoAporteCooperativas, value); }
		public bool BitEsManoDeObra { get => _BitEsManoDeObra; set => SetProperty(ref _BitEsManoDeObra, value); }
		public bool BitEsKit { get => _BitEsKit; set => SetProperty(ref _BitEsKit, value); }
		public bool BitInteresPorMora { get => _BitInteresPorMora; set => SetProperty(ref _BitInteresPorMora, value); }
		public bool BitInteresCorriente { get => _BitInteresCorriente; set => SetProperty(ref _BitInteresCorriente, value); }
		public bool BitProducido { get => _BitProducido; set => SetProperty(ref _BitProducido, value); }
		public bool? BitEsretencion { get => _BitEsretencion; set => SetProperty(ref _BitEsretencion, value); }
		#endregion
	}
}
