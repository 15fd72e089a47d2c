/*
 * Holds one row linking an employee type, by id and description, to a turn with its start time,
 * end time and an integer NumHorasExtrasMax. Every setter delegates to SetProperty from BaseModel,
 * and there is no logic beyond storing values.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_NM_Turnos : BaseModel
    {
        private int _IntIdTipoEmpleado;
        public int IntIdTipoEmpleado
        {
            get { return _IntIdTipoEmpleado; }
            set { SetProperty(ref _IntIdTipoEmpleado, value); }
        }
        private string _StrDescripcionTipoEmpleado;
        public string StrDescripcionTipoEmpleado
        {
            get { return _StrDescripcionTipoEmpleado; }
            set { SetProperty(ref _StrDescripcionTipoEmpleado, value); }
        }
        private int _IntIdTurno;
        public int IntIdTurno
        {
            get { return _IntIdTurno; }
            set { SetProperty(ref _IntIdTurno, value); }
        }
        private string _StrDescripcionTurno;
        public string StrDescripcionTurno
        {
            get { return _StrDescripcionTurno; }
            set { SetProperty(ref _StrDescripcionTurno, value); }
        }
        private DateTime _DatHoraInicial;
        public DateTime DatHoraInicial
        {
            get { return _DatHoraInicial; }
            set { SetProperty(ref _DatHoraInicial, value); }
        }
        /// <summary>
        /// Unlike the nullable DatHoraFinal in Merlin_vw_NM_TiempoTotal_x_Turno, both times here
        /// are non-nullable, so a missing end cannot be represented and an unset one reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DatHoraFinal;
        public DateTime DatHoraFinal
        {
            get { return _DatHoraFinal; }
            set { SetProperty(ref _DatHoraFinal, value); }
        }
        /// <summary>
        /// This is a whole-number int defaulting to 0, so a fractional maximum such as 1.5 cannot
        /// be stored.
        /// </summary>
        private int _NumHorasExtrasMax;
        public int NumHorasExtrasMax
        {
            get { return _NumHorasExtrasMax; }
            set { SetProperty(ref _NumHorasExtrasMax, value); }
        }

        public Merlin_vw_NM_Turnos()
        {
        }
    }
   
}
