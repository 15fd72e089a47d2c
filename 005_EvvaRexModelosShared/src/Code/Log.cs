using System;
using EvvaRex.Modelos.Shared.Logging;

namespace EvvaRex.Modelos.Shared.Code
{
    /// <summary>
    /// Program log: each entry (a text, an exception or any value) goes to the project's Logger,
    /// exceptions as errors.
    /// </summary>
    public static class Log
    {
        public static void Add(object entry)
        {
            if (entry is Exception ex) Logger.Error(ex);
            else Logger.Information(entry?.ToString());
        }
    }
}
