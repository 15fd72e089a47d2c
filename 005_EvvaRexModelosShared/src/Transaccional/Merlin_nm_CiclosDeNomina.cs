/*
 * Describes one payroll cycle as a sqlite-net row: id and key, start and end dates, a completion
 * flag, electronic-payroll transmission fields, a payment date and audit user names. The
 * constructor creates the three child collections empty, and the Ignore attribute keeps them out
 * of the table, so they hold only what code adds in memory.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_nm_CiclosDeNomina : BaseModel
    {
        private int _IntIdCiclo;
        private decimal _NumClaveCiclo;
        /// <summary>
        /// DateTime, not nullable, so an unset cycle reads DateTime.MinValue for both bounds rather
        /// than null.
        /// </summary>
        private DateTime _DatFechaIni;
        private DateTime _DatFechaFin;
        private bool _BitTerminado;
        private DateTime? _DatFechaCreacionMovimiento;
        private string _StrUsuarioCrea;
        private string _StrUsuarioModifica;
        private int? _IntConsecutivoCiclo;
        /// <summary>
        /// Free text column; this class neither parses nor fills it.
        /// </summary>
        private string _TxtDevengadosCalculados;
        /// <summary>
        /// NominaElectronicaTransmitida and Transmitiendo are separate mapped booleans, both false
        /// on a new instance. Nothing here prevents both from being true at once.
        /// </summary>
        private bool _NominaElectronicaTransmitida;
        private string _PeriodoReporteNominaElectronica;
        private DateTime? _FechaDePago;
        private bool _Transmitiendo;
        private ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> _Merlin_NM_NovedadesxConceptosNomina;
        private ObservableCollection<EvvaRex_NM_Nomina> _EvvaRex_NM_Nomina;
        private ObservableCollection<EvvaRex_NM_Novedades> _EvvaRex_NM_Novedades;

        /// <summary>
        /// Goes through the properties, so each new collection passes through SetProperty. A setter
        /// can later replace any of them, including with null.
        /// </summary>
        public Merlin_nm_CiclosDeNomina()
        {
            Merlin_NM_NovedadesxConceptosNomina = new ObservableCollection<Merlin_NM_NovedadesxConceptosNomina>();
            EvvaRex_NM_Nomina = new ObservableCollection<EvvaRex_NM_Nomina>();
            EvvaRex_NM_Novedades = new ObservableCollection<EvvaRex_NM_Novedades>();
        }


        public int IntIdCiclo { get => _IntIdCiclo; set => SetProperty(ref _IntIdCiclo, value); }
        public decimal NumClaveCiclo { get => _NumClaveCiclo; set => SetProperty(ref _NumClaveCiclo, value); }
        public DateTime DatFechaIni { get => _DatFechaIni; set => SetProperty(ref _DatFechaIni, value); }
        public DateTime DatFechaFin { get => _DatFechaFin; set => SetProperty(ref _DatFechaFin, value); }
        public bool BitTerminado { get => _BitTerminado; set => SetProperty(ref _BitTerminado, value); }
        public DateTime? DatFechaCreacionMovimiento { get => _DatFechaCreacionMovimiento; set => SetProperty(ref _DatFechaCreacionMovimiento, value); }
        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }
        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); }
        public int? IntConsecutivoCiclo { get => _IntConsecutivoCiclo; set => SetProperty(ref _IntConsecutivoCiclo, value); }
        public string TxtDevengadosCalculados { get => _TxtDevengadosCalculados; set => SetProperty(ref _TxtDevengadosCalculados, value); }
        public bool NominaElectronicaTransmitida { get => _NominaElectronicaTransmitida; set => SetProperty(ref _NominaElectronicaTransmitida, value); }
        public string PeriodoReporteNominaElectronica { get => _PeriodoReporteNominaElectronica; set => SetProperty(ref _PeriodoReporteNominaElectronica, value); }
        public DateTime? FechaDePago { get => _FechaDePago; set => SetProperty(ref _FechaDePago, value); }

        public bool Transmitiendo { get => _Transmitiendo; set => SetProperty(ref _Transmitiendo, value); }

        /// <summary>
        /// Because the constructor creates them, an object that sqlite-net builds with this
        /// constructor also has these collections empty rather than null or loaded.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> Merlin_NM_NovedadesxConceptosNomina { get => _Merlin_NM_NovedadesxConceptosNomina; set => SetProperty(ref _Merlin_NM_NovedadesxConceptosNomina, value); }
        [Ignore]
        public virtual ObservableCollection<EvvaRex_NM_Nomina> EvvaRex_NM_Nomina { get => _EvvaRex_NM_Nomina; set => SetProperty(ref _EvvaRex_NM_Nomina, value); }
        [Ignore]
        public virtual ObservableCollection<EvvaRex_NM_Novedades> EvvaRex_NM_Novedades { get => _EvvaRex_NM_Novedades; set => SetProperty(ref _EvvaRex_NM_Novedades, value); }

    }

}
