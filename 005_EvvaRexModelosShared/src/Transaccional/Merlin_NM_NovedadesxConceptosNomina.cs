/*
 * Represents a payroll entry for one payroll concept and sub-concept as a sqlite-net row. It has
 * optional links to a contract, a worked shift and a payroll cycle. Time and salary amounts each
 * come with a unit-of-measure id, and there are employer and employee percentages and audit user
 * names. All setters go through BaseModel.SetProperty. The five Ignore-marked navigation
 * properties hold the contract, shift, two units and cycle in memory only, and the cycle class in
 * this document keeps a collection of this type.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_NM_NovedadesxConceptosNomina : BaseModel
    {
        private int _IntIdNovedad;
        private int _NumIdConceptoNomina_ConceptosNomina;
        private int _NumIdSubConceptoNomina;
        /// <summary>
        /// Both dates are nullable, so an entry can lack a start or an end. This class does not
        /// require the end to follow the start.
        /// </summary>
        private DateTime? _DatFechaActivacion;
        private DateTime? _DatFechaFinalizacion;
        private decimal? _NumIdContrato;
        /// <summary>
        /// Non-nullable, so a new instance starts as false until set.
        /// </summary>
        private bool _BitProcesado;
        /// <summary>
        /// Decimal? while Merlin_nm_CiclosDeNomina.IntIdCiclo is an int, so comparing the two needs
        /// a conversion and a null check.
        /// </summary>
        private decimal? _IntIdCicloAsociado;
        private decimal? _NumIdTurnoTrabajado;
        /// <summary>
        /// Every amount has its own unit id (total time, basic salary, minutes total), all
        /// nullable, so an amount may be present with its unit missing or the reverse.
        /// </summary>
        private int? _IntIdUMTotalTiempo;
        private decimal? _NumValorSueldoBasico;
        private int? _IntIdUMValorSueldoBasico;
        private decimal? _NumTotalTiempo;
        /// <summary>
        /// The two percentages cannot be null and default to 0, while the total value is nullable,
        /// so a missing total stays distinguishable from a zero total.
        /// </summary>
        private decimal _NumPorcentajeEmpleador;
        private decimal _NumPorcentajeEmpleado;
        private decimal? _NumValorTotalConceptoNomina;
        private decimal? _NumTotalTiempoMinutos;
        private int? _IntIdUMTotalTiempoMinutos;
        /// <summary>
        /// Creator and last modifier names are plain strings, with no check in this class.
        /// </summary>
        private string _StrUsuarioCrea;
        private string _StrUsuarioModifica;
        private Merlin_Contratos _Merlin_Contratos;
        private Merlin_Nm_TurnosTrabajados _Merlin_Nm_TurnosTrabajados;
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
        /// <summary>
        /// Second unit navigation of the same type as _Merlin_UnidadesDeMedida. Which of the unit
        /// id columns each one mirrors is not fixed by this class, so assign them consistently.
        /// </summary>
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida1;
        private Merlin_nm_CiclosDeNomina _Merlin_nm_CiclosDeNomina;


        public int IntIdNovedad { get => _IntIdNovedad; set => SetProperty(ref _IntIdNovedad, value); }
        public int NumIdConceptoNomina_ConceptosNomina { get => _NumIdConceptoNomina_ConceptosNomina; set => SetProperty(ref _NumIdConceptoNomina_ConceptosNomina, value); }
        public int NumIdSubConceptoNomina { get => _NumIdSubConceptoNomina; set => SetProperty(ref _NumIdSubConceptoNomina, value); }
        public DateTime? DatFechaActivacion { get => _DatFechaActivacion; set => SetProperty(ref _DatFechaActivacion, value); }
        public DateTime? DatFechaFinalizacion { get => _DatFechaFinalizacion; set => SetProperty(ref _DatFechaFinalizacion, value); }
        public decimal? NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
        public bool BitProcesado { get => _BitProcesado; set => SetProperty(ref _BitProcesado, value); }
        public decimal? IntIdCicloAsociado { get => _IntIdCicloAsociado; set => SetProperty(ref _IntIdCicloAsociado, value); }
        public decimal? NumIdTurnoTrabajado { get => _NumIdTurnoTrabajado; set => SetProperty(ref _NumIdTurnoTrabajado, value); }
        public int? IntIdUMTotalTiempo { get => _IntIdUMTotalTiempo; set => SetProperty(ref _IntIdUMTotalTiempo, value); }
        public decimal? NumValorSueldoBasico { get => _NumValorSueldoBasico; set => SetProperty(ref _NumValorSueldoBasico, value); }
        public int? IntIdUMValorSueldoBasico { get => _IntIdUMValorSueldoBasico; set => SetProperty(ref _IntIdUMValorSueldoBasico, value); }
        public decimal? NumTotalTiempo { get => _NumTotalTiempo; set => SetProperty(ref _NumTotalTiempo, value); }
        public decimal NumPorcentajeEmpleador { get => _NumPorcentajeEmpleador; set => SetProperty(ref _NumPorcentajeEmpleador, value); }
        public decimal NumPorcentajeEmpleado { get => _NumPorcentajeEmpleado; set => SetProperty(ref _NumPorcentajeEmpleado, value); }
        public decimal? NumValorTotalConceptoNomina { get => _NumValorTotalConceptoNomina; set => SetProperty(ref _NumValorTotalConceptoNomina, value); }
        public decimal? NumTotalTiempoMinutos { get => _NumTotalTiempoMinutos; set => SetProperty(ref _NumTotalTiempoMinutos, value); }
        public int? IntIdUMTotalTiempoMinutos { get => _IntIdUMTotalTiempoMinutos; set => SetProperty(ref _IntIdUMTotalTiempoMinutos, value); }
        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }
        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); }

        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }
        [Ignore]
        public virtual Merlin_Nm_TurnosTrabajados Merlin_Nm_TurnosTrabajados { get => _Merlin_Nm_TurnosTrabajados; set => SetProperty(ref _Merlin_Nm_TurnosTrabajados, value); }
        [Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida { get => _Merlin_UnidadesDeMedida; set => SetProperty(ref _Merlin_UnidadesDeMedida, value); }
        [Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida1 { get => _Merlin_UnidadesDeMedida1; set => SetProperty(ref _Merlin_UnidadesDeMedida1, value); }
        [Ignore]
        public virtual Merlin_nm_CiclosDeNomina Merlin_nm_CiclosDeNomina { get => _Merlin_nm_CiclosDeNomina; set => SetProperty(ref _Merlin_nm_CiclosDeNomina, value); }

    }

}
