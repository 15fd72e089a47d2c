using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Esta clase representa toda la información necesaria (y únicamente esto) para dar respuesta a la
    /// información requerida por el módulo de Nómina Electrónica.
    /// </summary>
    public class NominaDocument : BaseModel
    {
        #region Modelos referenciados
        /// <summary>
        /// Reference fields start null; consumers must assign them before the calculation uses
        /// them.
        /// </summary>
        private Merlin_nm_CiclosDeNomina _Ciclo;
        /// <summary>
        /// Representa el ciclo de nómina seleccionado por el cliente (con todo lo que hay dentro).
        /// </summary>
        public Merlin_nm_CiclosDeNomina Ciclo { get =>_Ciclo; set => SetProperty(ref _Ciclo, value); }

        /// <summary>
        /// An async-aware collection, unlike the other lists here, so access-control records can be
        /// filled from a background task while bound to a view.
        /// </summary>
        private AsyncObservableCollection<Merlin_Nm_TurnosTrabajados> _RegistrosControlDeAcceso;
        /// <summary>
        /// Representa la información del control de acceso entregado por el cliente (con todo lo que hay dentro).
        /// </summary>
        public AsyncObservableCollection<Merlin_Nm_TurnosTrabajados> RegistrosControlDeAcceso { get => _RegistrosControlDeAcceso; set => SetProperty(ref _RegistrosControlDeAcceso, value); }

        /// <summary>
        /// Holidays and Sundays are kept in separate lists, so a date in both counts as each;
        /// lookups should compare the date part only.
        /// </summary>
        private List<DateTime> _Festivos;
        /// <summary>
        /// Listado de festivos abstraidos de la base de datos.
        /// </summary>
        public List<DateTime> Festivos { get => _Festivos; set => SetProperty(ref _Festivos, value); }

        private List<DateTime> _Dominicales;
        /// <summary>
        /// Listado de dominicales abstraidos de la base de datos.
        /// </summary>
        public List<DateTime> Dominicales { get => _Dominicales; set => SetProperty(ref _Dominicales, value); }

        /// <summary>
        /// Replacing the whole collection raises notification through SetProperty; adding items
        /// raises it only through the collection itself.
        /// </summary>
        private ObservableCollection<NominaIndividual> _DetalleLiquidado;
        /// <summary>
        /// Representa la composición de todos los detallados de cada empleado que le corresponde el cálculo de su nómina (con todo lo que hay dentro).
        /// </summary>
        public ObservableCollection<NominaIndividual> DetalleLiquidado { get => _DetalleLiquidado; set => SetProperty(ref _DetalleLiquidado, value); }


        /// <summary>
        /// These four bounds are plain auto-properties without notification, and default to
        /// DateTime.MinValue when unset. Only their time of day is meaningful; the night range may
        /// cross midnight, for example 21:00 to 06:00.
        /// </summary>
        public DateTime HoraInicialHorarioDiurno { get; set; }

        public DateTime HoraFinalHorarioDiurno { get; set; }

        public DateTime HoraInicialHorarioNocturno { get; set; }

        public DateTime HoraFinalHorarioNocturno { get; set; }
        #endregion


        #region Modelos para configuraciones

        /// <summary>
        /// Catalogs are loaded once per document and shared by every employee in DetalleLiquidado.
        /// </summary>
        private List<EvvaRex_NM_ConceptosDeNomina> _ConceptosDeNomina;
        /// <summary>
        /// Representa los conceptos de nómina registrados en la empresa del cliente.
        /// </summary>
        public List<EvvaRex_NM_ConceptosDeNomina> ConceptosDeNomina { get => _ConceptosDeNomina; set => SetProperty(ref _ConceptosDeNomina, value); }

        private List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> _ConceptosPorTipoDeContrato;
        /// <summary>
        /// Representa el listado de conceptos necesarios para liquidar e imputar cada uno de los contratos de los empleados.
        /// </summary>
        public List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> ConceptosPorTipoDeContrato { get => _ConceptosPorTipoDeContrato; set => SetProperty(ref _ConceptosPorTipoDeContrato, value); }


        private List<EvvaRex_NM_TiposDeContrato> _TiposDeContrato;
        /// <summary>
        /// Listado de tipos de contrato.
        /// </summary>
        public List<EvvaRex_NM_TiposDeContrato> TiposDeContrato { get => _TiposDeContrato; set => SetProperty(ref _TiposDeContrato, value); }

        private List<EvvaRex_NM_NivelesDeRiesgoLaboral> _NivelesDeRiesgoLaboral;
        /// <summary>
        /// Collección de niveles de ritesgo laboral.
        /// </summary>
        public List<EvvaRex_NM_NivelesDeRiesgoLaboral> NivelesDeRiesgoLaboral { get => _NivelesDeRiesgoLaboral; set => SetProperty(ref _NivelesDeRiesgoLaboral, value); }

        private List<EvvaRex_NM_Cargos> _Cargos;
        /// <summary>
        /// Listado de cargos.
        /// </summary>
        public List<EvvaRex_NM_Cargos> Cargos { get => _Cargos; set => SetProperty(ref _Cargos, value); }

        private List<FranjaDeTiempo> _LineaBaseDeTiempo;
        /// <summary>
        /// Time bands of the cycle's days (night, day, night per date) the worked time is split by.
        /// </summary>
        public List<FranjaDeTiempo> LineaBaseDeTiempo { get => _LineaBaseDeTiempo; set => SetProperty(ref _LineaBaseDeTiempo, value); }
        #endregion
    }
}
