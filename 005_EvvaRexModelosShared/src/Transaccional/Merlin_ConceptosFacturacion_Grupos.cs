/*
 * Holds one product group as a database row and as a bindable object. Columns map through
 * sqlite-net, and properties marked with its Ignore attribute stay in memory only: item lists,
 * related entities and tag data. Every setter with a backing field writes through BaseModel's
 * SetProperty. NumIdGrupoProducto is the group's identity in three places: the ISearchable Key,
 * the IEtiquetable TagIdEntidad, and the KeyName string. Changing that column's name or type
 * touches all three. Of the collections, only the related-items list is created in the
 * constructor; Items is created on first read, and the rest stay null until assigned.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Implements ISearchable through Key and DisplayField, and IEtiquetable through the members of
    /// the tag region.
    /// </summary>
    public class Merlin_ConceptosFacturacion_Grupos : BaseModel, IEtiquetable, ISearchable
    {        
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaGrupos).
        public object Key { get => NumIdGrupoProducto; set { } }
        /// <summary>
        /// Key and DisplayField have empty setters that discard any value. The only way to change
        /// what search shows is through NumIdGrupoProducto and StrDescripcion.
        /// </summary>
        public string DisplayField { get => StrDescripcion; set { } }

        #region Propiedades de la View GetItemAsync de Lineas

        /// <summary>
        /// Null until Items is first read or assigned.
        /// </summary>
        private AsyncObservableCollection<Merlin_ConceptosFacturacion> _Items;

        /// <summary>
        /// Never returns null, because the getter stores a new empty collection when the field is
        /// null. That getter path assigns the field directly and bypasses SetProperty. Assigning
        /// null through the setter is allowed, and the next read replaces it with a fresh empty
        /// collection. A caller still holding the earlier instance then holds a list the model no
        /// longer uses.
        /// </summary>
        [IgnoreAttribute]
        public AsyncObservableCollection<Merlin_ConceptosFacturacion> Items
        {
            get
            {
                _Items = _Items ?? new AsyncObservableCollection<Merlin_ConceptosFacturacion>();
                return _Items;
            }
            set
            {
                SetProperty(ref _Items, value);
            }
        }

        /// <summary>
        /// The four AplicarCambios flags and AccionClonarEtiquetas are plain stored state with no
        /// logic in this class. Unlike Items, they carry no Ignore attribute, so sqlite-net's
        /// mapping covers them as it does the entity columns. Each bool starts false.
        /// </summary>
        private bool _AplicarCambiosAItemsDescuentosContable;

        public bool AplicarCambiosAItemsDescuentosContable
        {
            get { return _AplicarCambiosAItemsDescuentosContable; }
            set { SetProperty(ref _AplicarCambiosAItemsDescuentosContable, value); }
        }

        private bool _AplicarCambiosAItemsInventario;

        public bool AplicarCambiosAItemsInventario
        {
            get { return _AplicarCambiosAItemsInventario; }
            set { SetProperty(ref _AplicarCambiosAItemsInventario, value); }
        }

        private bool _AplicarCambiosAItemsAbh;

        public bool AplicarCambiosAItemsAbh
        {
            get { return _AplicarCambiosAItemsAbh; }
            set { SetProperty(ref _AplicarCambiosAItemsAbh, value); }
        }

        private bool _AplicarCambiosEtiquetasAItems;

        public bool AplicarCambiosEtiquetasAItems
        {
            get { return _AplicarCambiosEtiquetasAItems; }
            set { SetProperty(ref _AplicarCambiosEtiquetasAItems, value); }
        }



        /// <summary>
        /// Holds the enum's zero value until something assigns it.
        /// </summary>
        private AccionClonarEtiquetas _AccionClonarEtiquetas;

        public AccionClonarEtiquetas AccionClonarEtiquetas
        {
            get { return _AccionClonarEtiquetas; }
            set { SetProperty(ref _AccionClonarEtiquetas, value); }
        }



        #endregion


        #region Constructores

        /// <summary>
        /// Only the Merlin_ConceptosFacturacion collection is created here, through its setter. The
        /// other navigation properties, Etiquetas, Tags and FiltroGrupo stay null. Items is created
        /// on first read instead of here.
        /// </summary>
        public Merlin_ConceptosFacturacion_Grupos()
        {
            #region Campos Virtuales

            Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();

            #endregion
        }
        #endregion

        #region Campos propios de la entidad

        /// <summary>
        /// Id of the product line the group belongs to. The Merlin_ConceptosFacturacion_Lineas
        /// property below is set separately, and nothing in this class keeps the id and that object
        /// in step.
        /// </summary>
        private decimal _NumIdLineaProducto;

        public decimal NumIdLineaProducto
        {
            get => _NumIdLineaProducto;
            set => SetProperty(ref _NumIdLineaProducto, value);
        }

        /// <summary>
        /// The group's own id. Key and TagIdEntidad hand it out boxed as a decimal, so with a value
        /// of 5m, Key.Equals(5) is false because the boxed int is a different type. Compare against
        /// a decimal.
        /// </summary>
        private decimal _NumIdGrupoProducto;

        public decimal NumIdGrupoProducto
        {
            get => _NumIdGrupoProducto;
            set => SetProperty(ref _NumIdGrupoProducto, value);
        }

        private string _StrCodigoGrupo;

        public string StrCodigoGrupo
        {
            get => _StrCodigoGrupo;
            set => SetProperty(ref _StrCodigoGrupo, value);
        }

        /// <summary>
        /// Also served as DisplayField and DescripcionEntidad, so a change here shows up in search
        /// and tag screens alike.
        /// </summary>
        private string _StrDescripcion;

        public string StrDescripcion
        {
            get => _StrDescripcion;
            set => SetProperty(ref _StrDescripcion, value);
        }

        /// <summary>
        /// The three part-type ids are nullable, and null means none is set. The three TiposPartes
        /// navigation properties are assigned on their own and are not derived from these ids here.
        /// </summary>
        private decimal? _NumIdTipoParte1;

        public decimal? NumIdTipoParte1
        {
            get => _NumIdTipoParte1;
            set => SetProperty(ref _NumIdTipoParte1, value);
        }

        private decimal? _NumIdTipoParte2;

        public decimal? NumIdTipoParte2
        {
            get => _NumIdTipoParte2;
            set => SetProperty(ref _NumIdTipoParte2, value);
        }

        private decimal? _NumIdTipoParte3;

        public decimal? NumIdTipoParte3
        {
            get => _NumIdTipoParte3;
            set => SetProperty(ref _NumIdTipoParte3, value);
        }

        /// <summary>
        /// Creation audit user. The creation date below is not nullable and reads as
        /// DateTime.MinValue until assigned, while the modification date stays null until one is
        /// set.
        /// </summary>
        private string _StrUsuarioCrea;

        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
        }

        private DateTime _DatFechaCrea;

        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        private string _StrUsuarioModifica;

        public string StrUsuarioModifica
        {
            get => _StrUsuarioModifica;
            set => SetProperty(ref _StrUsuarioModifica, value);
        }

        private DateTime? _DatFechaModifica;

        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }

        private int? _IntNumeroPartes_Ref;

        public int? IntNumeroPartes_Ref
        {
            get => _IntNumeroPartes_Ref;
            set => SetProperty(ref _IntNumeroPartes_Ref, value);
        }

        /// <summary>
        /// Account codes are kept as free strings. No format check or null check happens in this
        /// class, and the same holds for the other account fields below.
        /// </summary>
        private string _StrCuentaDestino;
        public string StrCuentaDestino
        {
            get => _StrCuentaDestino;
            set => SetProperty(ref _StrCuentaDestino, value);
        }

        private string _StrCuentaDestinoDevoluciones;
        public string StrCuentaDestinoDevoluciones
        {
            get => _StrCuentaDestinoDevoluciones;
            set => SetProperty(ref _StrCuentaDestinoDevoluciones, value);
        }

        private string _StrCuentaDestinoCompras;
        public string StrCuentaDestinoCompras
        {
            get => _StrCuentaDestinoCompras;
            set => SetProperty(ref _StrCuentaDestinoCompras, value);
        }

        private string _StrCuentaDestinoComprasDevoluciones;
        public string StrCuentaDestinoComprasDevoluciones
        {
            get => _StrCuentaDestinoComprasDevoluciones;
            set => SetProperty(ref _StrCuentaDestinoComprasDevoluciones, value);
        }

        private string _StrCuentaTotalesGrupo;
        public string StrCuentaTotalesGrupo
        {
            get => _StrCuentaTotalesGrupo;
            set => SetProperty(ref _StrCuentaTotalesGrupo, value);
        }

        /// <summary>
        /// Stored flag only; no discount logic reads it in this class.
        /// </summary>
        private bool _BitPermiteDesctoComercial;
        public bool BitPermiteDesctoComercial
        {
            get => _BitPermiteDesctoComercial;
            set => SetProperty(ref _BitPermiteDesctoComercial, value);
        }

        private string _StrCuentaDestinoGastos;
        public string StrCuentaDestinoGastos
        {
            get => _StrCuentaDestinoGastos;
            set => SetProperty(ref _StrCuentaDestinoGastos, value);
        }

        private string _StrCuentaDestinoInventario;
        public string StrCuentaDestinoInventario
        {
            get => _StrCuentaDestinoInventario;
            set => SetProperty(ref _StrCuentaDestinoInventario, value);
        }

        private bool _BitIncluir_BR;
        public bool BitIncluir_BR
        {
            get => _BitIncluir_BR;
            set => SetProperty(ref _BitIncluir_BR, value);
        }

        /// <summary>
        /// Kept as a string and never parsed here.
        /// </summary>
        private string _StrRGB_BR;
        public string StrRGB_BR
        {
            get => _StrRGB_BR;
            set => SetProperty(ref _StrRGB_BR, value);
        }

        /// <summary>
        /// Nullable short id. The Merlin_BR_CEN navigation property is set independently of it.
        /// </summary>
        private short? _IntIdCEN;
        public short? IntIdCEN
        {
            get => _IntIdCEN;
            set => SetProperty(ref _IntIdCEN, value);
        }

        private string _StrLinkImagen;
        public string StrLinkImagen
        {
            get => _StrLinkImagen;
            set => SetProperty(ref _StrLinkImagen, value);
        }

        /// <summary>
        /// Nullable template id. The Merlin_Plantillas navigation property is set independently of
        /// it.
        /// </summary>
        private int? _NumIdPlantilla;
        public int? NumIdPlantilla
        {
            get => _NumIdPlantilla;
            set => SetProperty(ref _NumIdPlantilla, value);
        }

        private int? _NumIdPlantillaEspecificaciones;

        public int? NumIdPlantillaEspecificaciones
        {
            get => _NumIdPlantillaEspecificaciones;
            set => SetProperty(ref _NumIdPlantillaEspecificaciones, value);
        }

        private int? _IntIdGrupoCondiciones;

        public int? IntIdGrupoCondiciones
        {
            get => _IntIdGrupoCondiciones;
            set => SetProperty(ref _IntIdGrupoCondiciones, value);
        }

        /// <summary>
        /// Stored flag only; nothing here applies conditions to the group's items.
        /// </summary>
        private bool _BitAplicarGrupoDeCondicionesTodosItems;

        public bool BitAplicarGrupoDeCondicionesTodosItems
        {
            get => _BitAplicarGrupoDeCondicionesTodosItems;
            set => SetProperty(ref _BitAplicarGrupoDeCondicionesTodosItems, value);
        }

        private bool _BitControlInventario;

        public bool BitControlInventario
        {
            get => _BitControlInventario;
            set => SetProperty(ref _BitControlInventario, value);
        }

        private bool _BitDescuentoComercialManual;

        public bool BitDescuentoComercialManual
        {
            get => _BitDescuentoComercialManual;
            set => SetProperty(ref _BitDescuentoComercialManual, value);
        }

        private bool _BitSuperVisar_BR;

        public bool BitSuperVisar_BR
        {
            get => _BitSuperVisar_BR;
            set => SetProperty(ref _BitSuperVisar_BR, value);
        }

        /// <summary>
        /// Not nullable, so it reads 0 until set. Its values are not interpreted in this class.
        /// </summary>
        private short _IntModoSerial;

        public short IntModoSerial
        {
            get => _IntModoSerial;
            set => SetProperty(ref _IntModoSerial, value);
        }

        private string _StrCuentaContableDiferido;

        public string StrCuentaContableDiferido
        {
            get => _StrCuentaContableDiferido;
            set => SetProperty(ref _StrCuentaContableDiferido, value);
        }

        #endregion

        #region Propiedades virtuales de la entidad

        /// <summary>
        /// Holds the same element type as Items but is a separate ObservableCollection. It is
        /// created in the constructor, and filling one does not fill the other.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;

        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        /// <summary>
        /// Related line object; null until assigned.
        /// </summary>
        private Merlin_ConceptosFacturacion_Lineas _Merlin_ConceptosFacturacion_Lineas;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion_Lineas Merlin_ConceptosFacturacion_Lineas
        {
            get => _Merlin_ConceptosFacturacion_Lineas;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_Lineas, value);
        }

        /// <summary>
        /// Three references of the same type kept in separate fields. Each is null until assigned.
        /// </summary>
        private Merlin_ConceptosFacturacion_TiposPartes _Merlin_ConceptosFacturacion_TiposPartes;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion_TiposPartes Merlin_ConceptosFacturacion_TiposPartes
        {
            get => _Merlin_ConceptosFacturacion_TiposPartes;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes, value);
        }

        private Merlin_ConceptosFacturacion_TiposPartes _Merlin_ConceptosFacturacion_TiposPartes1;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion_TiposPartes Merlin_ConceptosFacturacion_TiposPartes1
        {
            get => _Merlin_ConceptosFacturacion_TiposPartes1;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes1, value);
        }

        private Merlin_ConceptosFacturacion_TiposPartes _Merlin_ConceptosFacturacion_TiposPartes2;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion_TiposPartes Merlin_ConceptosFacturacion_TiposPartes2
        {
            get => _Merlin_ConceptosFacturacion_TiposPartes2;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes2, value);
        }

        /// <summary>
        /// Related object for IntIdCEN; null until assigned.
        /// </summary>
        private Merlin_BR_CEN _Merlin_BR_CEN;

        [IgnoreAttribute]
        public virtual Merlin_BR_CEN Merlin_BR_CEN
        {
            get => _Merlin_BR_CEN;
            set => SetProperty(ref _Merlin_BR_CEN, value);
        }

        /// <summary>
        /// Related object for NumIdPlantilla; null until assigned.
        /// </summary>
        private Merlin_Plantillas _Merlin_Plantillas;

        [IgnoreAttribute]
        public virtual Merlin_Plantillas Merlin_Plantillas
        {
            get => _Merlin_Plantillas;
            set => SetProperty(ref _Merlin_Plantillas, value);
        }

        #endregion

        #region Campos virtuales

        //Propiedades y campos publicos

        #region Implementacion Interfaz IEtiquetable

        [IgnoreAttribute]
        public object TagIdEntidad => NumIdGrupoProducto;

        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        [IgnoreAttribute]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }

        /// <summary>
        /// ClassName and KeyName are fixed literals. They do not follow a rename of the class or of
        /// NumIdGrupoProducto and must be edited by hand.
        /// </summary>
        [IgnoreAttribute]
        public string ClassName => "Merlin_ConceptosFacturacion_Grupos";

        [IgnoreAttribute]
        public string KeyName => "NumIdGrupoProducto";

        /// <summary>
        /// Cast of the enum member that shares the class's name, stored as an int.
        /// </summary>
        [IgnoreAttribute]
        public int TagTipoEntidad => (int)TipoEntidadEtiquetable.Merlin_ConceptosFacturacion_Grupos;

        [IgnoreAttribute]
        public string DescripcionEntidad => StrDescripcion;

        /// <summary>
        /// Fixed caption text.
        /// </summary>
        [IgnoreAttribute]
        public string Titulo => "Etiquetas x Item";

        /// <summary>
        /// Auto-property that starts false.
        /// </summary>
        [IgnoreAttribute]
        public bool LockQueryTags { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        [IgnoreAttribute]
        public List<EvvaRex_Tags> Tags { get; set; }

        /// <summary>
        /// Not created anywhere in this class, so readers must handle null until a caller assigns
        /// it.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;

        [IgnoreAttribute]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get => _Etiquetas;
            set => SetProperty(ref _Etiquetas, value);
        }

        /// <summary>
        /// Builds a new collection on every read, so edits to the returned list are lost on the
        /// next read. It lists four tag groups, with ids 1, 41, 43 and 44. Only id 44 has
        /// CanUserAddNew set to false. All four share CantidadEsperada 0 and Multiplicidad "+".
        /// </summary>
        [IgnoreAttribute]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                var TagGrupos = new ObservableCollection<EvvaRex_GrupoTag>
                {
                    new EvvaRex_GrupoTag { IdGrupoTag = 1, CanUserAddNew = true,  NombreGrupoTag = "Items"             , CantidadEsperada = 0, Multiplicidad = "+" },                    
                    new EvvaRex_GrupoTag { IdGrupoTag = 41, CanUserAddNew = true,  NombreGrupoTag = "Catergorias de Item", CantidadEsperada = 0, Multiplicidad = "+" },                    
                    new EvvaRex_GrupoTag { IdGrupoTag = 43, CanUserAddNew = true,  NombreGrupoTag = "Marcas Item"        , CantidadEsperada = 0, Multiplicidad = "+" },
                    new EvvaRex_GrupoTag { IdGrupoTag = 44, CanUserAddNew = false, NombreGrupoTag = "Géneros Decreto 682 2020 Dia sin Iva"      , CantidadEsperada = 0, Multiplicidad = "+" },                    
                };

                return TagGrupos;
            }
        }



        #endregion

        //Propiedades y campos privados

        #endregion
    }
}
