/*
 * Row model for one accounting detail line. It holds an account (StrCuenta), the StrIdCrDb
 * indicator, document and cross-document references, company, contract and StrNit, an amount with
 * its base, a term, a module and an optional cost centre and tax percentage. Its column names
 * match the Src_/Cte_ pairs in EvvaRex_Contabilidad_PostingTemplates, and StrTipoDetalleTotal and
 * StrIdCrDb appear in both classes. Four ignored navigation properties can carry related voucher,
 * module, billing-document header and cost-centre objects in memory.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_Contabilidad_Detalle : BaseModel
	{
		/// <summary>
		/// NumId and NumIdContrato are decimal, while IntIdComprobante, IntIdEmpresa and
		/// IntIdModulo are int links.
		/// </summary>
		private decimal _NumId;
		private string _StrCuenta;
		/// <summary>
		/// Document references are strings rather than numbers, so leading zeros or letters are
		/// kept exactly as given.
		/// </summary>
		private string _StrIdDocumento;
		private int _IntIdComprobante;
		private string _StrTipoDetalleTotal;
		private string _StrIdDocumentoCruce;
		private int _IntIdEmpresa;
		private decimal _NumIdContrato;
		private string _StrNit;
		private string _StrIdCrDb;
		/// <summary>
		/// NumValor and NumValorBase are non-nullable decimals, so an unset amount reads as 0
		/// rather than null. NumPorcentajeImpuesto, by contrast, is nullable and can be absent.
		/// </summary>
		private decimal _NumValor;
		private decimal _NumValorBase;
		private int _IntPlazo;
		private string _StrIdDocContable;
		private string _StrIdDocContableCruce;
		private string _StrDetalle;
		private int _IntIdModulo;
		/// <summary>
		/// IntIdCentroDeCostos is int?, so a line can carry no cost centre at all, unlike
		/// IntIdModulo and IntIdEmpresa.
		/// </summary>
		private int? _IntIdCentroDeCostos;
		private decimal? _NumPorcentajeImpuesto;
		private Merlin_Comprobantes _Merlin_Comprobantes;
		private Merlin_Modulos _Merlin_Modulos;
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
		private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;

		public decimal NumId { get => _NumId; set => SetProperty(ref _NumId, value); }
		public string StrCuenta { get => _StrCuenta; set => SetProperty(ref _StrCuenta, value); }
		public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
		public int IntIdComprobante { get => _IntIdComprobante; set => SetProperty(ref _IntIdComprobante, value); }
		public string StrTipoDetalleTotal { get => _StrTipoDetalleTotal; set => SetProperty(ref _StrTipoDetalleTotal, value); }
		public string StrIdDocumentoCruce { get => _StrIdDocumentoCruce; set => SetProperty(ref _StrIdDocumentoCruce, value); }
		public int IntIdEmpresa { get => _IntIdEmpresa; set => SetProperty(ref _IntIdEmpresa, value); }
		public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
		public string StrNit { get => _StrNit; set => SetProperty(ref _StrNit, value); }
		public string StrIdCrDb { get => _StrIdCrDb; set => SetProperty(ref _StrIdCrDb, value); }
		public decimal NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }
		public decimal NumValorBase { get => _NumValorBase; set => SetProperty(ref _NumValorBase, value); }
		public int IntPlazo { get => _IntPlazo; set => SetProperty(ref _IntPlazo, value); }
		public string StrIdDocContable { get => _StrIdDocContable; set => SetProperty(ref _StrIdDocContable, value); }
		public string StrIdDocContableCruce { get => _StrIdDocContableCruce; set => SetProperty(ref _StrIdDocContableCruce, value); }
		public string StrDetalle { get => _StrDetalle; set => SetProperty(ref _StrDetalle, value); }
		public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
		public int? IntIdCentroDeCostos { get => _IntIdCentroDeCostos; set => SetProperty(ref _IntIdCentroDeCostos, value); }
		public decimal? NumPorcentajeImpuesto { get => _NumPorcentajeImpuesto; set => SetProperty(ref _NumPorcentajeImpuesto, value); }

		/// <summary>
		/// All four navigation properties are SQLite.Ignore, so saving a detail stores only its
		/// scalar columns, and loading one leaves these null until assigned, since no constructor
		/// sets them.
		/// </summary>
		[SQLite.Ignore]
        public virtual Merlin_Comprobantes Merlin_Comprobantes { get => _Merlin_Comprobantes; set => SetProperty(ref _Merlin_Comprobantes, value); }
		[SQLite.Ignore]
        public virtual Merlin_Modulos Merlin_Modulos { get => _Merlin_Modulos; set => SetProperty(ref _Merlin_Modulos, value); }
		[SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
		[SQLite.Ignore]
        public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto { get => _Merlin_ParametrosEmpresa_CentrosDeCosto; set => SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }
	}
}
