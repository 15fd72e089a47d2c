using System.Diagnostics;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Aids for developers: Stop breaks into an attached debugger and does nothing otherwise.
    /// </summary>
    public static class DevelopHelper
    {
        public static void Stop()
        {
            if (Debugger.IsAttached)
                Debugger.Break();
        }
    }
}
