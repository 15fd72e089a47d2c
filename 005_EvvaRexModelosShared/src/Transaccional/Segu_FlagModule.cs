/*
 * Represents a security flag module with id, name, description and a deprecated switch. It holds a
 * list of group objects and, on the client side, its Segu_Flags collection.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Segu_FlagModule : BaseModel
    {
        public Segu_FlagModule()
        {
            // The constructor creates an empty Segu_Flags collection, so that member is not null
            // on a new instance. Objetos is not initialised and stays null until it is assigned.
            Segu_Flags = new ObservableCollection<Segu_Flags>();
        }

        private int _Id;
        private string _Name;
        private string _Description;
        private bool _Deprecated;

        ObservableCollection<segu_Objetos_grupo> _Objetos;
        public ObservableCollection<segu_Objetos_grupo> Objetos
        {
            get => _Objetos;
            set => SetProperty(ref _Objetos, value);
        }

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string Description { get => _Description; set => SetProperty(ref _Description, value); }
        public bool Deprecated { get => _Deprecated; set => SetProperty(ref _Deprecated, value); }

        // solo para clientes - SQLite
        private ObservableCollection<Segu_Flags> _Segu_Flags;
        [SQLite.Ignore]
        public virtual ObservableCollection<Segu_Flags> Segu_Flags { get => _Segu_Flags; set => SetProperty(ref _Segu_Flags, value); }

    }
}
