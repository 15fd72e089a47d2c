/*
 * Assigns a destination account to one pair of cargo and payroll concept, giving each cargo its
 * own account for a concept. Both keys are int, and both navigation references are in-memory only.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_CuentasCargoConcepto : BaseModel
    {
        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
        private int _IdCargo;
        public int IdCargo
        {
            get { return _IdCargo; }
            set { this.SetProperty(ref _IdCargo, value); }
        }
    
        private int _IdConcepto;
        public int IdConcepto
        {
            get { return _IdConcepto; }
            set { this.SetProperty(ref _IdConcepto, value); }
        }
    
        /// <summary>
        /// Null until set. This is a separate value from CuentaContableDestino on the concept
        /// itself, and nothing here falls back from one to the other.
        /// </summary>
        private string _CuentaDestino;
        public string CuentaDestino
        {
            get { return _CuentaDestino; }
            set { this.SetProperty(ref _CuentaDestino, value); }
        }

        private EvvaRex_NM_Cargos _EvvaRex_NM_Cargos;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_Cargos EvvaRex_NM_Cargos
        {
            get { return _EvvaRex_NM_Cargos; }
            set { this.SetProperty(ref _EvvaRex_NM_Cargos, value); }
        }
    
        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
        }
    }
}
