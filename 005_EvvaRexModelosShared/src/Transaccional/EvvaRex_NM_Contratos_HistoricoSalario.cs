/*
 * Records a contract's monthly salary together with the date from which it applies. One contract
 * can have several rows, since nothing here enforces one row per IdContrato. No code in this class
 * picks the row in force for a given date.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_Contratos_HistoricoSalario : BaseModel
    {
        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
        private decimal _IdContrato;
        public decimal IdContrato
        {
            get { return _IdContrato; }
            set { this.SetProperty(ref _IdContrato, value); }
        }
    
        /// <summary>
        /// A DateTime defaults to DateTime.MinValue, so a row whose date is never set sorts before
        /// every real activation date.
        /// </summary>
        private DateTime _FechaActivacion;
        public DateTime FechaActivacion
        {
            get { return _FechaActivacion; }
            set { this.SetProperty(ref _FechaActivacion, value); }
        }
    
        private decimal _ValorSalarioMensual;
        public decimal ValorSalarioMensual
        {
            get { return _ValorSalarioMensual; }
            set { this.SetProperty(ref _ValorSalarioMensual, value); }
        }


        private EvvaRex_NM_Contratos _EvvaRex_NM_Contratos;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_Contratos EvvaRex_NM_Contratos
        {
            get { return _EvvaRex_NM_Contratos; }
            set { this.SetProperty(ref _EvvaRex_NM_Contratos, value); }
        }
    }
}
