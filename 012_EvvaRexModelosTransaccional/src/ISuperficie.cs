/*
 * A selectable, markable surface with a decimal Id and a Clone method.
 */
namespace EvvaRex.Modelos.Transaccional
{
    public interface ISuperficie
    {
        bool IsSelected { get; set; }

        decimal Id { get; set; }

        bool IsMarked { get; set; }

        ISuperficie Clone();
    }
}
