/*
 * Models a location record as flat bindable properties assigned through BaseModel's SetProperty.
 * It also has two related entities that sqlite-net skips: a table collection created empty in the
 * constructor, and a type reference that stays null until assigned. No property here validates its
 * input or derives its value from another.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using Serilog;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_BR_Ubicaciones: BaseModel
    {
        /// <summary>
        /// Only the Mesas collection is created here, not the type reference, so code reading
        /// Merlin_br_ubicacionesTipos must handle null.
        /// </summary>
        public Merlin_BR_Ubicaciones()
        {
            Merlin_BR_Mesas = new ObservableCollection<Merlin_BR_Mesas>();
        }

        int _IntIdUbicacion;
        public int IntIdUbicacion
        {
            get
            {
                return _IntIdUbicacion;
            }
            set
            {
                SetProperty(ref _IntIdUbicacion, value);
            }
        }

        string _StrDescripcionUbicacion;
        public string StrDescripcionUbicacion
        {
            get
            {
                return _StrDescripcionUbicacion;
            }
            set
            {
                SetProperty(ref _StrDescripcionUbicacion, value);
            }
        }

        string _StrLinkImage;
        public string StrLinkImage
        {
            get
            {
                return _StrLinkImage;
            }
            set
            {
                SetProperty(ref _StrLinkImage, value);
            }
        }

        /// <summary>
        /// The colour is kept as raw text; no parsing or format check happens on assignment, so a
        /// malformed value is stored as is.
        /// </summary>
        string _StrRGB_Ubi;
        public string StrRGB_Ubi
        {
            get
            {
                return _StrRGB_Ubi;
            }
            set
            {
                SetProperty(ref _StrRGB_Ubi, value);
            }
        }

        bool _BitDomicilios;
        public bool BitDomicilios
        {
            get
            {
                return _BitDomicilios;
            }
            set
            {
                SetProperty(ref _BitDomicilios, value);
            }
        }

        bool _BitMostrarEnVisorMesas;
        public bool BitMostrarEnVisorMesas
        {
            get
            {
                return _BitMostrarEnVisorMesas;
            }
            set
            {
                SetProperty(ref _BitMostrarEnVisorMesas, value);
            }
        }

        /// <summary>
        /// This string and the Merlin_br_ubicacionesTipos reference are set independently;
        /// assigning one does not update the other.
        /// </summary>
        string _StrTipoubicacion;
        public string StrTipoubicacion
        {
            get
            {
                return _StrTipoubicacion;
            }
            set
            {
                SetProperty(ref _StrTipoubicacion, value);
            }
        }

        string _StrLinkImage2;
        public string StrLinkImage2
        {
            get
            {
                return _StrLinkImage2;
            }
            set
            {
                SetProperty(ref _StrLinkImage2, value);
            }
        }

        /// <summary>
        /// Any int is accepted here, including zero or a negative number; nothing in this class
        /// enforces a minimum copy count.
        /// </summary>
        int _IntNumeroCopiasFactura;
        public int IntNumeroCopiasFactura
        {
            get
            {
                return _IntNumeroCopiasFactura;
            }
            set
            {
                SetProperty(ref _IntNumeroCopiasFactura, value);
            }
        }

        #region Entidades Relacionadas

        ObservableCollection<Merlin_BR_Mesas> _Merlin_BR_Mesas;
        /// <summary>
        /// Excluded from sqlite-net mapping, so tables added here are not stored as a column of the
        /// location row.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
            get { return _Merlin_BR_Mesas; }
            set { SetProperty(ref _Merlin_BR_Mesas, value); }
        }

        Merlin_br_ubicacionesTipos _Merlin_br_ubicacionesTipos;
        /// <summary>
        /// Also excluded from mapping. Adding this location to the type's own Merlin_BR_Ubicaciones
        /// collection does not set this reference, and setting this reference does not add the
        /// location to that collection.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_br_ubicacionesTipos Merlin_br_ubicacionesTipos
        {
            get { return _Merlin_br_ubicacionesTipos; }
            set { SetProperty(ref _Merlin_br_ubicacionesTipos, value); }
        }

        #endregion Entidades Relacionadas
    }
}
