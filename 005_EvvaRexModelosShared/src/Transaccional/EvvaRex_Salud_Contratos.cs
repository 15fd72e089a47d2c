/*
 * Holds a health-service contract for a third party, with code, name, date range, benefits plan,
 * active flag and a process state. Its appointment collection and Merlin_Contratos reference are
 * Ignore-marked, so sqlite-net neither stores nor loads them.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.ObjectModel;
    using EvvaRex.Modelos.Shared.Base;
    using SQLite;

    public class EvvaRex_Salud_Contratos  : BaseModel
    {
        /// <summary>
        /// Enum state with no Ignore attribute, so it is mapped like the other fields and written
        /// through SetProperty.
        /// </summary>
        private EstadoProceso _EstadoRegistro;
        public EstadoProceso EstadoRegistro { get => _EstadoRegistro; set { SetProperty(ref _EstadoRegistro, value); } }
        /// <summary>
        /// Creates only the appointment collection, so code can add to it right away;
        /// Merlin_Contratos stays null until assigned.
        /// </summary>
        public EvvaRex_Salud_Contratos()
        {
            this.Merlin_Citas_Encabezado = new ObservableCollection<Merlin_Citas_Encabezado>();
        }


        private decimal _Id;
        public decimal Id
        {
            get { return this._Id; }
            set { SetProperty(ref _Id, value); }
        }


        /// <summary>
        /// Decimal reference to the third party, the same type as IdTercero in
        /// EvvaRex_NM_Contratos.
        /// </summary>
        private decimal _NumIdTercero;
        public decimal NumIdTercero
        {
            get { return this._NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }


        private string _CodigoContrato;
        public string CodigoContrato
        {
            get { return this._CodigoContrato; }
            set { SetProperty(ref _CodigoContrato, value); }
        }


        private string _NombreContrato;
        public string NombreContrato
        {
            get { return this._NombreContrato; }
            set { SetProperty(ref _NombreContrato, value); }
        }


        /// <summary>
        /// Both dates are required values that read DateTime.MinValue until set. The class neither
        /// checks that FechaFinal follows FechaInicio nor derives ContratoActivo from them.
        /// </summary>
        private System.DateTime _FechaInicio;
        public System.DateTime FechaInicio
        {
            get { return this._FechaInicio; }
            set { SetProperty(ref _FechaInicio, value); }
        }


        private System.DateTime _FechaFinal;
        public System.DateTime FechaFinal
        {
            get { return this._FechaFinal; }
            set { SetProperty(ref _FechaFinal, value); }
        }


        private string _PlanBeneficios;
        public string PlanBeneficios
        {
            get { return this._PlanBeneficios; }
            set { SetProperty(ref _PlanBeneficios, value); }
        }


        private bool _ContratoActivo;
        public bool ContratoActivo
        {
            get { return this._ContratoActivo; }
            set { SetProperty(ref _ContratoActivo, value); }
        }


        /// <summary>
        /// Ignore keeps the appointments out of the table, so saving the contract through
        /// sqlite-net does not save them.
        /// </summary>
        private  ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado
        {
             get { return this._Merlin_Citas_Encabezado; } 
             set { SetProperty(ref _Merlin_Citas_Encabezado, value); }
        }


        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return this._Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }

    }
}
