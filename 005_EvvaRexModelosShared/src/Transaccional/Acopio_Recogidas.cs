/*
 * Holds one pickup row as a flat set of properties, each backed by a private field and set through
 * the inherited SetProperty helper with the property's own name from nameof. The sqlite-net Ignore
 * attribute keeps the referenced header, contract and billing-concept objects out of the column
 * mapping, so only the scalar keys, quantities and flags are stored. Those object properties stay
 * null until other code loads them, and nothing here keeps a key in step with its object. The
 * class has no logic of its own, so any rule about the quantities or flags is enforced elsewhere.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.Acopio_Recogidas
	public class Acopio_Recogidas: BaseModel
	{
		/// <summary>
		/// Non-nullable decimal, so a new instance reads 0 until it is assigned; the same holds for
		/// every non-nullable numeric key in this class.
		/// </summary>
		private decimal _NumIdTransaccion;

		public decimal NumIdTransaccion { get { return _NumIdTransaccion; } set { SetProperty(ref _NumIdTransaccion, value, nameof(NumIdTransaccion)); } }

		private string _StrIdDocumento;

		public string StrIdDocumento { get { return _StrIdDocumento; } set { SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento)); } }

		private int _Orden;

		public int Orden { get { return _Orden; } set { SetProperty(ref _Orden, value, nameof(Orden)); } }

		/// <summary>
		/// Keeps the lowercase "t" of its name; the property below must match it exactly, because
		/// nameof passes that spelling to SetProperty.
		/// </summary>
		private decimal _NumIdtercero;


		public decimal NumIdtercero { get { return _NumIdtercero; } set { SetProperty(ref _NumIdtercero, value, nameof(NumIdtercero)); } }

		private decimal _NumIdConcepto;

		public decimal NumIdConcepto { get { return _NumIdConcepto; } set { SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto)); } }

		private string _StrIdDocumentoRemision;

		public string StrIdDocumentoRemision { get { return _StrIdDocumentoRemision; } set { SetProperty(ref _StrIdDocumentoRemision, value, nameof(StrIdDocumentoRemision)); } }

		/// <summary>
		/// Nullable, unlike NumIdTransaccion, so a pickup can exist with no remission transaction
		/// number; code reading it must check HasValue before using the value.
		/// </summary>
		private decimal? _NumIdTransaccionRemision;

		public decimal? NumIdTransaccionRemision { get { return _NumIdTransaccionRemision; } set { SetProperty(ref _NumIdTransaccionRemision, value, nameof(NumIdTransaccionRemision)); } }

		private string _StrIdDocumentoLiquida;

		public string StrIdDocumentoLiquida { get { return _StrIdDocumentoLiquida; } set { SetProperty(ref _StrIdDocumentoLiquida, value, nameof(StrIdDocumentoLiquida)); } }

		/// <summary>
		/// QProductor1 to QProductor5 are five independent decimals that all start at 0; nothing
		/// here adds them up or relates them to QDescontada or QRecibida.
		/// </summary>
		private decimal _QProductor1;

		public decimal QProductor1 { get { return _QProductor1; } set { SetProperty(ref _QProductor1, value, nameof(QProductor1)); } }

		private decimal _QProductor2;

		public decimal QProductor2 { get { return _QProductor2; } set { SetProperty(ref _QProductor2, value, nameof(QProductor2)); } }

		private decimal _QProductor3;

		public decimal QProductor3 { get { return _QProductor3; } set { SetProperty(ref _QProductor3, value, nameof(QProductor3)); } }

		private decimal _QProductor4;

		public decimal QProductor4 { get { return _QProductor4; } set { SetProperty(ref _QProductor4, value, nameof(QProductor4)); } }

		private decimal _QProductor5;

		public decimal QProductor5 { get { return _QProductor5; } set { SetProperty(ref _QProductor5, value, nameof(QProductor5)); } }

		private decimal _QDescontada;

		public decimal QDescontada { get { return _QDescontada; } set { SetProperty(ref _QDescontada, value, nameof(QDescontada)); } }

		private decimal _QRecibida;

		public decimal QRecibida { get { return _QRecibida; } set { SetProperty(ref _QRecibida, value, nameof(QRecibida)); } }

		/// <summary>
		/// The four boolean flags that follow default to false and can be set in any combination,
		/// since no setter looks at another flag.
		/// </summary>
		private bool _RecogidaConfirmada;

		public bool RecogidaConfirmada { get { return _RecogidaConfirmada; } set { SetProperty(ref _RecogidaConfirmada, value, nameof(RecogidaConfirmada)); } }

		private bool _RecogidaLiquidada;

		public bool RecogidaLiquidada { get { return _RecogidaLiquidada; } set { SetProperty(ref _RecogidaLiquidada, value, nameof(RecogidaLiquidada)); } }

		private bool _RecogidaPreliquidacion;

		public bool RecogidaPreliquidacion { get { return _RecogidaPreliquidacion; } set { SetProperty(ref _RecogidaPreliquidacion, value, nameof(RecogidaPreliquidacion)); } }

		private bool _AporteLiquidado;

		public bool AporteLiquidado { get { return _AporteLiquidado; } set { SetProperty(ref _AporteLiquidado, value, nameof(AporteLiquidado)); } }

		/// <summary>
		/// Nullable, so "no billing value yet" stays distinct from a value of 0.
		/// </summary>
		private decimal? _NumValorFacturacion;

		public decimal? NumValorFacturacion { get { return _NumValorFacturacion; } set { SetProperty(ref _NumValorFacturacion, value, nameof(NumValorFacturacion)); } }

		/// <summary>
		/// Ignored by sqlite-net, so this object is neither read from nor written to the local
		/// table; it is filled in memory only and stays null until assigned.
		/// </summary>
		private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
		[Ignore]
		public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get { return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value, nameof(Merlin_ConceptosFacturacion)); } }
		/// <summary>
		/// Also excluded from the table; NumIdConcepto and the other stored keys are not updated
		/// when this object changes, or the other way round.
		/// </summary>
		private Merlin_Contratos _Merlin_Contratos;
		[Ignore]
		public virtual Merlin_Contratos Merlin_Contratos { get { return _Merlin_Contratos; } set { SetProperty(ref _Merlin_Contratos, value, nameof(Merlin_Contratos)); } }
		/// <summary>
		/// This property and the next three share the same header type and differ only by suffix;
		/// which stored document id each one corresponds to is decided by the code that fills them,
		/// not here.
		/// </summary>
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get { return _Merlin_MovimientoDocumentosFacturacion_Enc; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc)); } }
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc1;
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc1 { get { return _Merlin_MovimientoDocumentosFacturacion_Enc1; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc1)); } }
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc2;
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc2 { get { return _Merlin_MovimientoDocumentosFacturacion_Enc2; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc2, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc2)); } }
		/// <summary>
		/// Header of the remission (StrIdDocumentoRemision) that this pickup was delivered with.
		/// </summary>
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc_Remision;
		/// <summary>
		/// Ignored like the other header references, so loading a row from SQLite leaves it null
		/// even when StrIdDocumentoRemision is set.
		/// </summary>
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc_Remision { get { return _Merlin_MovimientoDocumentosFacturacion_Enc_Remision; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc_Remision, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc_Remision)); } }
	}
}
