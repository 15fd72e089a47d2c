/*
 * Internal class with no members, visible only within this assembly.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    internal class FACEDocInfo
    {
    }
}
