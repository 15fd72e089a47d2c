using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Esta clase representa toda la información necesaria (y únicamente esto) para dar respuesta a la
    /// información requerida por cada empleado del módulo de Nómina Electrónica.
    /// </summary>
    public class NominaIndividual : BaseModel
    {
        #region Modelos referenciados
        /// <summary>
        /// Kept separate from Tercero so the employee can be identified before the full record is
        /// loaded.
        /// </summary>
        private decimal _IdTercero;
        /// <summary>
        /// Representa el ID del tercero del empleado seleccionado por el cliente.
        /// </summary>
        public decimal IdTercero { get => _IdTercero; set => SetProperty(ref _IdTercero, value); }

        private Merlin_Contratos _Tercero;
        /// <summary>
        /// Representa el tercero del empleado (con todo lo que hay dentro).
        /// </summary>
        public Merlin_Contratos Tercero { get => _Tercero; set => SetProperty(ref _Tercero, value); }

        private EvvaRex_NM_Contratos _Contrato;
        /// <summary>
        /// Representa el contrato del empleado seleccionado por el cliente (con todo lo que hay dentro).
        /// </summary>
        public EvvaRex_NM_Contratos Contrato { get => _Contrato; set => SetProperty(ref _Contrato, value); }

        /// <summary>
        /// Holds only this employee's records, filtered by id from the document-wide list.
        /// </summary>
        private List<Merlin_Nm_TurnosTrabajados> _RegistrosControlDeAcceso;
        /// <summary>
        /// Acumula los registros según el NIT del empleado.
        /// </summary>
        public List<Merlin_Nm_TurnosTrabajados> RegistrosControlDeAcceso { get => _RegistrosControlDeAcceso; set => SetProperty(ref _RegistrosControlDeAcceso, value); }

        /// <summary>
        /// Detallado holds each concept line; Consolidado holds the same concepts grouped per
        /// employee.
        /// </summary>
        private ObservableCollection<EvvaRex_NM_Nomina> _Detallado;
        /// <summary>
        /// Detallado de la nómina.
        /// </summary>
        public ObservableCollection<EvvaRex_NM_Nomina> Detallado { get => _Detallado; set => SetProperty(ref _Detallado, value); }

        private ObservableCollection<EvvaRex_NM_Nomina> _Consolidado;
        /// <summary>
        /// Consolidado de la nómina.
        /// </summary>
        public ObservableCollection<EvvaRex_NM_Nomina> Consolidado { get => _Consolidado; set => SetProperty(ref _Consolidado, value); }
        #endregion

        /// <summary>
        /// Salario básico del empleado utilizado.
        /// </summary>
        public decimal SalarioBasico { get => Contrato.UsarSalarioDelCargo ? Contrato.EvvaRex_NM_Cargos.SalarioBasico : Contrato.ValorSalario; }


        #region Datos auxiliares
        /// <summary>
        /// Running accrued amount kept separately from TotalDevengado.
        /// </summary>
        private decimal _Devengado;
        public decimal Devengado { get => _Devengado; set => SetProperty(ref _Devengado, value); }

        private int _DiasNoLaborados;
        /// <summary>
        /// Días que no fueron laborados en el periodo asignado.
        /// </summary>
        public int DiasNoLaborados { get => _DiasNoLaborados; set => SetProperty(ref _DiasNoLaborados, value); }

        private decimal _TotalDevengado;
        /// <summary>
        /// Total de devengados en el ciclo de nómina en curso.
        /// </summary>
        public decimal TotalDevengado { get => _TotalDevengado; set => SetProperty(ref _TotalDevengado, value); }

        private decimal _TotalDeducciones;
        /// <summary>
        /// Total de deducciones en el ciclo de nómina en curso.
        /// </summary>
        public decimal TotalDeducciones { get => _TotalDeducciones; set => SetProperty(ref _TotalDeducciones, value); }

        /// <summary>
        /// Not computed from TotalDevengado and TotalDeducciones; the calculation must set it, for
        /// example 1,500,000 minus 120,000 gives 1,380,000.
        /// </summary>
        private decimal _TotalAPagar;
        /// <summary>
        /// Total a pagar al empleado.
        /// </summary>
        public decimal TotalAPagar { get => _TotalAPagar; set => SetProperty(ref _TotalAPagar, value); }

        private System.DateTime _FechaIngreso;
        /// <summary>
        /// Entrada y salida del turno del empleado; su diferencia da las horas de un día (NominaFuncs.CalcularConceptos).
        /// </summary>
        public System.DateTime FechaIngreso { get => _FechaIngreso; set => SetProperty(ref _FechaIngreso, value); }

        private System.DateTime _FechaSalida;
        public System.DateTime FechaSalida { get => _FechaSalida; set => SetProperty(ref _FechaSalida, value); }
        #endregion
    }
}
