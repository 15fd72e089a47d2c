/*
 * Describes a driver by id, text fields and an optional record limit, and owns two child
 * collections. The scalar properties are mapped by sqlite-net, while both collections carry SQLite
 * Ignore, so they are not stored with the row and have to be loaded and saved through their own
 * types. The constructor gives each collection an empty instance, so code can add children right
 * after construction without a null check, unless a setter later assigns null.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_ContabilidadDrivers : BaseModel
    {
        private int _IdDriver;
        public int IdDriver
        {
            get { return _IdDriver; }
            set { SetProperty(ref _IdDriver, value, "IdDriver"); }
        }
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value, "Descripcion"); }
        }
        private string _Clase;
        public string Clase
        {
            get { return _Clase; }
            set { SetProperty(ref _Clase, value, "Clase"); }
        }
        private string _Libreria;
        public string Libreria
        {
            get { return _Libreria; }
            set { SetProperty(ref _Libreria, value, "Libreria"); }
        }
        private string _FileType;
        public string FileType
        {
            get { return _FileType; }
            set { SetProperty(ref _FileType, value, "FileType"); }
        }
        /// <summary>
        /// Nullable, so null, meaning no value was set, stays distinct from an explicit 0.
        /// </summary>
        private int? _MaxRecords;
        public int? MaxRecords
        {
            get { return _MaxRecords; }
            set { SetProperty(ref _MaxRecords, value, "MaxRecords"); }
        }

        private ObservableCollection<EvvaRex_ContabilidadDrivers_Fields> _EvvaRex_ContabilidadDrivers_Fields;
        /// <summary>
        /// Excluded from the sqlite-net table mapping. Replacing the whole collection goes through
        /// SetProperty, whereas adding items only raises the ObservableCollection's own
        /// CollectionChanged event.
        /// </summary>
        [SQLite.Ignore()]
        public virtual ObservableCollection<EvvaRex_ContabilidadDrivers_Fields> EvvaRex_ContabilidadDrivers_Fields
        {
            get { return _EvvaRex_ContabilidadDrivers_Fields; }
            set { SetProperty(ref _EvvaRex_ContabilidadDrivers_Fields, value, "EvvaRex_ContabilidadDrivers_Fields"); }
        }

        private ObservableCollection<EvvaRex_ContabilidadDrivers_Origenes> _EvvaRex_ContabilidadDrivers_Origenes;
        [SQLite.Ignore()]
        public virtual ObservableCollection<EvvaRex_ContabilidadDrivers_Origenes> EvvaRex_ContabilidadDrivers_Origenes
        {
            get { return _EvvaRex_ContabilidadDrivers_Origenes; }
            set { SetProperty(ref _EvvaRex_ContabilidadDrivers_Origenes, value, "EvvaRex_ContabilidadDrivers_Origenes"); }
        }

        public EvvaRex_ContabilidadDrivers()
        {
            EvvaRex_ContabilidadDrivers_Fields = new ObservableCollection<EvvaRex_ContabilidadDrivers_Fields>();
            EvvaRex_ContabilidadDrivers_Origenes = new ObservableCollection<EvvaRex_ContabilidadDrivers_Origenes>();
        }
    }
}
