/*
 * Describes an accounting movement line that can be validated. It holds the transaction and batch,
 * the account, voucher, document and cross document, the third party, and the debit or credit
 * side. It also carries the accounting, base, billing, currency and cost values, the term, cost
 * center, tax rate and special movement kind. Related objects cover the cash box, concept,
 * document headers, warehouses, production data and cost center.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IMovimientoContable : IValidable
	{
		decimal NumIdTransaccion { get; set; }
		decimal NumIdLote { get; set; }
		string StrCuenta { get; set; }
		string StrIdDocumento { get; set; }
		int IntIdComprobante { get; set; }
		string StrTipoDetalleTotal { get; set; }
		string StrIdDocumentoCruce { get; set; }
		int IntIdEmpresa { get; set; }
		decimal NumIdContrato { get; set; }
		string StrNit { get; set; }
		/// <summary>
		/// Two debit or credit side fields exist, StrIdCrDb and StrIdCr_Db, and nothing here ties
		/// them together.
		/// </summary>
		string StrIdCrDb { get; set; }
		decimal NumValorContable { get; set; }
		decimal NumValorBase { get; set; }
		int IntPlazo { get; set; }
		string StrIdDocContable { get; set; }
		string StrIdDocContableCruce { get; set; }
		string StrDetalle { get; set; }
		int IntIdModulo { get; set; }
		int? IntIdCentroDeCostos { get; set; }
		decimal? NumPorcentajeImpuesto { get; set; }
		int IntTipoRegistro { get; set; }
		decimal NumCostoTotal { get; set; }
		decimal NumValor { get; set; }
		decimal NumValorFacturacion { get; set; }
		decimal NumCantidad { get; set; }
		string StrIdCr_Db { get; set; }
		int? IdCostoGasto { get; set; }
		string StrObservacionConcepto { get; set; }
		/// <summary>
		/// InconsistenciasContables uses the EstadoProceso type, the same type IEtiquetable and the
		/// confirm arguments use for their validation state.
		/// </summary>
		EstadoProceso InconsistenciasContables { get; set; }
		decimal? NumIdtransaccionreferencia { get; set; }
		string StrIdDocumentoreferencia { get; set; }
		decimal NumValorMonedaTrans { get; set; }
		MovimientosContablesEspeciales TipoMovEspecial { get; set; }
		Merlin_cajas Merlin_cajas { get; set; }
		ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }
		Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }
		/// <summary>
		/// Two document headers are linked: the movement's own header and the header of its cross
		/// document.
		/// </summary>
		Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get; set; }
		Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_EncDocCruce { get; set; }
		Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get; set; }
		Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }
		Merlin_INV_Bodegas Merlin_INV_Bodegas_Para { get; set; }
		Merlin_Contratos Merlin_Tercero_Detalle { get; set; }
		/// <summary>
		/// DatosProduccion has no setter, so it is read-only through this interface; CentroDeCostos
		/// sits beside the plain IntIdCentroDeCostos id.
		/// </summary>
		Merlin_Movimientos_Produccion DatosProduccion { get; }
		Merlin_ParametrosEmpresa_CentrosDeCosto CentroDeCostos { get; set; }
	}
}
