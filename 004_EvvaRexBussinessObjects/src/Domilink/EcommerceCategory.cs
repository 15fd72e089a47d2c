/*
 * Bindable category model holding an id, a name, an optional parent id and a search-parameters
 * object, each set through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.BussinessObjects.Domilink {
    public class EcommerceCategory : BaseModel { 
    
        private int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _Nombre;
        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }


        /// <summary>
        /// Parent is nullable, so a category can carry no parent value at all.
        /// </summary>
        private int? _Parent;
        public int? Parent { get => _Parent; set => SetProperty(ref _Parent, value); }


        private IEasySearchParms _BuscarItem;
        public IEasySearchParms BuscarItem { get => _BuscarItem; set => SetProperty(ref _BuscarItem, value); }



    }
}
