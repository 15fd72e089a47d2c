using System.Collections.Concurrent;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// The most recent operations traced before a service call, newest last, so a failure can be followed back to them.
    /// </summary>
    public static class EvvaRexDiagnostics
    {
        private const int MaxEntries = 100;

        public static ConcurrentQueue<string> StackTrace { get; } = new ConcurrentQueue<string>();

        public static void AddStackTrace(string entry)
        {
            StackTrace.Enqueue(entry);
            while (StackTrace.Count > MaxEntries && StackTrace.TryDequeue(out _)) { }
        }
    }
}
