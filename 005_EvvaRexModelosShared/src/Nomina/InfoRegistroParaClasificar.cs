using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Esta clase representa toda la información necesaria (y únicamente esto) para dar respuesta a la 
    /// clasificación de los datos proveidos por la máquina dactilar en los conceptos de nómina requeridos.
    /// </summary>
    public class InfoRegistroParaClasificar
    {
        /// <summary>
        /// Si hay un festivo en la fecha de ingreso.
        /// </summary>
        public bool FechaIngresoEnFestivo { get; set; }

        /// <summary>
        /// Si hay un festivo en la fecha de salida.
        /// </summary>
        public bool FechaSalidaEnFestivo { get; set; }

        /// <summary>
        /// Si en una sola fecha en la que se detrecta un festivo.
        /// </summary>
        public bool HoraInicialFinalEnMismoDia { get; set; }

        /// <summary>
        /// Hora de ingreso del empleado, después de un ajuste antes de iniciar con el cálculo de la nómina.
        /// </summary>
        public DateTime FechaIngresoAjustaParaCalculo { get; set; }

        /// <summary>
        /// Hora de salida del empleado, después de un ajuste antes de iniciar con el cálculo de la nómina.
        /// </summary>
        public DateTime FechaSalidaAjustadaParaCalculo { get; set; }

        /// <summary>
        /// Minutos de gracia a los que tiene derecho el empleado. 
        /// El turno define que en caso de llegar 10 minutos tarde o salir 10 minutos tarde, no se le penaliza.
        /// </summary>
        public int MinutosAjustadosParaCalculo { get; set; }

        /// <summary>
        /// Turno que se le asignó al empleado en el dia del registro.
        /// </summary>
        public Merlin_NM_Turnos Turno { get; set; }

        /// <summary>
        /// Listado de registros de los que se requirió para rellenar los faltantes en la <see cref="Merlin_Nm_TurnosTrabajados.HoraIngreso"/>
        /// o en la <see cref="Merlin_Nm_TurnosTrabajados.HoraSalida"/>, o en ambas.
        /// </summary>
        public List<Merlin_Nm_TurnosTrabajados> RegistrosIncluidos { get; set; }

        /// <summary>
        /// Los minutos que debería estar el empleado trabajando (número de minutos discretos y diferentes, 
        /// sin contar el mismo multiple veces por repetirse en días con horario variable).
        /// </summary>
        public decimal MinutosEsperadosTurno { get; set; }

        /// <summary>
        /// Los minutos que el empleado trabajó (número de minutos discretos y diferentes, 
        /// sin contar el mismo multiple veces por repetirse en días con horario variable).
        /// </summary>
        public decimal MinutosTrabajadosTotales { get; set; }

        /// <summary>
        /// Turnos trabajados - la diferencia de <see cref="Merlin_Nm_TurnosTrabajados.HoraIngreso"/> 
        /// y de <see cref="Merlin_Nm_TurnosTrabajados.HoraSalida"/> en minutos de ese único registro.
        /// </summary>
        public decimal MinutosTrabajadosRegistro { get; set; }
        public bool Festivo { get; set; }
        public bool Nocturno { get; set; }
        public bool DiaNoLaboral { get; set; }
    }
}
