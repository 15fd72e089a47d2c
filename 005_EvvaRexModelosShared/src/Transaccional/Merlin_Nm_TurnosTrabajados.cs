/*
 * Holds one worked-shift record for a contract. It carries clock-in and clock-out times in raw,
 * _Ajustada and _Corregida forms, scheduled shift times, minute counts, status flags, and
 * navigation objects for Merlin_Contratos, Merlin_NM_Turnos and a collection of
 * Merlin_NM_NovedadesxConceptosNomina entries. FechaIngreso and FechaSalida are read-only and
 * prefer the corrected time over the raw one, so readers see a correction without checking both
 * fields. The constructor creates the entries collection; the other navigation objects stay null
 * until assigned. All three navigation objects are excluded from the SQLite table.
 */
#pragma warning disable 1591

namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.Collections.ObjectModel;
	using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
	using Newtonsoft.Json;
    using SQLite;
    using EvvaRex.Modelos.Shared.Base;

    public class Merlin_Nm_TurnosTrabajados : BaseModel
    {
        /// <summary>
        /// Returns DatFechaIngreso_Corregida when it has a value, else DatFechaIngreso. For
        /// example, raw 07:52 with corrected 08:00 gives 08:00, raw 07:52 with no correction gives
        /// 07:52, and both null gives null. The _Ajustada variant is never consulted, and the
        /// result is computed on every read with no backing field.
        /// </summary>
        public Nullable<DateTime> FechaIngreso { get{return DatFechaIngreso_Corregida == null ? DatFechaIngreso : DatFechaIngreso_Corregida; } }
        /// <summary>
        /// Uses the same rule for the exit time: DatFechaSalida_Corregida wins over DatFechaSalida
        /// whenever it is non-null.
        /// </summary>
        public Nullable<DateTime> FechaSalida { get { return DatFechaSalida_Corregida == null ? DatFechaSalida : DatFechaSalida_Corregida; } }
        /// <summary>
        /// A plain auto-property that is not routed through SetProperty; nothing here computes it
        /// from the minute fields.
        /// </summary>
        public int TiempoTrabajadoClasificado { get; set; }

        /// <summary>
        /// Creates an empty collection so callers can add entries without a null check. The public
        /// setter can still replace it, including with null.
        /// </summary>
        public Merlin_Nm_TurnosTrabajados()
        {
            this.Merlin_NM_NovedadesxConceptosNomina = new ObservableCollection<Merlin_NM_NovedadesxConceptosNomina>();
        }

        private decimal _NumIdTurnoTrabajado;
        private decimal _NumIdContrato;
        /// <summary>
        /// Each endpoint has three versions: raw (_DatFechaIngreso/_DatFechaSalida), _Ajustada and
        /// _Corregida. Only raw and _Corregida feed FechaIngreso and FechaSalida, and none is
        /// derived from another here.
        /// </summary>
        private Nullable<DateTime> _DatFechaIngreso;
        private Nullable<DateTime> _DatFechaSalida;
        /// <summary>
        /// The scheduled start and end are nullable and separate from the actual times above. No
        /// code here compares them or fills the late-arrival or early-exit minutes from them.
        /// </summary>
        private Nullable<DateTime> _DatHoraInicialTurno;
        private Nullable<DateTime> _DatHoraFinalTurno;
        private Nullable<int> _IntIdTurnoAsignado;
        /// <summary>
        /// Boolean flags default to false and cannot be null. BitInconsistencias and
        /// BitInconsistencias_Ajustada are independent values.
        /// </summary>
        private bool _BitInconsistencias;
        private Nullable<int> _NumDiaCiclo;
        private bool _BitProcesado;
        private bool _BitTerminado;
        private Nullable<DateTime> _DatFechaIngreso_Ajustada;
        private Nullable<DateTime> _DatFechaSalida_Ajustada;
        /// <summary>
        /// The minute counts are nullable ints, so null stays distinct from a real 0. They are
        /// stored as given and not derived from any time field in this class.
        /// </summary>
        private Nullable<int> _NumMinutosTrabajados;
        private Nullable<int> _NumMinutosLlegadaTarde;
        private Nullable<int> _NumMinutosSalidaTemprano;
        private bool _BitInconsistencias_Ajustada;
        private bool _BitModificadoNoGrabado;
        private Nullable<decimal> _IntIdGrupoDeRegistros;
        private Nullable<DateTime> _ImportedDate;
        private Nullable<int> _MinutosExtra;
        /// <summary>
        /// IgnorarRegistro and TratarComoTiempoExtra are stored flags only; this class does not
        /// skip or reclassify anything itself.
        /// </summary>
        private bool _IgnorarRegistro;
        /// <summary>
        /// A nullable int code whose values are not interpreted here.
        /// </summary>
        private Nullable<int> _CodigoAjusteManual;
        private Nullable<DateTime> _DatFechaIngreso_Corregida;
        private Nullable<DateTime> _DatFechaSalida_Corregida;
        private bool _TratarComoTiempoExtra;
        private Merlin_Contratos _Merlin_Contratos;
        private ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> _Merlin_NM_NovedadesxConceptosNomina;
        private Merlin_NM_Turnos _Merlin_NM_Turnos;

        public decimal NumIdTurnoTrabajado
        {
            get
            {
                return _NumIdTurnoTrabajado;
            }

            set
            {
                SetProperty(ref _NumIdTurnoTrabajado, value);
            }
        }
        public decimal NumIdContrato
        {
            get
            {
                return _NumIdContrato;
            }

            set
            {
                SetProperty(ref _NumIdContrato, value);
            }
        }
        public Nullable<DateTime> DatFechaIngreso
        {
            get
            {
                return _DatFechaIngreso;
            }

            set
            {
                SetProperty(ref _DatFechaIngreso, value);
            }
        }
        public Nullable<DateTime> DatFechaSalida
        {
            get
            {
                return _DatFechaSalida;
            }

            set
            {
                SetProperty(ref _DatFechaSalida, value);
            }
        }
        public Nullable<DateTime> DatHoraInicialTurno
        {
            get
            {
                return _DatHoraInicialTurno;
            }

            set
            {
                SetProperty(ref _DatHoraInicialTurno, value);
            }
        }
        public Nullable<DateTime> DatHoraFinalTurno
        {
            get
            {
                return _DatHoraFinalTurno;
            }

            set
            {
                SetProperty(ref _DatHoraFinalTurno, value);
            }
        }
        public Nullable<int> IntIdTurnoAsignado
        {
            get
            {
                return _IntIdTurnoAsignado;
            }

            set
            {
                SetProperty(ref _IntIdTurnoAsignado, value);
            }
        }
        public bool BitInconsistencias
        {
            get
            {
                return _BitInconsistencias;
            }

            set
            {
                SetProperty(ref _BitInconsistencias, value);
            }
        }
        public Nullable<int> NumDiaCiclo
        {
            get
            {
                return _NumDiaCiclo;
            }

            set
            {
                SetProperty(ref _NumDiaCiclo, value);
            }
        }
        public bool BitProcesado
        {
            get
            {
                return _BitProcesado;
            }

            set
            {
                SetProperty(ref _BitProcesado, value);
            }
        }
        public bool BitTerminado
        {
            get
            {
                return _BitTerminado;
            }

            set
            {
                SetProperty(ref _BitTerminado, value);
            }
        }
        public Nullable<DateTime> DatFechaIngreso_Ajustada
        {
            get
            {
                return _DatFechaIngreso_Ajustada;
            }

            set
            {
                SetProperty(ref _DatFechaIngreso_Ajustada, value);
            }
        }
        public Nullable<DateTime> DatFechaSalida_Ajustada
        {
            get
            {
                return _DatFechaSalida_Ajustada;
            }

            set
            {
                SetProperty(ref _DatFechaSalida_Ajustada, value);
            }
        }
        public Nullable<int> NumMinutosTrabajados
        {
            get
            {
                return _NumMinutosTrabajados;
            }

            set
            {
                SetProperty(ref _NumMinutosTrabajados, value);
            }
        }
        public Nullable<int> NumMinutosLlegadaTarde
        {
            get
            {
                return _NumMinutosLlegadaTarde;
            }

            set
            {
                SetProperty(ref _NumMinutosLlegadaTarde, value);
            }
        }
        public Nullable<int> NumMinutosSalidaTemprano
        {
            get
            {
                return _NumMinutosSalidaTemprano;
            }

            set
            {
                SetProperty(ref _NumMinutosSalidaTemprano, value);
            }
        }
        public bool BitInconsistencias_Ajustada
        {
            get
            {
                return _BitInconsistencias_Ajustada;
            }

            set
            {
                SetProperty(ref _BitInconsistencias_Ajustada, value);
            }
        }
        public bool BitModificadoNoGrabado
        {
            get
            {
                return _BitModificadoNoGrabado;
            }

            set
            {
                SetProperty(ref _BitModificadoNoGrabado, value);
            }
        }
        public Nullable<decimal> IntIdGrupoDeRegistros
        {
            get
            {
                return _IntIdGrupoDeRegistros;
            }

            set
            {
                SetProperty(ref _IntIdGrupoDeRegistros, value);
            }
        }
        public Nullable<DateTime> ImportedDate
        {
            get
            {
                return _ImportedDate;
            }

            set
            {
                SetProperty(ref _ImportedDate, value);
            }
        }
        public Nullable<int> MinutosExtra
        {
            get
            {
                return _MinutosExtra;
            }

            set
            {
                SetProperty(ref _MinutosExtra, value);
            }
        }
        public bool IgnorarRegistro
        {
            get
            {
                return _IgnorarRegistro;
            }

            set
            {
                SetProperty(ref _IgnorarRegistro, value);
            }
        }
        public Nullable<int> CodigoAjusteManual
        {
            get
            {
                return _CodigoAjusteManual;
            }

            set
            {
                SetProperty(ref _CodigoAjusteManual, value);
            }
        }
        /// <summary>
        /// Setting this to a value makes FechaIngreso return it. Setting it back to null makes
        /// FechaIngreso fall back to the raw DatFechaIngreso.
        /// </summary>
        public Nullable<DateTime> DatFechaIngreso_Corregida
        {
            get
            {
                return _DatFechaIngreso_Corregida;
            }

            set
            {
                SetProperty(ref _DatFechaIngreso_Corregida, value);
            }
        }
        /// <summary>
        /// Works the same way for FechaSalida: null here makes it fall back to DatFechaSalida.
        /// </summary>
        public Nullable<DateTime> DatFechaSalida_Corregida
        {
            get
            {
                return _DatFechaSalida_Corregida;
            }

            set
            {
                SetProperty(ref _DatFechaSalida_Corregida, value);
            }
        }
        public bool TratarComoTiempoExtra
        {
            get
            {
                return _TratarComoTiempoExtra;
            }

            set
            {
                SetProperty(ref _TratarComoTiempoExtra, value);
            }
        }

    
        /// <summary>
        /// Marked so sqlite-net creates no column for it. It is not loaded from NumIdContrato here
        /// and stays null until a caller assigns it.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }

            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }

    
        /// <summary>
        /// Created empty by the constructor and excluded from the table, so its entries live in
        /// memory only unless a caller saves them separately.
        /// </summary>
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> Merlin_NM_NovedadesxConceptosNomina
        {
            get
            {
                return _Merlin_NM_NovedadesxConceptosNomina;
            }

            set
            {
                SetProperty(ref _Merlin_NM_NovedadesxConceptosNomina, value);
            }
        }

    
        /// <summary>
        /// Excluded from the table. IntIdTurnoAsignado is not kept in step with it.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_NM_Turnos Merlin_NM_Turnos
        {
            get
            {
                return _Merlin_NM_Turnos;
            }

            set
            {
                SetProperty(ref _Merlin_NM_Turnos, value);
            }
        }
        /// <summary>
        /// DatFechaEvento is a non-nullable DateTime, so when unset it is DateTime.MinValue rather
        /// than null. DiasPosterioresAlEvento defaults to 0.
        /// </summary>
        private DateTime _DatFechaEvento;
        public DateTime DatFechaEvento { get => _DatFechaEvento; set => SetProperty(ref _DatFechaEvento, value); }
        private int _DiasPosterioresAlEvento;
        public int DiasPosterioresAlEvento { get => _DiasPosterioresAlEvento; set => SetProperty(ref _DiasPosterioresAlEvento, value); }
        /// <summary>
        /// StrHoraEntrada and StrHoraSalida are text and separate from the DateTime fields; no
        /// parsing or formatting links them here.
        /// </summary>
        private string _StrHoraEntrada;
        public string StrHoraEntrada { get => _StrHoraEntrada; set => SetProperty(ref _StrHoraEntrada, value); }
        private string _StrHoraSalida;
        public string StrHoraSalida { get => _StrHoraSalida; set => SetProperty(ref _StrHoraSalida, value); }
        /// <summary>
        /// Nullable, so null stays distinct from an id of 0.
        /// </summary>
        private decimal? _IdMarcacion;
        public decimal? IdMarcacion { get => _IdMarcacion; set => SetProperty(ref _IdMarcacion, value); }

        /// <summary>
        /// A rule moved time of this record (missing or extra time made up within the day), so the
        /// record must be written even when it is not the first of its group.
        /// </summary>
        [SQLite.Ignore] public bool Recupera { get; set; }
    }
}
