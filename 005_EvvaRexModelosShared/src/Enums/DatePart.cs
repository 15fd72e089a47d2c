/*
 * Lists date and time parts, several with Enum descriptions, plus aliases that reuse values: Date
 * and DateOnly are 1, and DateTime and Both are 0.
 */
using EvvaRex.Attributes;
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum DatePart
    {
        [Enum(Description = "Fecha y hora")]
        DateAndHour,
        [Enum(Description = "Solo Fecha")]
        JustDate,
        /// <summary>
        /// Because Date reuses 1, JustHour continues from it as 2.
        /// </summary>
        Date = JustDate,
        [Enum(Description = "Solo Hora")]
        JustHour,
        [Enum(Description = "Solo Hora GMT")]
        JustHourGMT,
        DateAndHourGmt,

        [Enum(Description = "Fecha Y Hora para persistir en TSql  ")]
        DateAndHourTSql,
        // members the document engine (EngineFuncs) uses
        WithTimeSeconds,
        DateOnly = JustDate,
        DateTime = DateAndHour,
        Complete = 7,
        Both = DateAndHour,
        HourMinuteSecond = 8,
        Time = 9,
    }
}
