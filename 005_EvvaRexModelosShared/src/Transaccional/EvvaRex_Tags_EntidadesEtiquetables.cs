/*
 * A SQLite-net model for one row of a table of taggable entity kinds. It holds a table name, its
 * key and description field names, a title and a key type, all as plain strings. Mapped setters go
 * through BaseModel's SetProperty, except EntityQuery, which is a bare auto-property. The
 * constructor starts the two related collections empty, and both carry Ignore, so they stay in
 * memory only.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Tags_EntidadesEtiquetables : BaseModel
    {

        #region Declaraciones

        private int _Id;
        private string _Tabla;
        private string _CampoDescripcion;
        private string _Titulo;
        private string _CampoKey;
        private string _KeyType;
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _EvvaRex_Tags_EntidadesEtiquetadas;
        private ObservableCollection<EvvaRex_Tags_GruposEntidad> _EvvaRex_Tags_GruposEntidad;
        #endregion Declaraciones

        #region Propiedades

        /// <summary>
        /// An auto-property that skips SetProperty, unlike the rest. It has no Ignore, so
        /// SQLite-net still maps it as a column.
        /// </summary>
        public string EntityQuery { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can add items without a null check. Their setters
        /// still allow replacing them, null included.
        /// </summary>
        public EvvaRex_Tags_EntidadesEtiquetables()
        {
            EvvaRex_Tags_EntidadesEtiquetadas = new ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>();
            EvvaRex_Tags_GruposEntidad = new ObservableCollection<EvvaRex_Tags_GruposEntidad>();
        }

        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// The name strings here are stored exactly as given. Nothing in this class checks them
        /// against an actual table or field.
        /// </summary>
        public string Tabla
        {
            get { return _Tabla; }
            set { SetProperty(ref _Tabla, value); }
        }

        public string CampoDescripcion
        {
            get { return _CampoDescripcion; }
            set { SetProperty(ref _CampoDescripcion, value); }
        }

        public string Titulo
        {
            get { return _Titulo; }
            set { SetProperty(ref _Titulo, value); }
        }

        public string CampoKey
        {
            get { return _CampoKey; }
            set { SetProperty(ref _CampoKey, value); }
        }

        public string KeyType
        {
            get { return _KeyType; }
            set { SetProperty(ref _KeyType, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> EvvaRex_Tags_EntidadesEtiquetadas
        {
            get { return _EvvaRex_Tags_EntidadesEtiquetadas; }
            set { SetProperty(ref _EvvaRex_Tags_EntidadesEtiquetadas, value); }
        }

        [Ignore]
        public virtual ObservableCollection<EvvaRex_Tags_GruposEntidad> EvvaRex_Tags_GruposEntidad
        {
            get { return _EvvaRex_Tags_GruposEntidad; }
            set { SetProperty(ref _EvvaRex_Tags_GruposEntidad, value); }
        }

        #endregion Propiedades
    }
}
