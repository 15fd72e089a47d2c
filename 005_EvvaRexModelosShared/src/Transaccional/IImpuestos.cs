using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// NumTasa and NumValor sit alongside the computed NumValorImpuesto. Gift quantities carry a
	/// separate NumValorImpuestoObsequios.
	/// </summary>
	public interface IImpuestos : IEntity
	{
		string StrIdDocumento { get; set; }
		decimal NumIdTransaccion { get; set; }
		decimal NumIdConcepto { get; set; }
		decimal NumIdConcepto_Impuesto { get; set; }
		decimal NumTasa { get; set; }
		decimal NumValor { get; set; }
		decimal NumValorImpuesto { get; set; }
		bool IsSelected { get; set; }
		decimal NumValorImpuestoObsequios { get; set; }
		Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion_Impuesto { get; set; }
		TiposDeImpuestos TipoImpuesto { get; set; }

		// The values the adjusted-tax procedures (uspMerlin_Movimientos*_Impuestos_Add) take besides the
		// rate and values: the row, its company, third party, document, origin, line, kind, item and flags.
		decimal Id { get; set; }
		int Compania { get; set; }
		decimal Tercero { get; set; }
		string Documento { get; set; }
		int ModuloOrigen { get; set; }
		int DocSubOrigen { get; set; }
		int NumLinea { get; set; }
		TiposDeImpuestos Tipo { get; set; }
		string Clasificacion { get; set; }
		string Condicion { get; set; }
		decimal Item { get; set; }
		bool Afecta { get; set; }
		bool Activo { get; set; }
		bool Retenido { get; set; }
		decimal IdMovimiento { get; set; }
	}
}
