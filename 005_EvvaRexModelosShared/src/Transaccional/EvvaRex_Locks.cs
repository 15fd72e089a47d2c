/*
 * Describes one lock row that ties an entity key to a time window, an origin, a purpose and an
 * instance guid. Every property is a stored column set through BaseModel.SetProperty, and the
 * class carries no locking logic of its own.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Locks : BaseModel
    {
    

		#region Propiedades

        private string _IdEntidad;
        public string IdEntidad
        {
            get { return _IdEntidad; }
            set { this.SetProperty(ref _IdEntidad, value); }
        }

        private DateTime _LockedDate;
        public DateTime LockedDate
        {
            get { return _LockedDate; }
            set { this.SetProperty(ref _LockedDate, value); }
        }

        /// <summary>
        /// Nothing here requires this value to be later than LockedDate; if it is never set, it
        /// stays DateTime.MinValue, the earliest value a DateTime can hold.
        /// </summary>
        private DateTime _LockExpiration;
        public DateTime LockExpiration
        {
            get { return _LockExpiration; }
            set { this.SetProperty(ref _LockExpiration, value); }
        }

        private string _LockedFrom;
        public string LockedFrom
        {
            get { return _LockedFrom; }
            set { this.SetProperty(ref _LockedFrom, value); }
        }

        private string _LockedFor;
        public string LockedFor
        {
            get { return _LockedFor; }
            set { this.SetProperty(ref _LockedFor, value); }
        }

        private string _InstanceGuid;
        public string InstanceGuid
        {
            get { return _InstanceGuid; }
            set { this.SetProperty(ref _InstanceGuid, value); }
        }

		#endregion
}

}
