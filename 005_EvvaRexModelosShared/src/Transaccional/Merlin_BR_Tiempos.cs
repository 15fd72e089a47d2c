/*
 * Holds one Merlin_BR_Tiempos record as bindable properties, each kept in a private field and
 * assigned through SetProperty inherited from BaseModel. It also carries a collection of related
 * Merlin_ConceptosFacturacion entries, which sqlite-net leaves out of the table mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using Serilog;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_BR_Tiempos: BaseModel
    {
        /// <summary>
        /// Search parameters attached to the record; unlike the related collection, this property
        /// has no SQLite.Ignore attribute.
        /// </summary>
        IEasySearchParms _QuickSearchParms;
        public IEasySearchParms QuickSearchParms
        {
            get { return _QuickSearchParms; }
            set { SetProperty(ref _QuickSearchParms, value); }
        }

        /// <summary>
        /// The collection is created here so a new instance can be added to at once; the setter can
        /// still replace it, null included.
        /// </summary>
        public Merlin_BR_Tiempos()
        {
            Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
        }

        int _IntIdTiempo;
        public int IntIdTiempo
        {
            get
            {
                return _IntIdTiempo;
            }
            set
            {
                SetProperty(ref _IntIdTiempo, value);
            }
        }

        string _StrDescripcion;
        public string StrDescripcion
        {
            get
            {
                return _StrDescripcion;
            }
            set
            {
                SetProperty(ref _StrDescripcion, value);
            }
        }

        int _IntOrden;
        public int IntOrden
        {
            get
            {
                return _IntOrden;
            }
            set
            {
                SetProperty(ref _IntOrden, value);
            }
        }

        /// <summary>
        /// The colour is held as a decimal exactly as given; nothing in this class converts it to
        /// or from another format.
        /// </summary>
        decimal _NumColor;
        public decimal NumColor
        {
            get
            {
                return _NumColor;
            }
            set
            {
                SetProperty(ref _NumColor, value);
            }
        }

        bool _BitSistema;
        public bool BitSistema
        {
            get
            {
                return _BitSistema;
            }
            set
            {
                SetProperty(ref _BitSistema, value);
            }
        }

        #region Entidades Relacionadas

        ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        /// <summary>
        /// SQLite.Ignore keeps this navigation collection out of the sqlite-net column mapping, so
        /// it is filled in code rather than read from the row.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        #endregion Entidades Relacionadas
    }
}
