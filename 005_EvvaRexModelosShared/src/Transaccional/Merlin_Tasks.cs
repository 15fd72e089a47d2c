/*
 * Holds one task request as a bindable model: who asked and from which machine, what to run and
 * from which assembly, when it was requested, and waiting and worker status. Each stored property
 * goes through SetProperty from BaseModel. LocalParam is an untyped auto-property outside that
 * path.
 */
using EvvaRex.Modelos.Shared.Base;
using System;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Tasks : BaseModel
    {
        /// <summary>
        /// Parametros de tipo local (no pasa ni al servidor ni al worker)
        /// </summary>
        public object LocalParam { get; set; }
        /// <summary>
        /// TaskId is decimal and UniqueId is a string. They are separate fields, and nothing here
        /// derives either one from the other.
        /// </summary>
        private decimal _TaskId;
        private string _Usuario;
        private string _Maquina;
        private bool _WorkerNeeded;
        private string _Tarea;
        private string _Ensamblado;
        private System.DateTime _FechaSolicitud;
        private string _UniqueId;
        /// <summary>
        /// ModoEspera is a plain int with no constraint applied here.
        /// </summary>
        private int _ModoEspera;
        /// <summary>
        /// Nullable, so "no state yet" (null) is distinct from any numeric state, including 0.
        /// Readers must check HasValue.
        /// </summary>
        private System.Nullable<int> _EstadoEspera;
        /// <summary>
        /// WorkerOcupado and WorkerNeeded are independent flags; setting one does not change the
        /// other.
        /// </summary>
        private bool _WorkerOcupado;

        public decimal TaskId
        {
            get { return this._TaskId; }
            set { SetProperty(ref this._TaskId, value); }
        }
    
        public string Usuario
        {
            get { return this._Usuario; }
            set { SetProperty(ref this._Usuario, value); }
        }
    
        public string Maquina
        {
            get { return this._Maquina; }
            set { SetProperty(ref this._Maquina, value); }
        }
    
        public bool WorkerNeeded
        {
            get { return this._WorkerNeeded; }
            set { SetProperty(ref this._WorkerNeeded, value); }
        }
    
        public string Tarea
        {
            get { return this._Tarea; }
            set { SetProperty(ref this._Tarea, value); }
        }
    
        public string Ensamblado
        {
            get { return this._Ensamblado; }
            set { SetProperty(ref this._Ensamblado, value); }
        }
    
        public System.DateTime FechaSolicitud
        {
            get { return this._FechaSolicitud; }
            set { SetProperty(ref this._FechaSolicitud, value); }
        }
    
        public string UniqueId
        {
            get { return this._UniqueId; }
            set { SetProperty(ref this._UniqueId, value); }
        }
    
        public int ModoEspera
        {
            get { return this._ModoEspera; }
            set { SetProperty(ref this._ModoEspera, value); }
        }
    
        public System.Nullable<int> EstadoEspera
        {
            get { return this._EstadoEspera; }
            set { SetProperty(ref this._EstadoEspera, value); }
        }
    
        public bool WorkerOcupado
        {
            get { return this._WorkerOcupado; }
            set { SetProperty(ref this._WorkerOcupado, value); }
        }
    }
}
