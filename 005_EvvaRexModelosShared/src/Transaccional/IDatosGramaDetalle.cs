/*
 * Holds one detail row of a grama with its movement, piece, part and symbol ids.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IDatosGramaDetalle
	{
		decimal IdGrama { get; set; }
		decimal GramaMovimientoId { get; set; }
		decimal GramaIdPieza { get; set; }
		decimal IdParte { get; set; }
		short IdSimbolo { get; set; }
	}
}
