/// <summary>
/// Indica que un registro puede ser seleccionado, ejemplo un registro en la UI.
/// </summary>
namespace EvvaRex.Modelos.Shared.Base
{
    public interface ISelectable
    {
        /// <summary>
        /// Selection state is stored on the record itself.
        /// </summary>
        bool IsSelected { get; set; }
    }
}
