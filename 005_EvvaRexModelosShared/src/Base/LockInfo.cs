/*
 * Records a lock held on one entity: its id, when the lock was taken and when it expires, where it
 * was taken from and for whom, an instance identifier and whether access is read-only. Every
 * property stores its value through SetProperty from BaseModelPrimario.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public class LockInfo : BaseModelPrimario
    {
        public string IdEntidad
        {
            get { return _IdEntidad; }
            set { SetProperty(ref _IdEntidad, value); }
        }

        public DateTime LockedDate
        {
            get { return _LockedDate; }
            set { SetProperty(ref _LockedDate, value); }
        }

        /// <summary>
        /// Nothing here compares LockExpiration with the clock; any expiry check is up to the code
        /// that reads it.
        /// </summary>
        public DateTime LockExpiration
        {
            get { return _LockExpiration; }
            set { SetProperty(ref _LockExpiration, value); }
        }

        public string LockedFrom
        {
            get { return _LockedFrom; }
            set { SetProperty(ref _LockedFrom, value); }
        }



        private string _IdEntidad;
        private DateTime _LockedDate;
        private DateTime _LockExpiration;
        private string _LockedFrom;
        private string _LockedFor;
        private string _InstanceGuid;
        private bool _IsReadOnly;

        public LockInfo() { }

        public string LockedFor
        {
            get { return _LockedFor; }
            set { SetProperty(ref _LockedFor, value); }
        }

        public string InstanceGuid
        {
            get { return _InstanceGuid; }
            set { SetProperty(ref _InstanceGuid, value); }
        }

        public bool IsReadOnly
        {
            get { return _IsReadOnly; }
            set { SetProperty(ref _IsReadOnly, value); }
        }
    }
}
