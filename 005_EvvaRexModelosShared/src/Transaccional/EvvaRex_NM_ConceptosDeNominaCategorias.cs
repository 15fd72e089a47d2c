/*
 * Holds one category of payroll concepts: an int Id, a Descripcion, and an in-memory list of the
 * concepts in that category. The list is created empty by the constructor and, being ignored by
 * sqlite-net, is never stored.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_ConceptosDeNominaCategorias : BaseModel
    {
        public EvvaRex_NM_ConceptosDeNominaCategorias()
        {
            // Starts empty rather than null. Nothing here adds a concept to it when that concept's
            // IdCategoria is set to this Id.
            this.EvvaRex_NM_ConceptosDeNomina = new ObservableCollection<EvvaRex_NM_ConceptosDeNomina>();
        }
    
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { this.SetProperty(ref _Descripcion, value); }
        }
    
        private ObservableCollection<EvvaRex_NM_ConceptosDeNomina> _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_ConceptosDeNomina> EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
        }
    }
}
