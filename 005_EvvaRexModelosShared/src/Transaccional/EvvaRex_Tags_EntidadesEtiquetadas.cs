/*
 * A SQLite-net model for one row that attaches a tag to an entity. The row holds IdTag,
 * IdTipoEntidad, a text IdEntidad, an optional attached value and copies of some tag fields.
 * Setters use BaseModel's SetProperty, except RequiereValorAdjunto, which is a bare auto-property.
 * The two object references carry Ignore and have no constructor to set them, so they start as
 * null.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Tags_EntidadesEtiquetadas : BaseModel
    {

        #region Declaraciones

        private string _NombreTag;
        private int _IdGrupoTag;
        private string _Codigo;
        private decimal _Id;
        private int _IdTipoEntidad;
        private int _IdTag;
        private string _IdEntidad;
        private string _ValorAdjunto;
        private EvvaRex_Tags _EvvaRex_Tags;
        private EvvaRex_Tags_EntidadesEtiquetables _EvvaRex_Tags_EntidadesEtiquetables;
        #endregion Declaraciones

        #region Propiedades

        /// <summary>
        /// NombreTag, IdGrupoTag and Codigo repeat values of the linked tag so a row can be shown
        /// without loading it; nothing here keeps them in step with EvvaRex_Tags.
        /// </summary>
        public string NombreTag
        {
            get
            {
                return _NombreTag;
            }
            set
            {
                SetProperty(ref _NombreTag, value);
            }
        }

        public int IdGrupoTag
        {
            get
            {
                return _IdGrupoTag;
            }
            set
            {
                SetProperty(ref _IdGrupoTag, value);
            }
        }

        public string Codigo
        {
            get
            {
                return _Codigo;
            }
            set
            {
                SetProperty(ref _Codigo, value);
            }
        }

        /// <summary>
        /// A bare auto-property, unlike its neighbours. Setting it skips SetProperty, and it is not
        /// tied to the RequiereValorAdjunto value of the linked tag.
        /// </summary>
        public bool RequiereValorAdjunto { get; set; }

        /// <summary>
        /// The row id is a decimal, while IdTag and IdTipoEntidad are ints. All three default to 0
        /// on a new instance.
        /// </summary>
        public decimal Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public int IdTipoEntidad
        {
            get { return _IdTipoEntidad; }
            set { SetProperty(ref _IdTipoEntidad, value); }
        }

        public int IdTag
        {
            get { return _IdTag; }
            set { SetProperty(ref _IdTag, value); }
        }

        /// <summary>
        /// Held as a string, so the key of any entity kind is stored as text. The same key
        /// therefore has to be written in one consistent text form to match.
        /// </summary>
        public string IdEntidad
        {
            get { return _IdEntidad; }
            set { SetProperty(ref _IdEntidad, value); }
        }

        public string ValorAdjunto
        {
            get { return _ValorAdjunto; }
            set { SetProperty(ref _ValorAdjunto, value); }
        }

        /// <summary>
        /// Neither reference is kept in step with IdTag or IdTipoEntidad. Whatever code assigns
        /// them must also keep the ids consistent.
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Tags EvvaRex_Tags
        {
            get { return _EvvaRex_Tags; }
            set { SetProperty(ref _EvvaRex_Tags, value); }
        }

        [Ignore]
        public virtual EvvaRex_Tags_EntidadesEtiquetables EvvaRex_Tags_EntidadesEtiquetables
        {
            get { return _EvvaRex_Tags_EntidadesEtiquetables; }
            set { SetProperty(ref _EvvaRex_Tags_EntidadesEtiquetables, value); }
        }

        #endregion Propiedades
    }
}
