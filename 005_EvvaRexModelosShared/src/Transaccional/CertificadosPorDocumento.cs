/*
 * Links a document id to a certificate document id and an integer tag, with three in-memory
 * references that sqlite-net is told to ignore. Only the two strings and IdTag are stored, and
 * each setter passes its property name to SetProperty through nameof.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.CertificadosPorDocumento
	public class CertificadosPorDocumento: BaseModel
	{
		private string _StrIdDocumento;

		public string StrIdDocumento { get { return _StrIdDocumento; } set { SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento)); } }

		private string _StrIdDocumentoCertificado;

		public string StrIdDocumentoCertificado { get { return _StrIdDocumentoCertificado; } set { SetProperty(ref _StrIdDocumentoCertificado, value, nameof(StrIdDocumentoCertificado)); } }

		/// <summary>
		/// A plain int that defaults to 0, so a row whose tag was never assigned cannot be told
		/// apart from one that holds tag 0.
		/// </summary>
		private int _IdTag;

		public int IdTag { get { return _IdTag; } set { SetProperty(ref _IdTag, value, nameof(IdTag)); } }

		/// <summary>
		/// Both header references are excluded from the table and stay null until assigned; nothing
		/// links either one to StrIdDocumento or StrIdDocumentoCertificado automatically.
		/// </summary>
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get { return _Merlin_MovimientoDocumentosFacturacion_Enc; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc)); } }
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc1;
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc1 { get { return _Merlin_MovimientoDocumentosFacturacion_Enc1; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc1)); } }
		/// <summary>
		/// Also ignored by sqlite-net, so the tag object has to be matched to IdTag by the loading
		/// code if it is needed.
		/// </summary>
		private EvvaRex_Tags _EvvaRex_Tags;
		[Ignore]
		public virtual EvvaRex_Tags EvvaRex_Tags { get { return _EvvaRex_Tags; } set { SetProperty(ref _EvvaRex_Tags, value, nameof(EvvaRex_Tags)); } }
	}
}
