using System;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Contiene los tags de tiempo (Hora Normal, Hora Extra, Descansos, etc), estos TAG's son importantes, ya que son usados para configurar automáticamente los recargos y clasificar los registros de control de acceso
    /// </summary>
    public class ConceptosTable
    {
        /// <summary>
        /// Identificador del TAG
        /// </summary>
        public EvvaRexTags Tag { get; set; }
        /// <summary>
        /// Especifica si puede aplicar éste tiempo cuando es tiempo festivo
        /// </summary>
        public bool AplicableEnFestivo { get; set; }
        /// <summary>
        /// Establece la fecha desde la cual aplica
        /// </summary>
        public DateTime AplicableDesde { get; set; }
        /// <summary>
        /// Establece la fecha hasta la cual aplica
        /// </summary>
        public DateTime AplicableHasta { get; set; }
        /// <summary>
        /// Indica si la hora inicial del turno de trabajo y la hora final suceden en el mismo día
        /// </summary>
        public bool HoraInicioYFinEnMismoDia { get; set; }
        /// <summary>
        /// Indica si el horario sucede en un turno en específico
        /// </summary>
        public bool DependeDelTurno { get; set; }
        /// <summary>
        /// Máximo de horas que puede sumar el recargo
        /// </summary>
        public decimal MaxHoras { get; set; }
    }
}
