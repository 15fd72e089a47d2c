/*
 * Declares two empty classes: _Imports, with an empty Execute method, and Dummy.
 */
namespace EvvaRex.UI.Blazor
{
    public class _Imports
    {
        protected void Execute()
        {
        }
    }
}
namespace EvvaRex.UI.Blazor
{
    public class Dummy
    {
    }
}
