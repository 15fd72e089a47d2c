/*
 * Records a document id, a contract number and a string StrTipoCobrarPagar for a document with a
 * balance, plus one ignored header reference. The three scalar values are mapped, while the header
 * stays out of SQLite and is null until other code sets it.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	// EvvaRex.Modelos.Shared.Transaccional.DocumentosConSaldoEnCartera
	public class DocumentosConSaldoEnCartera: BaseModel
	{
		private string _StrIdDocumento;



		public string StrIdDocumento { get { return _StrIdDocumento; } set { SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento)); } }

		private decimal _NumIdContrato;

		public decimal NumIdContrato { get { return _NumIdContrato; } set { SetProperty(ref _NumIdContrato, value, nameof(NumIdContrato)); } }

		private string _StrTipoCobrarPagar;

		/// <summary>
		/// Kept as free text, so the class accepts any value, including null; code that compares it
		/// has to agree on the exact strings used.
		/// </summary>
		public string StrTipoCobrarPagar { get { return _StrTipoCobrarPagar; } set { SetProperty(ref _StrTipoCobrarPagar, value, nameof(StrTipoCobrarPagar)); } }

		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
		[Ignore]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get { return _Merlin_MovimientoDocumentosFacturacion_Enc; } set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc)); } }
	}
}
