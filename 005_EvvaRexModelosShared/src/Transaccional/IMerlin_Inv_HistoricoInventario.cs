/*
 * Describes one row of an inventory history. Each row holds a sequence number, the transaction,
 * warehouse and item, and the item's group, line and class. It also carries the row's quantity and
 * costs, quantity and value balances, document ids and date, the movement kind and direction, the
 * last cost, and an error flag with its id and text.
 */
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IMerlin_Inv_HistoricoInventario
	{
		decimal Secuencia { get; set; }
		decimal NumIdTransaccion { get; set; }
		string StrObservacionConcepto { get; set; }
		int Bodega { get; set; }
		string StrNombreBodega { get; set; }
		decimal NumCantidad { get; set; }
		decimal NumCostoUnitaro { get; set; }
		decimal NumCostoTotal { get; set; }
		/// <summary>
		/// SaldoCantidad and SaldoValor hold balances next to the row's own NumCantidad and
		/// NumCostoTotal.
		/// </summary>
		decimal SaldoCantidad { get; set; }
		decimal SaldoValor { get; set; }
		DateTime? DatFechaDocumento { get; set; }
		string Id { get; set; }
		int? IntIdMovimientoInventario { get; set; }
		string StrSentido { get; set; }
		string StrDescripcionMovimientoInv { get; set; }
		/// <summary>
		/// OrigenMov is plain text here, while IDetalleMovimiento types its OrigenMov as
		/// OrigenDelMovimiento.
		/// </summary>
		string OrigenMov { get; set; }
		decimal NumIdConcepto { get; set; }
		string StrDescripcionConcepto { get; set; }
		string StrIdDocumento { get; set; }
		string StrIdDocumentoFinal { get; set; }
		bool ErrorStatus { get; set; }
		int? IdError { get; set; }
		string Descripcion { get; set; }
		decimal NumIdGrupoProducto { get; set; }
		string StrDescripcionGrupo { get; set; }
		decimal NumIdLineaProducto { get; set; }
		string StrDescripcionLinea { get; set; }
		decimal NumIdClaseProducto { get; set; }
		string StrDescripcionClase { get; set; }
		decimal NumUltimoCosto { get; set; }
		decimal NumUltimoCostoTotal { get; set; }
	}
}
