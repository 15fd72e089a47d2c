/*
 * Links one contract to one payroll concept and records whether that link is active. The two keys
 * use different types: IdContrato is decimal and IdConcepto is int. The matching navigation
 * references are ignored by sqlite-net and stay null until assigned.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_Contratos_Conceptos : BaseModel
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
        /// Must match the int Id of EvvaRex_NM_ConceptosDeNomina. No code here prevents two rows
        /// from holding the same pair of contract and concept.
        /// </summary>
        private int _IdConcepto;
        public int IdConcepto
        {
            get { return _IdConcepto; }
            set { this.SetProperty(ref _IdConcepto, value); }
        }
    
        /// <summary>
        /// Defaults to false, so a link built in code is inactive until this is set.
        /// </summary>
        private bool _Activo;
        public bool Activo
        {
            get { return _Activo; }
            set { this.SetProperty(ref _Activo, value); }
        }

        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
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
