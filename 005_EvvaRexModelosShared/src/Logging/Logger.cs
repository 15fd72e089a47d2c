/*
 * Wraps a static Serilog ILogger that the static constructor builds once from MySettings.Settings.
 * When logging is enabled it writes to a file that rolls over each day. When it is disabled it
 * writes to a NullSink. Every helper first turns null, empty or whitespace messages into readable
 * placeholders, and may add a JSON dump of a data object. A shared timestamp lets
 * TiempoTranscurrido log how much time passed since its previous call.
 */
namespace EvvaRex.Modelos.Shared.Logging
{
    using Newtonsoft.Json;
    using EvvaRex.Modelos.Shared.Extensions;
    using Serilog;
    using Serilog.Events;

    using System;
    using System.Collections.Generic;
    using System.IO;
  
    public static class Logger
    {
        static Logger()
        {
            // The settings are read only once, the first time Logger is used, so changes made
            // later to the settings have no effect on the logger.
            if (MySettings.Settings.EnableLogging)
            {
                // This is the directory part of the combined path, which is LoggingPath itself. It
                // is created first so the file sink has somewhere to write.
                var directory = Path.GetDirectoryName(Path.Combine(MySettings.Settings.LoggingPath, "Log.txt"));
                if (!Directory.Exists(directory))
                {
                    _ = Directory.CreateDirectory(directory);
                }
             
                // With RollingInterval.Day, Serilog adds a date to the file name, so each day's
                // output goes to a separate file.
                Instance = new LoggerConfiguration()
                   .MinimumLevel.Is(MySettings.Settings.LoggingLevel)
                   .WriteTo.File(Path.Combine(MySettings.Settings.LoggingPath, "Log.txt"), rollingInterval: RollingInterval.Day)
                   .CreateLogger();
                MustLogData = new List<LogEventLevel> { LogEventLevel.Fatal, LogEventLevel.Error, LogEventLevel.Debug, LogEventLevel.Information }.Contains(MySettings.Settings.LoggingLevel);
            }
            else
            {
                Instance = new LoggerConfiguration()
                     .WriteTo.Sink(new NullSink())
                     .CreateLogger();
            }
        }

        #region Properties

        /// <summary>
        /// Instance can be set from outside. Every helper calls it through ?., so setting it to
        /// null silences them without throwing.
        /// </summary>
        public static ILogger Instance { get; set; }
        private static bool MustLogData { get; set; }

        #endregion Properties
        #region Metodos Estaticos Publicos

        public static void Error(string message)
        {
            Instance?.Error(message.GetValidStringMessage());
        }

        public static void Error(Exception ex)
        {
            // The exception must not be null, because ex.Message is read without a check. The
            // stack trace is then written again as a second, separate error entry.
            Instance?.Error(ex, ex.Message);
            Instance?.Error(ex.StackTrace);
        }

        public static void Information(string message)
        {
            Instance?.Information(message.GetValidStringMessage());
        }

        /// <summary>
        /// Both overloads of TiempoTranscurrido share this value, so each call measures from the
        /// most recent call of either overload.
        /// </summary>
        private static DateTime? LastTime { get; set; }

        public static void TiempoTranscurrido(string message)
        {
            // On the first call LastTime is null, so both operands are close to the same moment
            // and the logged time is about 0 ms. Calls at 10.000 s and then 10.250 s log 250 ms,
            // and the cast to long drops any fraction of a millisecond.
            var elapsed = DateTime.Now - (LastTime ?? DateTime.Now);
            LastTime = DateTime.Now;
            long ms = (long)elapsed.TotalMilliseconds;
            Information($"Elapsed time: {ms} ms");
            Instance?.Information(message.GetValidStringMessage());
        }

        /// <summary>
        /// The same elapsed-time step as TiempoTranscurrido, written to the given logger.
        /// </summary>
        public static void TiempoTranscurrido(this ILogger logger, string message)
        {
            var elapsed = DateTime.Now - (LastTime ?? DateTime.Now);
            LastTime = DateTime.Now;
            logger?.Information($"Elapsed time: {(long)elapsed.TotalMilliseconds} ms");
            logger?.Information(message.GetValidStringMessage());
        }

        public static void Information<T>(string message, T data)
        {
            Instance?.Information(message.GetValidStringMessage());
            LogData(data, LogEventLevel.Information);
        }

        public static void Warning<T>(string message, T data)
        {
            Instance?.Warning(message.GetValidStringMessage());
            LogData(data, LogEventLevel.Information);
        }

        public static void Warning(string message)
        {
            Instance?.Warning(message.GetValidStringMessage());
        }

        public static void Verbose<T>(string message, T data)
        {
            Instance?.Verbose(message.GetValidStringMessage());
            LogData(data, LogEventLevel.Information);
        }

        public static void Debug<T>(string message)
        {
            Instance?.Debug(message.GetValidStringMessage());
        }

        #endregion Metodos Estaticos Publicos

        #region Private Metodos Estaticos
        private static void LogData<T>(T data, LogEventLevel level)
        {
            // MustLogData is worked out again from the level passed in on each call, which
            // replaces the value set in the static constructor.
            MustLogData = new List<LogEventLevel> { LogEventLevel.Fatal, LogEventLevel.Error, LogEventLevel.Debug, LogEventLevel.Information }.Contains(level);
            if (MustLogData && data != null)
            {
                // Json.NET serialization can throw, for example on a reference loop. The catch
                // records the failure, so logging never makes the caller fail.
                try
                {
                    Instance?.Information("Data:" + JsonConvert.SerializeObject(data));
                }
                catch (Exception ex)
                {
                    Instance?.Information("No pude serializar los datos");
                    Instance?.Error(ex, ex.Message);
                    Instance?.Information(ex, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Because this is an extension method, it still runs when message is null: null gives
        /// "null", "" gives "empty", and "   " gives "spaces".
        /// </summary>
        private static string GetValidStringMessage(this string message)
        {
            if (StringExtension.IsNullOrEmptyOrWhiteSpace(message))
            {
                if (message == null)
                {
                    return "null";
                }
                else if (message == string.Empty)
                {
                    return "empty";
                }
                else if (string.IsNullOrWhiteSpace(message))
                {
                    return "spaces";
                }
                else
                {
                    return "null";
                }
            }
            else
            {
                return message;
            }
        }
        #endregion Private Metodos Estaticos
    }
}
