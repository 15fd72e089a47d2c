/*
 * Models one scheduled absence row: a contract key, a concept key, and a start and an end date.
 * The keys are stored columns, but the matching contract and concept objects are [Ignore]
 * navigations that sqlite-net neither saves nor loads, so other code must attach them. Setting a
 * key does not update its navigation, and setting a navigation does not update its key.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_AusentismoProgramado : BaseModel
    {
    

		#region Propiedades

        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// Decimal contract key, matching the unmapped EvvaRex_NM_Contratos navigation below.
        /// </summary>
        private decimal _IdContrato;
        public decimal IdContrato
        {
            get { return _IdContrato; }
            set { this.SetProperty(ref _IdContrato, value); }
        }

        /// <summary>
        /// Int payroll concept key, matching the unmapped EvvaRex_NM_ConceptosDeNomina navigation
        /// below.
        /// </summary>
        private int _IdConcepto;
        public int IdConcepto
        {
            get { return _IdConcepto; }
            set { this.SetProperty(ref _IdConcepto, value); }
        }

        private DateTime _FechaInicial;
        public DateTime FechaInicial
        {
            get { return _FechaInicial; }
            set { this.SetProperty(ref _FechaInicial, value); }
        }

        /// <summary>
        /// The class does not check that FechaFinal falls on or after FechaInicial. Both dates
        /// default to DateTime.MinValue when unset.
        /// </summary>
        private DateTime _FechaFinal;
        public DateTime FechaFinal
        {
            get { return _FechaFinal; }
            set { this.SetProperty(ref _FechaFinal, value); }
        }

		#endregion

		#region Navegación

        /// <summary>
        /// Starts null, because this class has no constructor that creates its navigations.
        /// </summary>
        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [Ignore]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
        }

        private EvvaRex_NM_Contratos _EvvaRex_NM_Contratos;
        [Ignore]
        public virtual EvvaRex_NM_Contratos EvvaRex_NM_Contratos
        {
            get { return _EvvaRex_NM_Contratos; }
            set { this.SetProperty(ref _EvvaRex_NM_Contratos, value); }
        }

        #endregion
}

}
