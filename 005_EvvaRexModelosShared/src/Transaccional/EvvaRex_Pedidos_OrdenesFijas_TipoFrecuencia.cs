/*
 * A lookup entry for frequency types, made up of an int id and a description. It also holds an
 * in-memory, non-persisted list of the recurring orders that use the type, and this list starts
 * empty.
 */
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia : Base.BaseModel
    {
        /// <summary>
        /// Matches EvvaRex_Pedidos_OrdenesFijas.IdTipofrecuencia by value.
        /// </summary>
        private int _IdTipoFrecuencia;
        public int IdTipoFrecuencia
        {
            get { return _IdTipoFrecuencia; }
            set
            {
                SetProperty(ref _IdTipoFrecuencia, value);
            }
        }

        private string _DescripcionTipoFrecuencia;
        public string DescripcionTipoFrecuencia
        {
            get { return _DescripcionTipoFrecuencia; }
            set
            {
                SetProperty(ref _DescripcionTipoFrecuencia, value);
            }
        }

        private ObservableCollection<EvvaRex_Pedidos_OrdenesFijas> _EvvaRex_Pedidos_OrdenesFijas;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Pedidos_OrdenesFijas> EvvaRex_Pedidos_OrdenesFijas
        {
            get { return _EvvaRex_Pedidos_OrdenesFijas; }
            set
            {
                SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas, value);
            }
        }


        /// <summary>
        /// Creates the order list so it is never null on a new instance.
        /// </summary>
        public EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia()
        {
            EvvaRex_Pedidos_OrdenesFijas = new ObservableCollection<EvvaRex_Pedidos_OrdenesFijas>();
        }
    }
}
