using Serilog;
using System;
using System.IO;

namespace EvvaRex.Modelos.Shared.Logging
{
    /// <summary>
    /// Loads Serilog's shared logger (Log.Logger) for services and tools: a daily file Log.txt in the
    /// given folder, or in the Logs folder beside the program when none is given.
    /// </summary>
    public static class ServiceLogger
    {
        public static void LoadLogger(string logPath)
        {
            logPath ??= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
            Directory.CreateDirectory(logPath);
            Log.Logger = new LoggerConfiguration()
                .WriteTo.File(Path.Combine(logPath, "Log.txt"), rollingInterval: RollingInterval.Day)
                .CreateLogger();
        }
    }
}
