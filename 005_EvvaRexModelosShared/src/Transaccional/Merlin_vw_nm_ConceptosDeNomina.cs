/*
 * Holds one row of twenty-four values as a model, each backed by a private field and written
 * through SetProperty from BaseModel. Most values are bool flags that default to false. The rest
 * are int ids, two decimal percentages, a decimal-places count and a DateTime range. The class
 * only stores values, so deciding which day, shift or hour a flag applies to is left to the code
 * that reads these properties.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional {
    public class Merlin_vw_nm_ConceptosDeNomina:BaseModel {
        #region Variables

        private int _NumIdConceptoNomina;
        private string _StrDescripcionConceptoNomina;
        private bool _BitPerteneceHorasExtras;
        private int _NumIdSubConceptoNomina;
        private string _StrNombreSubConceptoNomina;
        /// <summary>
        /// The percentages are decimals, so values like 8.5 are held exactly. The class does not
        /// check that they are non-negative or no greater than 100.
        /// </summary>
        private decimal _NumPorcentajeEmpleador;
        private decimal _NumPorcentajeEmpleado;
        /// <summary>
        /// Both bounds are non-nullable, so an unset bound reads as DateTime.MinValue, and nothing
        /// enforces that DatFechaDesde is on or before DatFechaHasta.
        /// </summary>
        private DateTime _DatFechaDesde;
        private DateTime _DatFechaHasta;
        private bool _BitIncluirEnManejoTurnos;
        private bool _BitAplicaDentroDelTurno;
        private bool _BitAplicaFueraDelTurno;
        private bool _BitDiaFestivo;
        /// <summary>
        /// There are seven separate weekday flags rather than one combined value, so any
        /// combination, including none, can be stored. With all seven left at false, a reader
        /// matching on the weekday finds no day.
        /// </summary>
        private bool _BitAplicaLunes;
        private bool _BitAplicaMartes;
        private bool _BitAplicaMiercoles;
        private bool _BitAplicaJueves;
        private bool _BitAplicaViernes;
        private bool _BitAplicaSabado;
        private bool _BitAplicaDomingo;
        /// <summary>
        /// BitDeshabilitado defaults to false, so a freshly constructed instance reports not
        /// disabled until it is set.
        /// </summary>
        private bool _BitDeshabilitado;
        /// <summary>
        /// NumCantidadDecimales is only stored, and no rounding of the percentages happens in this
        /// class.
        /// </summary>
        private int _NumCantidadDecimales;
        private bool _BitPerteneceRecargos;
        private bool _BitAplicaHorasOrdinarias;
        #endregion
        #region Propiedades
        public int NumIdConceptoNomina { get => _NumIdConceptoNomina; set => SetProperty ( ref _NumIdConceptoNomina , value ); }
        public string StrDescripcionConceptoNomina { get => _StrDescripcionConceptoNomina; set => SetProperty ( ref _StrDescripcionConceptoNomina , value ); }
        public bool BitPerteneceHorasExtras { get => _BitPerteneceHorasExtras; set => SetProperty ( ref _BitPerteneceHorasExtras , value ); }
        public int NumIdSubConceptoNomina { get => _NumIdSubConceptoNomina; set => SetProperty ( ref _NumIdSubConceptoNomina , value ); }
        public string StrNombreSubConceptoNomina { get => _StrNombreSubConceptoNomina; set => SetProperty ( ref _StrNombreSubConceptoNomina , value ); }
        public decimal NumPorcentajeEmpleador { get => _NumPorcentajeEmpleador; set => SetProperty ( ref _NumPorcentajeEmpleador , value ); }
        public decimal NumPorcentajeEmpleado { get => _NumPorcentajeEmpleado; set => SetProperty ( ref _NumPorcentajeEmpleado , value ); }
        public DateTime DatFechaDesde { get => _DatFechaDesde; set => SetProperty ( ref _DatFechaDesde , value ); }
        public DateTime DatFechaHasta { get => _DatFechaHasta; set => SetProperty ( ref _DatFechaHasta , value ); }
        public bool BitIncluirEnManejoTurnos { get => _BitIncluirEnManejoTurnos; set => SetProperty ( ref _BitIncluirEnManejoTurnos , value ); }
        public bool BitAplicaDentroDelTurno { get => _BitAplicaDentroDelTurno; set => SetProperty ( ref _BitAplicaDentroDelTurno , value ); }
        public bool BitAplicaFueraDelTurno { get => _BitAplicaFueraDelTurno; set => SetProperty ( ref _BitAplicaFueraDelTurno , value ); }
        public bool BitDiaFestivo { get => _BitDiaFestivo; set => SetProperty ( ref _BitDiaFestivo , value ); }
        public bool BitAplicaLunes { get => _BitAplicaLunes; set => SetProperty ( ref _BitAplicaLunes , value ); }
        public bool BitAplicaMartes { get => _BitAplicaMartes; set => SetProperty ( ref _BitAplicaMartes , value ); }
        public bool BitAplicaMiercoles { get => _BitAplicaMiercoles; set => SetProperty ( ref _BitAplicaMiercoles , value ); }
        public bool BitAplicaJueves { get => _BitAplicaJueves; set => SetProperty ( ref _BitAplicaJueves , value ); }
        public bool BitAplicaViernes { get => _BitAplicaViernes; set => SetProperty ( ref _BitAplicaViernes , value ); }
        public bool BitAplicaSabado { get => _BitAplicaSabado; set => SetProperty ( ref _BitAplicaSabado , value ); }
        public bool BitAplicaDomingo { get => _BitAplicaDomingo; set => SetProperty ( ref _BitAplicaDomingo , value ); }
        public bool BitDeshabilitado { get => _BitDeshabilitado; set => SetProperty ( ref _BitDeshabilitado , value ); }
        public int NumCantidadDecimales { get => _NumCantidadDecimales; set => SetProperty ( ref _NumCantidadDecimales , value ); }
        public bool BitPerteneceRecargos { get => _BitPerteneceRecargos; set => SetProperty ( ref _BitPerteneceRecargos , value ); }
        public bool BitAplicaHorasOrdinarias { get => _BitAplicaHorasOrdinarias; set => SetProperty ( ref _BitAplicaHorasOrdinarias , value ); }
        #endregion
        #region Construstores
        #endregion
    }
}
