using System;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Esta clase representa toda la información necesaria (y únicamente esto) para dar respuesta a la 
    /// información del turno requerida para su cálculo.
    /// </summary>
    public class InfoTurno
    {
        /// <summary>
        /// Identificador del turno.
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Hora de inicio del horario.
        /// </summary>
        public DateTime DesdeHora { get; set; }

        /// <summary>
        /// Hora de finalización del horario.
        /// </summary>
        public DateTime HastaHora { get; set; }

        /// <summary>
        /// Inicia y termina en el mismo día, en este caso no hay día de pago por descanso.
        /// </summary>
        public bool InicioYFinMismoDia { get; set; }

        /// <summary>
        /// Indica que el registro de turno pertenece a un empleado que se encuentra en periodo de prácticas.
        /// </summary>
        public bool Practicas { get; set; }
    }
}
