/*
 * A lookup entry for the state of a scheduled occurrence, made up of an int id and a description.
 * It also holds an in-memory list of the occurrences in that state. The list is excluded from
 * sqlite-net mapping and created empty by the constructor.
 */
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Pedidos_OrdenesFijas_programacion_Estados : Base.BaseModel
    {
        private int _IdEstadoOrdenFija;
        public int IdEstadoOrdenFija
        {
            get { return _IdEstadoOrdenFija; }
            set
            {
                SetProperty(ref _IdEstadoOrdenFija, value);
            }
        }

        /// <summary>
        /// The name is spelled with a lowercase "ordenFija", unlike the id property. Code that
        /// binds by property name must use this exact spelling.
        /// </summary>
        private string _DescripcionEstadoordenFija;
        public string DescripcionEstadoordenFija
        {
            get { return _DescripcionEstadoordenFija; }
            set
            {
                SetProperty(ref _DescripcionEstadoordenFija, value);
            }
        }

        private ObservableCollection<EvvaRex_Pedidos_OrdenesFijas_programacion> _EvvaRex_Pedidos_OrdenesFijas_programacion;
        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Pedidos_OrdenesFijas_programacion> EvvaRex_Pedidos_OrdenesFijas_programacion
        {
            get { return _EvvaRex_Pedidos_OrdenesFijas_programacion; }
            set
            {
                SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas_programacion, value);
            }
        }



        /// <summary>
        /// Creates the occurrence list so that callers can add to it on a new instance without a
        /// null check.
        /// </summary>
        public EvvaRex_Pedidos_OrdenesFijas_programacion_Estados()
        {
            EvvaRex_Pedidos_OrdenesFijas_programacion = new ObservableCollection<EvvaRex_Pedidos_OrdenesFijas_programacion>();
        }


    }
}
