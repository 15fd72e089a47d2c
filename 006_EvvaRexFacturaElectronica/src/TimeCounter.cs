using EvvaRex.Modelos.Shared.Base;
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

        /// <summary>
        /// Ends the count of a call to DIAN and records its duration in estado as information (it is no
        /// inconsistency). The timer holds no DIAN status, so the status code starts empty.
        /// </summary>
        public void CheckElapsedTime(string origen, EstadoProceso estado, out string statusCode)
        {
            estado.AddInconsistencia(origen, ElapsedTimeSeconds(), TipoInconsistencia.Info);
            statusCode = null;
        }
    }
}
