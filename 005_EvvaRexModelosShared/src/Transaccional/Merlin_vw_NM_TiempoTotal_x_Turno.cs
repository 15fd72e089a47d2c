/*
 * Holds one row per IntIdTurno with a description, a start time, an optional end time and two
 * nullable time totals. Each setter hands its backing field and value to SetProperty from
 * BaseModel, and no property derives or checks anything.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
   
    public class Merlin_vw_NM_TiempoTotal_x_Turno : BaseModel
    {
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
        /// DatHoraInicial is non-nullable but DatHoraFinal is nullable, so a row can have a start
        /// and no end. An unset start reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime? _DatHoraFinal;
        public DateTime? DatHoraFinal
        {
            get { return _DatHoraFinal; }
            set { SetProperty(ref _DatHoraFinal, value); }
        }
        private decimal? _NumTiempoTotalTurno;
        public decimal? NumTiempoTotalTurno
        {
            get { return _NumTiempoTotalTurno; }
            set { SetProperty(ref _NumTiempoTotalTurno, value); }
        }
        /// <summary>
        /// Both totals are nullable decimals with no unit stated, so subtracting this inactivity
        /// total from NumTiempoTotalTurno yields null when either operand is null.
        /// </summary>
        private decimal? _NumTiempoTotal_Inactividad;
        public decimal? NumTiempoTotal_Inactividad
        {
            get { return _NumTiempoTotal_Inactividad; }
            set { SetProperty(ref _NumTiempoTotal_Inactividad, value); }
        }

        public Merlin_vw_NM_TiempoTotal_x_Turno()
        {
        }
    }
   
}
