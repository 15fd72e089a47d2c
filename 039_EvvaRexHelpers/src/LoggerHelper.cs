using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace EvvaRex.Helpers
{
    /// <summary>One entry of a document's status log: what it is about, when, and the answer or error recorded.</summary>
    public class LogItem
    {
        public string Id { get; set; }
        public DateTime Fecha { get; set; }
        public object Obj { get; set; }
    }

    /// <summary>
    /// Keeps the status log of an electronic document (its StatusLog text) as a JSON list of LogItem, oldest
    /// first. A log that is not such a list (older plain text) is kept as its first entry.
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>Adds an entry to the log and returns the new log text. An exception is recorded as its text.</summary>
        public static string WriteToLog(string log, string id, DateTime fecha, object obj)
        {
            var items = Read(log);
            items.Add(new LogItem { Id = id, Fecha = fecha, Obj = obj is Exception ex ? ex.ToString() : obj });
            return JsonSerializer.Serialize(items);
        }

        /// <summary>A new log with the result of a payroll submission.</summary>
        public static string UpdateLog(string mensaje, bool exitoso, string periodo, string error, string idDocumento, string tiempo)
        {
            return WriteToLog(null, idDocumento, DateTime.Now, new { Mensaje = mensaje, Exitoso = exitoso, Periodo = periodo, Error = error, Tiempo = tiempo });
        }

        /// <summary>The latest entry of the log, or null when it is empty.</summary>
        public static LogItem GetLastLogItem(string log) => Read(log).LastOrDefault();

        private static List<LogItem> Read(string log)
        {
            if (string.IsNullOrWhiteSpace(log)) return new List<LogItem>();
            try
            {
                return JsonSerializer.Deserialize<List<LogItem>>(log) ?? new List<LogItem>();
            }
            catch (JsonException)
            {
                return new List<LogItem> { new LogItem { Obj = log } };
            }
        }
    }
}
