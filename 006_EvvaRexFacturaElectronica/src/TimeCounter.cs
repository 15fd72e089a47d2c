using EvvaRex.Recursos.Lenguaje;
using System;

namespace EvvaRex.FacturaElectronica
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
            // Every call moves EndDate, so repeated calls measure from construction, not from the
            // previous call.
            EndDate = DateTime.Now;
            TimeSpan span = EndDate.Subtract(StartDate);
            // Truncates, so 2.9 seconds reports as 2.
            return string.Format(Labels.GENERAL_ProcesadoEn, (int)span.TotalSeconds);
        }
    }
}
