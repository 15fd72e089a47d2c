/*
 * Holds one price list type: an id, a description and a collection of the Merlin_ListasPrecios of
 * that type. The collection is ignored by sqlite-net and started empty by the constructor.
 * Merlin_ListasPrecios refers back through its own IntIdTipoLista and Merlin_ListasPrecios_Tipos
 * members.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListasPrecios_Tipos : BaseModel
    {
       	private int _IntIdTipoLista;
		
		public int IntIdTipoLista
		{
			get { return  _IntIdTipoLista; }
			set { SetProperty(ref  _IntIdTipoLista, value); }
		}
       	private string _StrDescripcionTipoLista;
		
		public string StrDescripcionTipoLista
		{
			get { return  _StrDescripcionTipoLista; }
			set { SetProperty(ref  _StrDescripcionTipoLista, value); }
		}
    
        private ObservableCollection<Merlin_ListasPrecios> _Merlin_ListasPrecios;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListasPrecios> Merlin_ListasPrecios
		{
			get { return  _Merlin_ListasPrecios; }
			set { SetProperty(ref  _Merlin_ListasPrecios, value); }
		}

        public Merlin_ListasPrecios_Tipos()
        {
            this.Merlin_ListasPrecios = new ObservableCollection<Merlin_ListasPrecios>();
        }
    }
}
