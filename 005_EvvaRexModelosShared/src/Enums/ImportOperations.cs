/*
 * Import actions 0–2, each with a Spanish alias of equal value.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ImportOperations
    {
        Update,
        Create,
        Ignore,
        Actualizar = Update,
        Crear = Create,
        Ignorar = Ignore,
    }
}
