/*
 * Gives a type a settable shortcut string.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IShortCut
	{
		string ShortCut { get; set; }
	}
}
