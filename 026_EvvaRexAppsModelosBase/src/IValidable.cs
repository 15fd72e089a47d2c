/*
 * Exposes an object's validation state and validity flag for joining.
 */
namespace EvvaRex.Apps.Modelos.Base
{
    public interface IValidable
    {
        EstadoProceso EstadoValidar { get; set; }
        bool IsValid { get; set; }
    }
}
