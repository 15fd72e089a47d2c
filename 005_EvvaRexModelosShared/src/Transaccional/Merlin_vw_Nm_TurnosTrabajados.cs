/*
 * Holds one row for a worked turn of a contract: contract and user identification, base salary
 * with its unit, ingress and exit dates, the assigned turn and cycle day, start and end times,
 * minute counts, and a set of state flags. Each property stores into a private field through
 * SetProperty inherited from BaseModel, and no member computes minutes, durations or flag states.
 * Identifier and time members are mostly nullable, but NumIdTurnoTrabajado and the bool flags are
 * not, so those read as 0 or false when never assigned. Other row types in this namespace repeat
 * many of these property names with different nullability, which matters when values are copied or
 * matched between them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_Nm_TurnosTrabajados : BaseModel
    {
        /// <summary>
        /// NumIdContrato is a nullable decimal here, while Merlin_vw_Nm_TurnosTrabajados_Ajustados
        /// declares it as plain decimal. Copying from this type into that one needs a null check.
        /// </summary>
        private decimal? _NumIdContrato;
        public decimal? NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }
        private decimal? _NumContratoNumero;
        public decimal? NumContratoNumero
        {
            get { return _NumContratoNumero; }
            set { SetProperty(ref _NumContratoNumero, value); }
        }
        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }
        private string _StrNitUsuario;
        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { SetProperty(ref _StrNitUsuario, value); }
        }
        /// <summary>
        /// The salary amount is paired with a unit id and a unit code. The number alone does not
        /// say what period or unit it covers.
        /// </summary>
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
        private string _StrCodigoUMValorSueldoBasico;
        public string StrCodigoUMValorSueldoBasico
        {
            get { return _StrCodigoUMValorSueldoBasico; }
            set { SetProperty(ref _StrCodigoUMValorSueldoBasico, value); }
        }
        /// <summary>
        /// This is the only non-nullable identifier in the class, so an object built without it
        /// carries 0 as its turn id.
        /// </summary>
        private decimal _NumIdTurnoTrabajado;
        public decimal NumIdTurnoTrabajado
        {
            get { return _NumIdTurnoTrabajado; }
            set { SetProperty(ref _NumIdTurnoTrabajado, value); }
        }
        /// <summary>
        /// The ingress and exit dates are separate from DatHoraInicial and DatHoraFinal. Each pair
        /// can be null independently, so a row may have turn times but no recorded ingress, or the
        /// reverse.
        /// </summary>
        private DateTime? _DatFechaIngreso;
        public DateTime? DatFechaIngreso
        {
            get { return _DatFechaIngreso; }
            set { SetProperty(ref _DatFechaIngreso, value); }
        }
        private DateTime? _DatFechaSalida;
        public DateTime? DatFechaSalida
        {
            get { return _DatFechaSalida; }
            set { SetProperty(ref _DatFechaSalida, value); }
        }
        /// <summary>
        /// IntIdTurnoAsignado and NumDiaCiclo are both nullable, so a worked turn can exist with no
        /// assigned turn or cycle day.
        /// </summary>
        private int? _IntIdTurnoAsignado;
        public int? IntIdTurnoAsignado
        {
            get { return _IntIdTurnoAsignado; }
            set { SetProperty(ref _IntIdTurnoAsignado, value); }
        }
        private string _StrDescripcionTurno;
        public string StrDescripcionTurno
        {
            get { return _StrDescripcionTurno; }
            set { SetProperty(ref _StrDescripcionTurno, value); }
        }
        private int? _NumDiaCiclo;
        public int? NumDiaCiclo
        {
            get { return _NumDiaCiclo; }
            set { SetProperty(ref _NumDiaCiclo, value); }
        }
        private DateTime? _DatHoraInicial;
        public DateTime? DatHoraInicial
        {
            get { return _DatHoraInicial; }
            set { SetProperty(ref _DatHoraInicial, value); }
        }
        private DateTime? _DatHoraFinal;
        public DateTime? DatHoraFinal
        {
            get { return _DatHoraFinal; }
            set { SetProperty(ref _DatHoraFinal, value); }
        }
        /// <summary>
        /// The three minute counts are nullable ints and are stored, not derived from the dates
        /// here. Setting NumMinutosTrabajados to 480 does not change DatHoraFinal or the late and
        /// early counts.
        /// </summary>
        private int? _NumMinutosTrabajados;
        public int? NumMinutosTrabajados
        {
            get { return _NumMinutosTrabajados; }
            set { SetProperty(ref _NumMinutosTrabajados, value); }
        }
        private int? _NumMinutosLlegadaTarde;
        public int? NumMinutosLlegadaTarde
        {
            get { return _NumMinutosLlegadaTarde; }
            set { SetProperty(ref _NumMinutosLlegadaTarde, value); }
        }
        private int? _NumMinutosSalidaTemprano;
        public int? NumMinutosSalidaTemprano
        {
            get { return _NumMinutosSalidaTemprano; }
            set { SetProperty(ref _NumMinutosSalidaTemprano, value); }
        }
        /// <summary>
        /// BitInconsistencias, BitProcesado and BitTerminado are independent plain bools. No code
        /// here prevents combinations such as terminated but not processed.
        /// </summary>
        private bool _BitInconsistencias;
        public bool BitInconsistencias
        {
            get { return _BitInconsistencias; }
            set { SetProperty(ref _BitInconsistencias, value); }
        }
        private bool _BitProcesado;
        public bool BitProcesado
        {
            get { return _BitProcesado; }
            set { SetProperty(ref _BitProcesado, value); }
        }
        private bool _BitTerminado;
        public bool BitTerminado
        {
            get { return _BitTerminado; }
            set { SetProperty(ref _BitTerminado, value); }
        }
        private string _StrNombreDia;
        public string StrNombreDia
        {
            get { return _StrNombreDia; }
            set { SetProperty(ref _StrNombreDia, value); }
        }
        private string _StrIniciales;
        public string StrIniciales
        {
            get { return _StrIniciales; }
            set { SetProperty(ref _StrIniciales, value); }
        }
        /// <summary>
        /// BitModificadoNoGrabado is an ordinary stored flag like the others. Setting any other
        /// property does not raise it, so code that relies on it must set it explicitly.
        /// </summary>
        private bool _BitModificadoNoGrabado;
        public bool BitModificadoNoGrabado
        {
            get { return _BitModificadoNoGrabado; }
            set { SetProperty(ref _BitModificadoNoGrabado, value); }
        }
        /// <summary>
        /// This flag is bool?, so null is a distinct third value alongside true and false.
        /// </summary>
        private bool? _BitLiquidarTodoTiempoTrabajadoComoOrdinario;
        public bool? BitLiquidarTodoTiempoTrabajadoComoOrdinario
        {
            get { return _BitLiquidarTodoTiempoTrabajadoComoOrdinario; }
            set { SetProperty(ref _BitLiquidarTodoTiempoTrabajadoComoOrdinario, value); }
        }
        /// <summary>
        /// IntIdGrupoDeRegistros is nullable, so rows with no group read null rather than 0.
        /// </summary>
        private int? _IntIdGrupoDeRegistros;
        public int? IntIdGrupoDeRegistros
        {
            get { return _IntIdGrupoDeRegistros; }
            set { SetProperty(ref _IntIdGrupoDeRegistros, value); }
        }

        /// <summary>
        /// The parameterless constructor lets an instance be created empty and then filled one
        /// property at a time.
        /// </summary>
        public Merlin_vw_Nm_TurnosTrabajados()
        {
        }
    }
   
}
