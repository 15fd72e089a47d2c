using Serilog.Core;
using Serilog.Events;

namespace EvvaRex.Modelos.Shared.Logging
{
    /// <summary>
    /// A sink that discards every event, used while logging is disabled.
    /// </summary>
    public class NullSink : ILogEventSink
    {
        public void Emit(LogEvent logEvent)
        {
        }
    }
}
