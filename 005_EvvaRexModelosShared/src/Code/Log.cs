using System;

namespace EvvaRex.Modelos.Shared.Code
{
    /// <summary>
    /// Program log: each entry (a text, an exception or any value) is written to the Serilog logger,
    /// exceptions as errors.
    /// </summary>
    public static class Log
    {
        public static void Add(object entry)
        {
            if (entry is Exception ex) Serilog.Log.Logger.Error(ex, ex.Message);
            else Serilog.Log.Logger.Information("{Entry}", entry);
        }
    }
}
