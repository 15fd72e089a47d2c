/*
 * Carries one activity log entry: an id, the task text, the time, the user and machine, and
 * detail, supervisor, request and reference strings. All nine properties are plain stored columns
 * set through BaseModel.SetProperty, and the class has no navigation properties or logic of its
 * own.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Log_Actividades : BaseModel
    {
    

		#region Propiedades

        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// Inside this class the simple name Task binds to this string property before the
        /// System.Threading.Tasks type imported above, so any use of that type here must be written
        /// as System.Threading.Tasks.Task.
        /// </summary>
        private string _Task;
        public string Task
        {
            get { return _Task; }
            set { this.SetProperty(ref _Task, value); }
        }

        private DateTime _Date;
        public DateTime Date
        {
            get { return _Date; }
            set { this.SetProperty(ref _Date, value); }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { this.SetProperty(ref _UserName, value); }
        }

        private string _Machine;
        public string Machine
        {
            get { return _Machine; }
            set { this.SetProperty(ref _Machine, value); }
        }

        private string _Detail;
        public string Detail
        {
            get { return _Detail; }
            set { this.SetProperty(ref _Detail, value); }
        }

        private string _SupervisorName;
        public string SupervisorName
        {
            get { return _SupervisorName; }
            set { this.SetProperty(ref _SupervisorName, value); }
        }

        private string _RequestId;
        public string RequestId
        {
            get { return _RequestId; }
            set { this.SetProperty(ref _RequestId, value); }
        }

        private string _Reference;
        public string Reference
        {
            get { return _Reference; }
            set { this.SetProperty(ref _Reference, value); }
        }

		#endregion
}

}
