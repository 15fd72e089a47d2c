/*
 * Holds one consolidated record of a lot in a mostly text layout. Apart from IntIdYear, IntIdDia,
 * DatFechaDocumento, Debito, NumValorBase, NumIdLote and two int CMD fields, every value is a
 * string. Each property writes through SetProperty from BaseModel with its backing field passed by
 * reference, and none reads another. Several values have other types than in
 * merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado, so moving data between the two
 * classes needs explicit conversion.
 */
#region Using

using EvvaRex.Modelos.Shared.Base;
using System;


#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_Softland : BaseModel
	{

		/// <summary>
		/// The date is held in several forms: IntIdYear and IntIdDia as nullable ints, Mes and
		/// FechaDocumento as strings, and DatFechaDocumento as DateTime?. None is derived from
		/// another, so each must be set on its own, and they can disagree.
		/// </summary>
		private int? _IntIdYear;
		private string _Mes;
		private string _StrCodigoComprobante;
		private string _StrPrefijoDocumento;
		/// <summary>
		/// NumeroDocumento and Row are strings, so sorting them orders text: with ordinal
		/// comparison "10" comes before "9".
		/// </summary>
		private string _NumeroDocumento;
		private string _Row;
		private string _FechaDocumento;
		private string _StrCuenta;
		private string _StrCodigoCentroDeCostos;
		private string _CMDCodigoMonedaMovimiento;
		private string _CMDCodigoActivoMovimiento;
		private string _CMDCodigoDiferidoMovimiento;
		private string _CMDIdentificadorUnoMovimiento;
		private string _CMDSucursalMovimiento;
		private string _CMDIdentificadorDosMovimiento;
		private string _PrefijoDocCruce;
		private string _NumDocumentoCruce;
		private string _StrDetalle;
		/// <summary>
		/// Debito and NumValorBase are nullable amounts. StrIdCrDb is a separate string that no
		/// setter checks against Debito.
		/// </summary>
		private decimal? _Debito;
		private decimal? _NumValorBase;
		/// <summary>
		/// CMDValorMonedaMovimiento and CMDConsecutivoCruceExtractoMovimiento are non-nullable
		/// ints, so an unset instance reads 0. The other CMD fields are strings and read null when
		/// unset.
		/// </summary>
		private int _CMDValorMonedaMovimiento;
		private string _StrIdCrDb;
		private string _CMDOrigenMovimiento;
		private int _CMDConsecutivoCruceExtractoMovimiento;
		private string _CMDAnoCruceExtractoMovimiento;
		private string _CMDPeriodoCruceExtractoMovimiento;
		private string _CMDTipoAsientoMovimiento;
		private string _CMDValorOtraMonedaMovimiento;
		private int? _IntIdDia;
		/// <summary>
		/// Anulado is a string, not a bool like BitEstadoAnulado in the other lot classes, so a
		/// check on it compares text and must also handle null.
		/// </summary>
		private string _Anulado;
		private string _StrNit;
		/// <summary>
		/// IdDocumentoCruce is stored apart from PrefijoDocCruce and NumDocumentoCruce; nothing
		/// here builds it from them or splits it into them.
		/// </summary>
		private string _IdDocumentoCruce;
		private string _NombreTercero;
		private DateTime? _DatFechaDocumento;
		private decimal _NumIdLote;
		/// <summary>
		/// StrIdDocumento and StrIdDocumentoFinal are separate strings with no link in this class,
		/// so setting one never updates the other.
		/// </summary>
		private string _StrIdDocumento;
		private string _StrIdDocumentoFinal;


		#region Public

		public int? IntIdYear { get => _IntIdYear; set => SetProperty(ref _IntIdYear, value); }
		public string Mes { get => _Mes; set => SetProperty(ref _Mes, value); }
		public string StrCodigoComprobante { get => _StrCodigoComprobante; set => SetProperty(ref _StrCodigoComprobante, value); }
		public string StrPrefijoDocumento { get => _StrPrefijoDocumento; set => SetProperty(ref _StrPrefijoDocumento, value); }
		public string NumeroDocumento { get => _NumeroDocumento; set => SetProperty(ref _NumeroDocumento, value); }
		public string Row { get => _Row; set => SetProperty(ref _Row, value); }
		public string FechaDocumento { get => _FechaDocumento; set => SetProperty(ref _FechaDocumento, value); }
		public string StrCuenta { get => _StrCuenta; set => SetProperty(ref _StrCuenta, value); }
		public string StrCodigoCentroDeCostos { get => _StrCodigoCentroDeCostos; set => SetProperty(ref _StrCodigoCentroDeCostos, value); }
		public string CMDCodigoMonedaMovimiento { get => _CMDCodigoMonedaMovimiento; set => SetProperty(ref _CMDCodigoMonedaMovimiento, value); }
		public string CMDCodigoActivoMovimiento { get => _CMDCodigoActivoMovimiento; set => SetProperty(ref _CMDCodigoActivoMovimiento, value); }
		public string CMDCodigoDiferidoMovimiento { get => _CMDCodigoDiferidoMovimiento; set => SetProperty(ref _CMDCodigoDiferidoMovimiento, value); }
		public string CMDIdentificadorUnoMovimiento { get => _CMDIdentificadorUnoMovimiento; set => SetProperty(ref _CMDIdentificadorUnoMovimiento, value); }
		public string CMDSucursalMovimiento { get => _CMDSucursalMovimiento; set => SetProperty(ref _CMDSucursalMovimiento, value); }
		public string CMDIdentificadorDosMovimiento { get => _CMDIdentificadorDosMovimiento; set => SetProperty(ref _CMDIdentificadorDosMovimiento, value); }
		public string PrefijoDocCruce { get => _PrefijoDocCruce; set => SetProperty(ref _PrefijoDocCruce, value); }
		public string NumDocumentoCruce { get => _NumDocumentoCruce; set => SetProperty(ref _NumDocumentoCruce, value); }
		public string StrDetalle { get => _StrDetalle; set => SetProperty(ref _StrDetalle, value); }
		public  decimal? Debito { get => _Debito; set => SetProperty(ref _Debito, value); }
		public  decimal? NumValorBase { get => _NumValorBase; set => SetProperty(ref _NumValorBase, value); } 
		public int CMDValorMonedaMovimiento { get => _CMDValorMonedaMovimiento; set => SetProperty(ref _CMDValorMonedaMovimiento, value); }
		public string StrIdCrDb { get => _StrIdCrDb; set => SetProperty(ref _StrIdCrDb, value); }
		public string CMDOrigenMovimiento { get => _CMDOrigenMovimiento; set => SetProperty(ref _CMDOrigenMovimiento, value); }
		public int CMDConsecutivoCruceExtractoMovimiento { get => _CMDConsecutivoCruceExtractoMovimiento; set => SetProperty(ref _CMDConsecutivoCruceExtractoMovimiento, value); }
		public string CMDAnoCruceExtractoMovimiento { get => _CMDAnoCruceExtractoMovimiento; set => SetProperty(ref _CMDAnoCruceExtractoMovimiento, value); }
		public string CMDPeriodoCruceExtractoMovimiento { get => _CMDPeriodoCruceExtractoMovimiento; set => SetProperty(ref _CMDPeriodoCruceExtractoMovimiento, value); }
		public string CMDTipoAsientoMovimiento { get => _CMDTipoAsientoMovimiento; set => SetProperty(ref _CMDTipoAsientoMovimiento, value); }
		public string CMDValorOtraMonedaMovimiento { get => _CMDValorOtraMonedaMovimiento; set => SetProperty(ref _CMDValorOtraMonedaMovimiento, value); }
		public int? IntIdDia { get => _IntIdDia; set => SetProperty(ref _IntIdDia, value); }
		public string Anulado { get => _Anulado; set => SetProperty(ref _Anulado, value); }
		public string StrNit { get => _StrNit; set => SetProperty(ref _StrNit, value); }
		public string IdDocumentoCruce { get => _IdDocumentoCruce; set => SetProperty(ref _IdDocumentoCruce, value); }
		public string NombreTercero { get => _NombreTercero; set => SetProperty(ref _NombreTercero, value); }
		public DateTime? DatFechaDocumento { get => _DatFechaDocumento; set => SetProperty(ref _DatFechaDocumento, value); }
		public decimal NumIdLote { get => _NumIdLote; set => SetProperty(ref _NumIdLote, value); }
		public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
		public string StrIdDocumentoFinal { get => _StrIdDocumentoFinal; set => SetProperty(ref _StrIdDocumentoFinal, value); }

		#endregion

	}
}
