/*
 * Holds a narrower worked-turn row: the turn id, ingress and exit dates, start and end times,
 * assigned turn, cycle day, contract id and three status flags. Setters delegate to SetProperty
 * from BaseModel, and nothing is computed.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_Nm_TurnosTrabajados_Ajustados : BaseModel
    {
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
        /// <summary>
        /// DatHoraInicial is non-nullable here although the same property is DateTime? in
        /// Merlin_vw_Nm_TurnosTrabajados. Copying from that type into this one needs .Value or a
        /// fallback when the source is null.
        /// </summary>
        private DateTime _DatHoraInicial;
        public DateTime DatHoraInicial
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
        private int? _IntIdTurnoAsignado;
        public int? IntIdTurnoAsignado
        {
            get { return _IntIdTurnoAsignado; }
            set { SetProperty(ref _IntIdTurnoAsignado, value); }
        }
        private int? _NumDiaCiclo;
        public int? NumDiaCiclo
        {
            get { return _NumDiaCiclo; }
            set { SetProperty(ref _NumDiaCiclo, value); }
        }
        /// <summary>
        /// NumIdContrato is plain decimal here, so an unset contract reads 0.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }
        /// <summary>
        /// The three flags default to false and are independent, so a new instance reads as not
        /// processed, consistent and not terminated.
        /// </summary>
        private bool _BitProcesado;
        public bool BitProcesado
        {
            get { return _BitProcesado; }
            set { SetProperty(ref _BitProcesado, value); }
        }
        private bool _BitInconsistencias;
        public bool BitInconsistencias
        {
            get { return _BitInconsistencias; }
            set { SetProperty(ref _BitInconsistencias, value); }
        }
        private bool _BitTerminado;
        public bool BitTerminado
        {
            get { return _BitTerminado; }
            set { SetProperty(ref _BitTerminado, value); }
        }

        /// <summary>
        /// The constructor is empty, so every flag starts false and every nullable member starts
        /// null.
        /// </summary>
        public Merlin_vw_Nm_TurnosTrabajados_Ajustados()
        {
        }
    }
   
}
