/*
 * Describes a surface with a decimal id, selected and marked flags, and a Clone method.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface ISuperficie
	{
		bool IsSelected { get; set; }

		decimal Id { get; set; }

		bool IsMarked { get; set; }

		ISuperficie Clone();
	}
}
