/*
 * Records one payroll event for a contract: a concept, a quantity with its unit, a value, a start
 * and end time, a third party and a payroll cycle key, each written through SetProperty. The
 * related concept, contract, unit and cycle objects, the nómina collection, two search-parameter
 * slots and a list of valid units are Ignore-marked, so sqlite-net never stores or loads them. Two
 * plain auto-properties sit beside the fields and take part in the mapping.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;

    using EvvaRex.Modelos.Shared.Base;

    using SQLite;

    public class EvvaRex_NM_Novedades : BaseModel
    {
        /// <summary>
        /// EnModoInteractivo and ModoCalculoEnCiclo have no IgnoreAttribute, so SQLite-net will try
        /// to map them as columns.
        /// </summary>
        public bool EnModoInteractivo { get; set; }

        /// <summary>
        /// Typed as object, so any caller reading this or SearchParmsConc must cast to the type it
        /// expects.
        /// </summary>
        private object _SearchParmsTer;

        [SQLite.IgnoreAttribute]
        public object SearchParmsTer
        {
            get { return _SearchParmsTer; }
            set { SetProperty(ref _SearchParmsTer, value); }
        }

        /// <summary>
        /// Not created in the constructor, so it is null until assigned.
        /// </summary>
        private ObservableCollection<Merlin_UnidadesDeMedida> _UnidadesDeMedidaValidas;
        [SQLite.IgnoreAttribute]
        public ObservableCollection<Merlin_UnidadesDeMedida> UnidadesDeMedidaValidas
        {
            get { return _UnidadesDeMedidaValidas; }
            set { SetProperty(ref _UnidadesDeMedidaValidas, value); }
        }

        private object _SearchParmsConc;
        [SQLite.IgnoreAttribute]
        public object SearchParmsConc
        {
            get { return _SearchParmsConc; }
            set { SetProperty(ref _SearchParmsConc, value); }
        }
        /// <summary>
        /// Auto-property like EnModoInteractivo: it has no Ignore attribute and its setter goes
        /// around SetProperty.
        /// </summary>
        public ModoCalculoEnCiclo ModoCalculoEnCiclo { get; set; }
        /// <summary>
        /// Creates only the nómina collection; UnidadesDeMedidaValidas and every single reference
        /// stay null.
        /// </summary>
        public EvvaRex_NM_Novedades()
        {
            this.EvvaRex_NM_Nomina = new ObservableCollection<EvvaRex_NM_Nomina>();
        }

        private decimal _Id;
        public decimal Id
        {
            get { return this._Id; }
            set { SetProperty(ref _Id, value); }
        }


        private decimal _NumClaveCiclo;
        public decimal NumClaveCiclo
        {
            get { return this._NumClaveCiclo; }
            set { SetProperty(ref _NumClaveCiclo, value); }
        }


        /// <summary>
        /// Decimal, matching EvvaRex_NM_Contratos.Id, so the event can be matched to its contract
        /// without conversion.
        /// </summary>
        private decimal _IdContrato;
        public decimal IdContrato
        {
            get { return this._IdContrato; }
            set { SetProperty(ref _IdContrato, value); }
        }


        private int _IdConcepto;
        public int IdConcepto
        {
            get { return this._IdConcepto; }
            set { SetProperty(ref _IdConcepto, value); }
        }


        /// <summary>
        /// Decimal quantity read together with the int UmCantidad. The class does not check
        /// UmCantidad against UnidadesDeMedidaValidas.
        /// </summary>
        private decimal _Cantidad;
        public decimal Cantidad
        {

            get { return this._Cantidad; }
            set { SetProperty(ref _Cantidad, value); }
        }


        private decimal _Valor;
        public decimal Valor
        {
            get { return this._Valor; }
            set { SetProperty(ref _Valor, value); }
        }


        /// <summary>
        /// Not nullable: both times read DateTime.MinValue until set. Nothing here keeps
        /// FechaHoraFinal at or after FechaHoraInicial.
        /// </summary>
        private DateTime _FechaHoraInicial;
        public DateTime FechaHoraInicial
        {
            get { return this._FechaHoraInicial; }
            set { SetProperty(ref _FechaHoraInicial, value); }
        }


        private DateTime _FechaHoraFinal;
        public DateTime FechaHoraFinal
        {
            get { return this._FechaHoraFinal; }
            set { SetProperty(ref _FechaHoraFinal, value); }
        }


        private decimal _IdTercero;
        public decimal IdTercero
        {
            get { return this._IdTercero; }
            set { SetProperty(ref _IdTercero, value); }
        }


        private int _UmCantidad;
        public int UmCantidad
        {
            get { return this._UmCantidad; }
            set { SetProperty(ref _UmCantidad, value); }
        }


        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return this._EvvaRex_NM_ConceptosDeNomina; }
            set { SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
        }


        /// <summary>
        /// Back-reference to the contract. Setting it does not add this event to that contract's
        /// EvvaRex_NM_Novedades collection.
        /// </summary>
        private EvvaRex_NM_Contratos _EvvaRex_NM_Contratos;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_NM_Contratos EvvaRex_NM_Contratos
        {
            get { return this._EvvaRex_NM_Contratos; }
            set { SetProperty(ref _EvvaRex_NM_Contratos, value); }
        }


        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return this._Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }


        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
        {
            get { return this._Merlin_UnidadesDeMedida; }
            set { SetProperty(ref _Merlin_UnidadesDeMedida, value); }
        }


        private  ObservableCollection<EvvaRex_NM_Nomina> _EvvaRex_NM_Nomina;
        [SQLite.IgnoreAttribute]
        public virtual  ObservableCollection<EvvaRex_NM_Nomina> EvvaRex_NM_Nomina
        {
             get { return this._EvvaRex_NM_Nomina; } 
             set { SetProperty(ref _EvvaRex_NM_Nomina, value); }
        }


        private Merlin_nm_CiclosDeNomina _Merlin_nm_CiclosDeNomina;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_nm_CiclosDeNomina Merlin_nm_CiclosDeNomina
        {
            get { return this._Merlin_nm_CiclosDeNomina; }
            set { SetProperty(ref _Merlin_nm_CiclosDeNomina, value); }
        }

        /// <summary>
        /// Day of the start and of the end, without the time (columns of the table computed from
        /// FechaHoraInicial and FechaHoraFinal).
        /// </summary>
        [SQLite.Ignore] public DateTime FechaHoraInicialDate => FechaHoraInicial.Date;
        /// <summary>
        /// Both values are computed on every read, so they follow later changes to the full times.
        /// Date keeps the Kind and resets the time to 00:00, so 23:59 on a day still yields that
        /// same day.
        /// </summary>
        [SQLite.Ignore] public DateTime FechaHoraFinalDate => FechaHoraFinal.Date;

    }
}
