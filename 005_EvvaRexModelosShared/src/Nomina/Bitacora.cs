using System;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// One logged period of a payroll line (overtime, incapacity, leave): its hours or dates, the
    /// surcharge percentage and the value paid, reported as its own element in electronic payroll.
    /// </summary>
    public class Bitacora
    {
        public DateTime HoraInicial { get; set; }
        public DateTime HoraFinal { get; set; }
        public DateTime? FechaInicioIncapacidad { get; set; }
        public DateTime? FechaFinIncapacidad { get; set; }
        public decimal Horas { get; set; }
        public decimal PorcentajeRecargo { get; set; }
        public decimal Valor { get; set; }
    }
}
