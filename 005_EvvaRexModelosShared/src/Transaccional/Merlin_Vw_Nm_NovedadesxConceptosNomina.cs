/*
 * Holds one row of payroll-related data keyed by IntIdNovedad, with concept and sub-concept ids,
 * activation and end dates, time amounts with their unit ids, employer and employee percentages,
 * audit user names and several flags. Every property follows the same pattern: a private backing
 * field, a getter that returns it, and a setter that passes the field by reference, with the new
 * value, to SetProperty inherited from BaseModel. Nothing here computes, validates or cross-checks
 * values, so any rule about them belongs to the code that fills or reads the object. Nullable
 * members start as null and value-type members start at their defaults, so only the nullable ones
 * can tell "not given" apart from zero or false.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
  
    /// <summary>
    /// A new instance has zero ids, false flags, zero percentages and null strings, dates and
    /// nullable numbers until a caller assigns them, because the constructor adds no setup.
    /// </summary>
    public class Merlin_Vw_Nm_NovedadesxConceptosNomina : BaseModel
    {
        private int _IntIdNovedad;
        public int IntIdNovedad
        {
            get { return _IntIdNovedad; }
            // The field is passed by reference so that SetProperty itself can assign it. Writing
            // _IntIdNovedad directly would skip whatever SetProperty does, so other members should
            // keep going through the property.
            set { SetProperty(ref _IntIdNovedad, value); }
        }
        private int _NumIdConceptoNomina_ConceptosNomina;
        public int NumIdConceptoNomina_ConceptosNomina
        {
            get { return _NumIdConceptoNomina_ConceptosNomina; }
            set { SetProperty(ref _NumIdConceptoNomina_ConceptosNomina, value); }
        }
        private int _NumIdSubConceptoNomina;
        public int NumIdSubConceptoNomina
        {
            get { return _NumIdSubConceptoNomina; }
            set { SetProperty(ref _NumIdSubConceptoNomina, value); }
        }
        private string _StrNombreSubConceptoNomina;
        public string StrNombreSubConceptoNomina
        {
            get { return _StrNombreSubConceptoNomina; }
            set { SetProperty(ref _StrNombreSubConceptoNomina, value); }
        }
        /// <summary>
        /// Both dates are nullable, so a row can carry an activation date with no end date. Code
        /// that measures a span from them has to handle null on either side.
        /// </summary>
        private DateTime? _DatFechaActivacion;
        public DateTime? DatFechaActivacion
        {
            get { return _DatFechaActivacion; }
            set { SetProperty(ref _DatFechaActivacion, value); }
        }
        private DateTime? _DatFechaFinalizacion;
        public DateTime? DatFechaFinalizacion
        {
            get { return _DatFechaFinalizacion; }
            set { SetProperty(ref _DatFechaFinalizacion, value); }
        }
        private string _StrNombreDia;
        public string StrNombreDia
        {
            get { return _StrNombreDia; }
            set { SetProperty(ref _StrNombreDia, value); }
        }
        /// <summary>
        /// The number alone carries no unit. IntIdUMTotalTiempo and StrCodigoUMTotalTiempo travel
        /// with it, so a value of 8 means different amounts depending on those two fields.
        /// </summary>
        private decimal? _NumTotalTiempo;
        public decimal? NumTotalTiempo
        {
            get { return _NumTotalTiempo; }
            set { SetProperty(ref _NumTotalTiempo, value); }
        }
        private int? _IntIdUMTotalTiempo;
        public int? IntIdUMTotalTiempo
        {
            get { return _IntIdUMTotalTiempo; }
            set { SetProperty(ref _IntIdUMTotalTiempo, value); }
        }
        private string _StrCodigoUMTotalTiempo;
        public string StrCodigoUMTotalTiempo
        {
            get { return _StrCodigoUMTotalTiempo; }
            set { SetProperty(ref _StrCodigoUMTotalTiempo, value); }
        }
        /// <summary>
        /// bitUpdate is an int, not a bool, so it can hold any integer rather than only 0 and 1.
        /// Code that treats it as a flag has to decide what other values mean.
        /// </summary>
        private int _bitUpdate;
        public int bitUpdate
        {
            get { return _bitUpdate; }
            set { SetProperty(ref _bitUpdate, value); }
        }
        private decimal? _NumIdContrato;
        public decimal? NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }
        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }
        private bool _BitProcesado;
        public bool BitProcesado
        {
            get { return _BitProcesado; }
            set { SetProperty(ref _BitProcesado, value); }
        }
        /// <summary>
        /// Both percentages are non-nullable decimals, so an unset row reads 0 for each, which
        /// looks the same as an explicit zero share.
        /// </summary>
        private decimal _NumPorcentajeEmpleador;
        public decimal NumPorcentajeEmpleador
        {
            get { return _NumPorcentajeEmpleador; }
            set { SetProperty(ref _NumPorcentajeEmpleador, value); }
        }
        private decimal _NumPorcentajeEmpleado;
        public decimal NumPorcentajeEmpleado
        {
            get { return _NumPorcentajeEmpleado; }
            set { SetProperty(ref _NumPorcentajeEmpleado, value); }
        }
        /// <summary>
        /// IntIdCicloAsociado is typed decimal? despite its prefix, so assigning it from an int
        /// field or comparing it with one needs a conversion.
        /// </summary>
        private decimal? _IntIdCicloAsociado;
        public decimal? IntIdCicloAsociado
        {
            get { return _IntIdCicloAsociado; }
            set { SetProperty(ref _IntIdCicloAsociado, value); }
        }
        private bool _BitPerteneceHorasExtras;
        public bool BitPerteneceHorasExtras
        {
            get { return _BitPerteneceHorasExtras; }
            set { SetProperty(ref _BitPerteneceHorasExtras, value); }
        }
        private decimal? _NumValorTotalConceptoNomina;
        public decimal? NumValorTotalConceptoNomina
        {
            get { return _NumValorTotalConceptoNomina; }
            set { SetProperty(ref _NumValorTotalConceptoNomina, value); }
        }
        private decimal? _NumValorSueldoBasico;
        public decimal? NumValorSueldoBasico
        {
            get { return _NumValorSueldoBasico; }
            set { SetProperty(ref _NumValorSueldoBasico, value); }
        }
        private int? _IntIdUMValorSueldoBasico;
        public int? IntIdUMValorSueldoBasico
        {
            get { return _IntIdUMValorSueldoBasico; }
            set { SetProperty(ref _IntIdUMValorSueldoBasico, value); }
        }
        /// <summary>
        /// This second time amount has its own unit id and is stored apart from NumTotalTiempo.
        /// Nothing here keeps the two consistent: setting this one to 90 leaves NumTotalTiempo as
        /// it was.
        /// </summary>
        private decimal? _NumTotalTiempoMinutos;
        public decimal? NumTotalTiempoMinutos
        {
            get { return _NumTotalTiempoMinutos; }
            set { SetProperty(ref _NumTotalTiempoMinutos, value); }
        }
        private int? _IntIdUMTotalTiempoMinutos;
        public int? IntIdUMTotalTiempoMinutos
        {
            get { return _IntIdUMTotalTiempoMinutos; }
            set { SetProperty(ref _IntIdUMTotalTiempoMinutos, value); }
        }
        /// <summary>
        /// Here the type is decimal?, while Merlin_vw_Nm_TurnosTrabajados declares the same-named
        /// property as plain decimal. Matching rows between the two types needs a null check or
        /// .Value.
        /// </summary>
        private decimal? _NumIdTurnoTrabajado;
        public decimal? NumIdTurnoTrabajado
        {
            get { return _NumIdTurnoTrabajado; }
            set { SetProperty(ref _NumIdTurnoTrabajado, value); }
        }
        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }
        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { SetProperty(ref _StrUsuarioModifica, value); }
        }
        private string _StrIniciales;
        public string StrIniciales
        {
            get { return _StrIniciales; }
            set { SetProperty(ref _StrIniciales, value); }
        }
        /// <summary>
        /// BitFiltrado is bool? while the other flags are plain bool, so it has a third state,
        /// null, distinct from false.
        /// </summary>
        private bool? _BitFiltrado;
        public bool? BitFiltrado
        {
            get { return _BitFiltrado; }
            set { SetProperty(ref _BitFiltrado, value); }
        }
        private bool _BitPerteneceRecargos;
        public bool BitPerteneceRecargos
        {
            get { return _BitPerteneceRecargos; }
            set { SetProperty(ref _BitPerteneceRecargos, value); }
        }

        /// <summary>
        /// The constructor is empty, and the class needs it to stay parameterless so code can
        /// create an instance and then fill it property by property.
        /// </summary>
        public Merlin_Vw_Nm_NovedadesxConceptosNomina()
        {
        }
    }
   
}
