/*
 * Declares an empty class with no members, fields or behavior.
 */
namespace EvvaRex.Apps.Modelos.Transaccional.Extended
{
    public class ExtensionPlaceholder
    {
    }
}
