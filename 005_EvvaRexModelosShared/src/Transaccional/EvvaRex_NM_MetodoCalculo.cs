/*
 * Holds one calculation method as an Id and a Descripcion. It also keeps an in-memory list of the
 * EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato rows that use the method. The list is created empty
 * by the constructor and is ignored by sqlite-net.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_MetodoCalculo : BaseModel
    {
        public EvvaRex_NM_MetodoCalculo()
        {
            // Created here so code can add rows without a null check. A row read from the database
            // still comes back with this list empty until code fills it.
            this.EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato = new ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>();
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

        private ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato;
        [SQLite.IgnoreAttribute()]
        public virtual ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato
        {
            get { return _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato, value); }
        }
    }
}
