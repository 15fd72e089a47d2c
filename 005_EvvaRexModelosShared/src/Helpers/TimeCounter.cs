/*
 * Measures local clock time from construction to each ElapsedTimeSeconds call. Each call
 * overwrites EndDate.
 */
using System;

namespace EvvaRex.Modelos.Shared.Helpers
{
    public class TimeCounter
    {
        public TimeCounter()
        {
            StartDate = DateTime.Now;
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public string ElapsedTimeSeconds()
        {
            EndDate = DateTime.Now;
            TimeSpan elapsed = EndDate.Subtract(StartDate);

            // The cast truncates, so 2.9 seconds prints as 2.
            return string.Format("Procesado en {0} seg.", (int)elapsed.TotalSeconds);
        }
    }
}
