/*
 * Carries what confirming a document uses: its module and document ids, number, description, a
 * validation state, and whether withholdings are calculated.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IEvvaRex_vw_Documento_ConfirmarArgs
	{
		bool BitDocMgr_CalcRetenciones { get; set; }
		int? IntIdDocumentoModulo { get; set; }
		int IntIdModulo { get; set; }
		string StrDescripcion { get; set; }
		string StrIdDocumento { get; set; }
		EstadoProceso EstadoValidar { get; set; }
		decimal NumDocumentonumero { get; set; }
		int IntIdDocumento { get; set; }
	}
}
