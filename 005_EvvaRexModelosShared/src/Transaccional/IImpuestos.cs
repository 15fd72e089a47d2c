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
	}
}
