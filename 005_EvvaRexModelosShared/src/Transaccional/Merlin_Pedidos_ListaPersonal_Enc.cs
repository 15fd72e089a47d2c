/*
 * Holds the header of a personal list: a decimal NumIdLista and the StrUsuario that owns it. It
 * has two child collections, Merlin_Pedidos_ListaPersonal_Det and
 * Merlin_Pedidos_ListaPersonal_Det_Pedidos. Each child class repeats NumIdLista and has a
 * reference back to this header. Adding a child to a collection does not set either of these on
 * the child, so code that builds a list must set them itself.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Pedidos_ListaPersonal_Enc : BaseModel
    {

        /// <summary>
        /// Both collections start empty and non-null, so rows can be added right after
        /// construction.
        /// </summary>
        public Merlin_Pedidos_ListaPersonal_Enc()
        {
            Merlin_Pedidos_ListaPersonal_Det = new ObservableCollection<Merlin_Pedidos_ListaPersonal_Det>();
            Merlin_Pedidos_ListaPersonal_Det_Pedidos = new ObservableCollection<Merlin_Pedidos_ListaPersonal_Det_Pedidos>();
        }

        /// <summary>
        /// A decimal key, the same type as the child rows use. Children belong to this header only
        /// when their NumIdLista matches this value.
        /// </summary>
        private decimal _NumIdLista;
        public decimal NumIdLista 
        { 
			get => _NumIdLista;
            set => SetProperty(ref _NumIdLista, value);
        }
        private string _StrUsuario;
        public string StrUsuario 
        { 
			get => _StrUsuario;
            set => SetProperty(ref _StrUsuario, value);
        }

        /// <summary>
        /// Marked SQLite.Ignore like the collection below, so sqlite-net does not fill these lists;
        /// loading code must query the child tables and add the rows.
        /// </summary>
        private ObservableCollection<Merlin_Pedidos_ListaPersonal_Det> _Merlin_Pedidos_ListaPersonal_Det;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Pedidos_ListaPersonal_Det> Merlin_Pedidos_ListaPersonal_Det
        {
            get { return _Merlin_Pedidos_ListaPersonal_Det; }
            set { SetProperty(ref _Merlin_Pedidos_ListaPersonal_Det, value); }
        }

        private ObservableCollection<Merlin_Pedidos_ListaPersonal_Det_Pedidos> _Merlin_Pedidos_ListaPersonal_Det_Pedidos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Pedidos_ListaPersonal_Det_Pedidos> Merlin_Pedidos_ListaPersonal_Det_Pedidos
        {
            get { return _Merlin_Pedidos_ListaPersonal_Det_Pedidos; }
            set { SetProperty(ref _Merlin_Pedidos_ListaPersonal_Det_Pedidos, value); }
        }
    }
}
