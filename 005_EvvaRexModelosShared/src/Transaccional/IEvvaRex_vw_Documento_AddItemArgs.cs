/*
 * Carries the document-level settings used when an item line is added. These are the company,
 * module, document ids and number, contract and seller, and the price list and inventory movement.
 * It also holds the tax, rounding and inventory flags, the AIU values, decimal places, currency
 * and exchange rate.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IEvvaRex_vw_Documento_AddItemArgs
	{
		bool BitExcentoImpuestos { get; set; }
		bool BitProveedorFacturaImpuestosIncluidos { get; set; }
		bool DocMgr_IgnorarRedondeoMoneda { get; set; }
		int DocMgr_ModoImpuestosVentasCompras { get; set; }
		string DocMgr_TipoConceptoTransaccional { get; set; }
		int? IntIdConceptoTransaccional { get; set; }
		int IntIdDocumento { get; set; }
		int IntIdEmpresa { get; set; }
		int? IntIdListaPrecios { get; set; }
		int IntIdModulo { get; set; }
		int? IntIdMovimientoInv { get; set; }
		short IntPlazasDecimales { get; set; }
		/// <summary>
		/// The three AIU values and Aiu_IncluidoEnElPrecio are nullable, so an unset value stays
		/// distinct from zero or false.
		/// </summary>
		decimal? NumAiu_A { get; set; }
		decimal? NumAiu_I { get; set; }
		decimal? NumAiu_U { get; set; }
		decimal NumDocumentonumero { get; set; }
		decimal NumIdContrato { get; set; }
		decimal? NumIdTerceroVendedor { get; set; }
		string StrIdDocumento { get; set; }
		bool BitAfectaInventario { get; set; }
		bool? Aiu_IncluidoEnElPrecio { get; set; }
		bool BitNoCalcularImpuestos { get; set; }
		decimal NumValorTrm { get; set; }
		int IntIdmoneda { get; set; }
	}
}
