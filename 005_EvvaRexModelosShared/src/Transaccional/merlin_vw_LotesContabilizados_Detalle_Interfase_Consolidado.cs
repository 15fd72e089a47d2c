/*
 * Holds one record tied to a lot by NumIdLote, made of account, document and cross-document ids,
 * amounts, dates, cost center and tax fields. Each property stores through SetProperty from
 * BaseModel with its backing field passed by reference, and no property reads or derives from
 * another. NumIdLote is decimal, as in Merlin_vw_LotesContabilizados, so records can be matched to
 * a lot by equal ids without conversion.
 */
#region Using

using EvvaRex.Modelos.Shared.Base;
using System;


#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado : BaseModel
	{
		private decimal _NumIdLote;
		private string _StrCuenta;
		private string _StrIdDocumento;
		private int _IntIdComprobante;
		private string _StrTipoDetalleTotal;
		/// <summary>
		/// StrIdDocumentoCruce and IdDocumentoCruce are two distinct properties with no link
		/// between them, so setting one leaves the other unchanged.
		/// </summary>
		private string _StrIdDocumentoCruce;
		/// <summary>
		/// It is spelled IntIdempresa here but IntIdEmpresa in Merlin_vw_LotesContabilizados, so
		/// code that copies between the two must use each spelling.
		/// </summary>
		private int _IntIdempresa;
		private decimal _NumIdContrato;
		private string _StrNit;
		/// <summary>
		/// Debit or credit indicator kept as text from the view; IdCrDb_meldaDex is a second indicator
		/// column and the two are separate values.
		/// </summary>
		private string _StrIdCr_Db;
		/// <summary>
		/// NumValor and NumValorBase are nullable, so a record can carry no amount. LINQ Sum over
		/// decimal? skips nulls, so 100, null and 50 give 150.
		/// </summary>
		private decimal? _NumValor;
		private decimal? _NumValorBase;
		private int _IntPlazo;
		private string _StrIdDocContable;
		private string _StrIdDocContableCruce;
		private string _StrDetalle;
		private int _IntIdModulo;
		/// <summary>
		/// The document date is kept twice, as DatFechaDocumento and as the string
		/// StrFechaDocumento. Nothing keeps the two in step or fixes the string's format.
		/// </summary>
		private DateTime? _DatFechaDocumento;
		private decimal _NumIdSector;
		private decimal? _NumIdEscenarioInterfaseContable;
		private string _StrFechaDocumento;
		private string _IdDocumentoCruce;
		/// <summary>
		/// This is decimal here but a string in the other consolidated class, so moving a value
		/// between them needs an explicit conversion.
		/// </summary>
		private decimal _NumeroDocumento;
		private string _IdCrDb_meldaDex;
		private string _sinRegion;
		private string _StrCodigoComprobante;
		/// <summary>
		/// IntIdCentroDeCostos is nullable and StrCodigoCentroDeCostos is a separate string, so a
		/// record can hold a code without an id or the reverse.
		/// </summary>
		private int? _IntIdCentroDeCostos;
		private string _StrCodigoCentroDeCostos;
		private decimal? _NumPorCentajeImpuesto;

		#region Public
		public decimal NumIdLote { get => _NumIdLote; set => SetProperty(ref _NumIdLote, value); }
		public string StrCuenta { get => _StrCuenta; set => SetProperty(ref _StrCuenta, value); }
		public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
		public int IntIdComprobante { get => _IntIdComprobante; set => SetProperty(ref _IntIdComprobante, value); }
		public string StrTipoDetalleTotal { get => _StrTipoDetalleTotal; set => SetProperty(ref _StrTipoDetalleTotal, value); }
		public string StrIdDocumentoCruce { get => _StrIdDocumentoCruce; set => SetProperty(ref _StrIdDocumentoCruce, value); }
		public int IntIdempresa { get => _IntIdempresa; set => SetProperty(ref _IntIdempresa, value); }
		public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
		public string StrNit { get => _StrNit; set => SetProperty(ref _StrNit, value); }
		public string StrIdCr_Db { get => _StrIdCr_Db; set => SetProperty(ref _StrIdCr_Db, value); }
		public decimal? NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }
		public decimal? NumValorBase { get => _NumValorBase; set => SetProperty(ref _NumValorBase, value); }
		public int IntPlazo { get => _IntPlazo; set => SetProperty(ref _IntPlazo, value); }
		public string StrIdDocContable { get => _StrIdDocContable; set => SetProperty(ref _StrIdDocContable, value); }
		public string StrIdDocContableCruce { get => _StrIdDocContableCruce; set => SetProperty(ref _StrIdDocContableCruce, value); }
		public string StrDetalle { get => _StrDetalle; set => SetProperty(ref _StrDetalle, value); }
		public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
		public DateTime? DatFechaDocumento { get => _DatFechaDocumento; set => SetProperty(ref _DatFechaDocumento, value); }
		public decimal NumIdSector { get => _NumIdSector; set => SetProperty(ref _NumIdSector, value); }
		public decimal? NumIdEscenarioInterfaseContable { get => _NumIdEscenarioInterfaseContable; set => SetProperty(ref _NumIdEscenarioInterfaseContable, value); }
		public string StrFechaDocumento { get => _StrFechaDocumento; set => SetProperty(ref _StrFechaDocumento, value); }
		public string IdDocumentoCruce { get => _IdDocumentoCruce; set => SetProperty(ref _IdDocumentoCruce, value); }
		public decimal NumeroDocumento { get => _NumeroDocumento; set => SetProperty(ref _NumeroDocumento, value); }
		public string IdCrDb_meldaDex { get => _IdCrDb_meldaDex; set => SetProperty(ref _IdCrDb_meldaDex, value); }
		public string sinRegion { get => _sinRegion; set => SetProperty(ref _sinRegion, value); }
		public string StrCodigoComprobante { get => _StrCodigoComprobante; set => SetProperty(ref _StrCodigoComprobante, value); }
		public int? IntIdCentroDeCostos { get => _IntIdCentroDeCostos; set => SetProperty(ref _IntIdCentroDeCostos, value); }
		public string StrCodigoCentroDeCostos { get => _StrCodigoCentroDeCostos; set => SetProperty(ref _StrCodigoCentroDeCostos, value); }
		public decimal? NumPorCentajeImpuesto { get => _NumPorCentajeImpuesto; set => SetProperty(ref _NumPorCentajeImpuesto, value); }
		#endregion
	}
}
