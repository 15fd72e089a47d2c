/*
 * Declares an internal class that has no members, fields or behavior.
 */
namespace EvvaRex.Modelos.Shared.Code
{
    class CryptHelper
    {
    }
}
