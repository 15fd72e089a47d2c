/*
 * Holds one row for a worked-turn report: contract and user identification, turn id, ingress and
 * exit dates, assigned turn with description, cycle day, start and end times, minute counts, and a
 * cost center id and name. It repeats many property names from Merlin_vw_Nm_TurnosTrabajados with
 * the same types, but it has no salary, status flag or grouping members, and it adds the cost
 * center pair. Each setter passes its backing field to SetProperty from BaseModel, and no member
 * computes anything.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_Nm_TurnosTrabajados_InformeHoy : BaseModel
    {
        /// <summary>
        /// NumIdContrato and NumContratoNumero are both nullable decimals, so either can be null
        /// independently of the other.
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
        /// NumIdTurnoTrabajado is the only non-nullable decimal here, so it reads 0 when unset.
        /// </summary>
        private decimal _NumIdTurnoTrabajado;
        public decimal NumIdTurnoTrabajado
        {
            get { return _NumIdTurnoTrabajado; }
            set { SetProperty(ref _NumIdTurnoTrabajado, value); }
        }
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
        /// As in Merlin_vw_Nm_TurnosTrabajados, the minute counts are stored values and are not
        /// recalculated from DatHoraInicial or DatHoraFinal.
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
        /// The cost center id is nullable and its name is a separate string. Nothing ties them
        /// together, so a row can have a name with a null id.
        /// </summary>
        private int? _IntIdCentroDeCostos;
        public int? IntIdCentroDeCostos
        {
            get { return _IntIdCentroDeCostos; }
            set { SetProperty(ref _IntIdCentroDeCostos, value); }
        }
        private string _StrNombreCentroDeCostos;
        public string StrNombreCentroDeCostos
        {
            get { return _StrNombreCentroDeCostos; }
            set { SetProperty(ref _StrNombreCentroDeCostos, value); }
        }

        /// <summary>
        /// The parameterless constructor is needed so an instance can be created empty before its
        /// properties are set.
        /// </summary>
        public Merlin_vw_Nm_TurnosTrabajados_InformeHoy()
        {
        }
    }
   
}
