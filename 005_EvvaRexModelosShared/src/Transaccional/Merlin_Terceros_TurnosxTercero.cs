/*
 * Holds one assignment of a shift to a third party. Five stored scalars go through SetProperty
 * from BaseModel. The contract and shift objects, the shift start and end times, SubIntDia and
 * NumReloj are marked IgnoreAttribute, so SQLite-net does not store them and code must fill them
 * after loading. AddDays is the only behaviour, and it moves both shift times together.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_TurnosxTercero : BaseModel
    {
        private string _StrTitulo;
        private int _IntIdTerceroTurno;
        private decimal _NumIdTercero;
        /// <summary>
        /// Both shift ids are nullable, so a row can carry neither, one, or both. Code reading them
        /// must handle the null case.
        /// </summary>
        private System.Nullable<int> _IntIdTurno;
        private System.Nullable<int> _IntIdTurnoTemporal;

        public string StrTitulo
        {
            get { return this._StrTitulo; }
            set { SetProperty(ref this._StrTitulo, value); }
        }
    
        public int IntIdTerceroTurno
        {
            get { return this._IntIdTerceroTurno; }
            set { SetProperty(ref this._IntIdTerceroTurno, value); }
        }
    
        public decimal NumIdTercero
        {
            get { return this._NumIdTercero; }
            set { SetProperty(ref this._NumIdTercero, value); }
        }
    
        public System.Nullable<int> IntIdTurno
        {
            get { return this._IntIdTurno; }
            set { SetProperty(ref this._IntIdTurno, value); }
        }
    
        public System.Nullable<int> IntIdTurnoTemporal
        {
            get { return this._IntIdTurnoTemporal; }
            set { SetProperty(ref this._IntIdTurnoTemporal, value); }
        }
    
        /// <summary>
        /// In-memory only. Assigning Merlin_NM_Turnos below does not update IntIdTurno or
        /// IntIdTurnoTemporal.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return this._Merlin_Contratos; }
            set { SetProperty(ref this._Merlin_Contratos, value); }
        }
    
        private Merlin_NM_Turnos _Merlin_NM_Turnos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_NM_Turnos Merlin_NM_Turnos
        {
            get { return this._Merlin_NM_Turnos; }
            set { SetProperty(ref this._Merlin_NM_Turnos, value); }
        }

        private DateTime _DtfHoraInicial;
        /// <summary>
        /// Start and end of the shift on this day of the template; not mapped by SQLite-net.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public DateTime DtfHoraInicial
        {
            get { return this._DtfHoraInicial; }
            set { SetProperty(ref this._DtfHoraInicial, value); }
        }

        /// <summary>
        /// Nothing here requires DtfHoraFinal to be later than DtfHoraInicial; AddDays keeps
        /// whatever gap they already have.
        /// </summary>
        private DateTime _DtfHoraFinal;
        [SQLite.IgnoreAttribute]
        public DateTime DtfHoraFinal
        {
            get { return this._DtfHoraFinal; }
            set { SetProperty(ref this._DtfHoraFinal, value); }
        }

        private int _SubIntDia;
        /// <summary>
        /// Day of the cycle this row continues from (0 when it starts its own day).
        /// </summary>
        [SQLite.IgnoreAttribute]
        public int SubIntDia
        {
            get { return this._SubIntDia; }
            set { SetProperty(ref this._SubIntDia, value); }
        }

        private decimal _NumReloj;
        /// <summary>
        /// Time clock the third party punches on.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public decimal NumReloj
        {
            get { return this._NumReloj; }
            set { SetProperty(ref this._NumReloj, value); }
        }

        /// <summary>
        /// Moves the start and the end of the shift by the given number of days.
        /// </summary>
        public void AddDays(int dias)
        {
            // Both times move by the same amount, so the shift length stays the same. For example,
            // start day 1 22:00 and end day 2 06:00 with dias = 7 become day 8 22:00 and day 9
            // 06:00, still 8 hours apart. A negative dias moves both back. If the result falls
            // outside the DateTime range, DateTime.AddDays throws; when that happens on the second
            // line, DtfHoraInicial has already moved.
            DtfHoraInicial = DtfHoraInicial.AddDays(dias);
            DtfHoraFinal = DtfHoraFinal.AddDays(dias);
        }
    }
}
