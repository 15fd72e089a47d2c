/*
 * Template row that describes one detail line for a module and a Clasificacion. It gives a
 * Secuencia, an Activo flag, the StrTipoDetalleTotal and StrIdCrDb values, and currency and
 * decimal settings. Each column of EvvaRex_Contabilidad_Detalle that the template covers appears
 * as a pair: an int Src_ selector and a Cte_ value typed like that column but nullable. Only the
 * module link is a navigation property, and it is not persisted.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// Catálogo de plantillas de posteo contable por módulo y clasificación.
	/// </summary>
	public class EvvaRex_Contabilidad_PostingTemplates : BaseModel
	{
		private decimal _IdPostingTemplate;
		private int _IntIdModulo;
		private string _Clasificacion;
		/// <summary>
		/// Secuencia is a plain int. Several templates can share one module and classification, and
		/// nothing here keeps their sequence numbers unique.
		/// </summary>
		private int _Secuencia;
		private bool _Activo;
		private string _StrTipoDetalleTotal;
		private string _StrIdCrDb;
		/// <summary>
		/// CurrencyPolicy is an int code whose values this model does not define. DecimalPlaces is
		/// nullable, so a template may leave the precision unset instead of forcing 0.
		/// </summary>
		private int _CurrencyPolicy;
		private int? _DecimalPlaces;

		/// <summary>
		/// Every Src_ selector is a non-nullable int, so it reads 0 when never set, while its Cte_
		/// partner can be null.
		/// </summary>
		private int _Src_StrCuenta;
		/// <summary>
		/// Cte_StrCuenta is a string like Detalle.StrCuenta. The other Cte_ members mirror their
		/// Detalle column types but are nullable; for example, Cte_NumValor is decimal? for the
		/// non-nullable decimal NumValor, and Cte_IntPlazo is int? for the int IntPlazo.
		/// </summary>
		private string _Cte_StrCuenta;
		private int _Src_StrDetalle;
		private string _Cte_StrDetalle;
		private int _Src_StrIdDocContableCruce;
		private string _Cte_StrIdDocContableCruce;
		private int _Src_NumValor;
		private decimal? _Cte_NumValor;
		private int _Src_NumValorBase;
		private decimal? _Cte_NumValorBase;
		private int _Src_NumPorcentajeImpuesto;
		private decimal? _Cte_NumPorcentajeImpuesto;
		/// <summary>
		/// Cte_IntIdCentroDeCostos and Cte_NumPorcentajeImpuesto are nullable just like the Detalle
		/// columns they mirror.
		/// </summary>
		private int _Src_IntIdCentroDeCostos;
		private int? _Cte_IntIdCentroDeCostos;
		private int _Src_IntPlazo;
		private int? _Cte_IntPlazo;

		private Merlin_Modulos _Merlin_Modulos;

		public decimal IdPostingTemplate { get => _IdPostingTemplate; set => SetProperty(ref _IdPostingTemplate, value); }
		public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
		public string Clasificacion { get => _Clasificacion; set => SetProperty(ref _Clasificacion, value); }
		public int Secuencia { get => _Secuencia; set => SetProperty(ref _Secuencia, value); }
		public bool Activo { get => _Activo; set => SetProperty(ref _Activo, value); }
		public string StrTipoDetalleTotal { get => _StrTipoDetalleTotal; set => SetProperty(ref _StrTipoDetalleTotal, value); }
		public string StrIdCrDb { get => _StrIdCrDb; set => SetProperty(ref _StrIdCrDb, value); }
		public int CurrencyPolicy { get => _CurrencyPolicy; set => SetProperty(ref _CurrencyPolicy, value); }
		public int? DecimalPlaces { get => _DecimalPlaces; set => SetProperty(ref _DecimalPlaces, value); }

		public int Src_StrCuenta { get => _Src_StrCuenta; set => SetProperty(ref _Src_StrCuenta, value); }
		public string Cte_StrCuenta { get => _Cte_StrCuenta; set => SetProperty(ref _Cte_StrCuenta, value); }
		public int Src_StrDetalle { get => _Src_StrDetalle; set => SetProperty(ref _Src_StrDetalle, value); }
		public string Cte_StrDetalle { get => _Cte_StrDetalle; set => SetProperty(ref _Cte_StrDetalle, value); }
		public int Src_StrIdDocContableCruce { get => _Src_StrIdDocContableCruce; set => SetProperty(ref _Src_StrIdDocContableCruce, value); }
		public string Cte_StrIdDocContableCruce { get => _Cte_StrIdDocContableCruce; set => SetProperty(ref _Cte_StrIdDocContableCruce, value); }
		public int Src_NumValor { get => _Src_NumValor; set => SetProperty(ref _Src_NumValor, value); }
		public decimal? Cte_NumValor { get => _Cte_NumValor; set => SetProperty(ref _Cte_NumValor, value); }
		public int Src_NumValorBase { get => _Src_NumValorBase; set => SetProperty(ref _Src_NumValorBase, value); }
		public decimal? Cte_NumValorBase { get => _Cte_NumValorBase; set => SetProperty(ref _Cte_NumValorBase, value); }
		public int Src_NumPorcentajeImpuesto { get => _Src_NumPorcentajeImpuesto; set => SetProperty(ref _Src_NumPorcentajeImpuesto, value); }
		public decimal? Cte_NumPorcentajeImpuesto { get => _Cte_NumPorcentajeImpuesto; set => SetProperty(ref _Cte_NumPorcentajeImpuesto, value); }
		public int Src_IntIdCentroDeCostos { get => _Src_IntIdCentroDeCostos; set => SetProperty(ref _Src_IntIdCentroDeCostos, value); }
		public int? Cte_IntIdCentroDeCostos { get => _Cte_IntIdCentroDeCostos; set => SetProperty(ref _Cte_IntIdCentroDeCostos, value); }
		public int Src_IntPlazo { get => _Src_IntPlazo; set => SetProperty(ref _Src_IntPlazo, value); }
		public int? Cte_IntPlazo { get => _Cte_IntPlazo; set => SetProperty(ref _Cte_IntPlazo, value); }

		/// <summary>
		/// Ignored by sqlite-net, so only IntIdModulo is persisted.
		/// </summary>
		[SQLite.Ignore]
		public virtual Merlin_Modulos Merlin_Modulos { get => _Merlin_Modulos; set => SetProperty(ref _Merlin_Modulos, value); }
	}
}
