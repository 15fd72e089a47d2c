/*
 * Lets a model expose and change whether it is selected.
 */
namespace EvvaRex.Modelos.Base{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
