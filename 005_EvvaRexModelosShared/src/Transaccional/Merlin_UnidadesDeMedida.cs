/*
 * Defines a bindable unit-of-measure record. Its scalar properties are left to SQLite table
 * mapping, while its navigation collections and its search and tagging members are marked
 * SQLite.Ignore and live only in memory. Every settable property writes its private backing field
 * through BaseModel's SetProperty, so all changes take the same path. IntIdUM feeds the identity
 * members: Key for ISearchable and TagIdEntidad for IEtiquetable, and KeyName names it as text.
 * StrDescripcion likewise feeds both DisplayField and DescripcionEntidad. The constructor fills
 * every collection except Etiquetas with an empty instance, while Etiquetas, Tags, FiltroGrupo and
 * QuickSearchParms start null.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Implements ISearchable through Key, DisplayField and QuickSearchParms, and IEtiquetable
    /// through the tagging members at the end of the class; the unignored scalar properties carry
    /// the row data.
    /// </summary>
    public class Merlin_UnidadesDeMedida : BaseModel, IEtiquetable, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaUnidadDemedida).
        public object Key { get => IntIdUM; set { } }
        /// <summary>
        /// The empty setter discards any assigned value, so DisplayField always reads the current
        /// StrDescripcion; Key above behaves the same way with IntIdUM, so neither can drift from
        /// the row data.
        /// </summary>
        public string DisplayField { get => StrDescripcion; set { } }
        /// <summary>
        /// Backing field for QuickSearchParms; nothing in this class assigns it, so it stays null
        /// until a caller sets the property.
        /// </summary>
        private IEasySearchParms _QuickSearchParms;

        /// <summary>
        /// SQLite.Ignore keeps this property out of the table mapping, as on every other non-scalar
        /// member below; its value exists only on the object in memory.
        /// </summary>
        [SQLite.Ignore]
        public IEasySearchParms QuickSearchParms { get => _QuickSearchParms; set => SetProperty(ref _QuickSearchParms, value); }

        /// <summary>
        /// Backing fields for the mapped scalar columns. Reference and nullable fields start null
        /// and value fields start at their defaults: 0 for the ints and the decimal, false for the
        /// bools, DateTime.MinValue for _DatFechaCrea.
        /// </summary>
        private int _IntIdTipo;
        private int _IntIdUM;
        private string _StrCodigoUM;
        private string _StrDescripcion;
        private string _StrUsuarioCrea;
        private DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;
        private bool _BitesBase;
        private decimal _NumConversionBase;
        private bool _BitSistema;
        /// <summary>
        /// Backing fields for the navigation collections. Several types appear more than once with
        /// numeric suffixes (Merlin_ConceptosFacturacion up to 6, Merlin_Movimientos and
        /// Merlin_Movimientos1, and so on); each is a separate collection instance, and this class
        /// does not tie any of them to a particular key column.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion1;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion2;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion3;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion4;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion5;
        private ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;
        private ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> _Merlin_NM_NovedadesxConceptosNomina;
        private ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> _Merlin_NM_NovedadesxConceptosNomina1;
        private ObservableCollection<EvvaRex_NM_Cargos> _EvvaRex_NM_Cargos;
        private ObservableCollection<EvvaRex_NM_Novedades> _EvvaRex_NM_Novedades;
        private ObservableCollection<Merlin_ParametrosEmpresa> _Merlin_ParametrosEmpresa;
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos1;
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos;
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos1;
        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;
        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;
        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion1;
        private ObservableCollection<Merlin_Produccion_FT_Materiales> _Merlin_Produccion_FT_Materiales;
        private ObservableCollection<Merlin_Produccion_FT_Materiales> _Merlin_Produccion_FT_Materiales1;
        /// <summary>
        /// The only single-reference navigation, so the constructor leaves it null; this class does
        /// not keep it in step with IntIdTipo.
        /// </summary>
        private Merlin_UnidadesDeMedida_Tipos _Merlin_UnidadesDeMedida_Tipos;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion6;
        private ObservableCollection<EvvaRex_NM_Contratos> _EvvaRex_NM_Contratos;
        /// <summary>
        /// Holds the tag links for IEtiquetable; unlike every other collection here it is not
        /// created in the constructor and stays null until assigned.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;

        /// <summary>
        /// Creates an empty ObservableCollection for each of the 24 navigation collections,
        /// assigning through the properties so each goes through SetProperty. Callers can add to
        /// any of them right after construction without a null check; Etiquetas and
        /// Merlin_UnidadesDeMedida_Tipos are not created here.
        /// </summary>
        public Merlin_UnidadesDeMedida()
        {
            Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion1 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion2 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion3 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion4 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion5 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
            Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
            Merlin_NM_NovedadesxConceptosNomina = new ObservableCollection<Merlin_NM_NovedadesxConceptosNomina>();
            Merlin_NM_NovedadesxConceptosNomina1 = new ObservableCollection<Merlin_NM_NovedadesxConceptosNomina>();
            EvvaRex_NM_Cargos = new ObservableCollection<EvvaRex_NM_Cargos>();
            EvvaRex_NM_Novedades = new ObservableCollection<EvvaRex_NM_Novedades>();
            Merlin_ParametrosEmpresa = new ObservableCollection<Merlin_ParametrosEmpresa>();
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            Merlin_Movimientos1 = new ObservableCollection<Merlin_Movimientos>();
            Merlin_vehiculos_MaestroVehiculos = new ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
            Merlin_vehiculos_MaestroVehiculos1 = new ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
            Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
            Merlin_Movimientos_Produccion1 = new ObservableCollection<Merlin_Movimientos_Produccion>();
            Merlin_Produccion_FT_Materiales = new ObservableCollection<Merlin_Produccion_FT_Materiales>();
            Merlin_Produccion_FT_Materiales1 = new ObservableCollection<Merlin_Produccion_FT_Materiales>();
            Merlin_ConceptosFacturacion6 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            EvvaRex_NM_Contratos = new ObservableCollection<EvvaRex_NM_Contratos>();
        }

        /// <summary>
        /// Plain integer link; setting it neither loads nor replaces Merlin_UnidadesDeMedida_Tipos,
        /// and setting that navigation does not update this value.
        /// </summary>
        public int IntIdTipo { get => _IntIdTipo; set => SetProperty(ref _IntIdTipo, value); }

        /// <summary>
        /// Identity value read by Key and TagIdEntidad and named by KeyName, so changing it at once
        /// changes what search and tagging see for this record.
        /// </summary>
        public int IntIdUM { get => _IntIdUM; set => SetProperty(ref _IntIdUM, value); }

        public string StrCodigoUM { get => _StrCodigoUM; set => SetProperty(ref _StrCodigoUM, value); }

        public string StrDescripcion { get => _StrDescripcion; set => SetProperty(ref _StrDescripcion, value); }

        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }

        /// <summary>
        /// Not nullable, so an unset creation date reads as DateTime.MinValue, whereas
        /// DatFechaModifica below can hold null.
        /// </summary>
        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); }

        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); }

        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => SetProperty(ref _DatFechaModifica, value); }

        public bool BitesBase { get => _BitesBase; set => SetProperty(ref _BitesBase, value); }

        /// <summary>
        /// Held as decimal, so a value such as 0.001 keeps its exact decimal digits instead of
        /// being rounded as binary floating point; nothing in this class checks its range or
        /// relates it to BitesBase.
        /// </summary>
        public decimal NumConversionBase { get => _NumConversionBase; set => SetProperty(ref _NumConversionBase, value); }

        public bool BitSistema { get => _BitSistema; set => SetProperty(ref _BitSistema, value); }

        /// <summary>
        /// The navigation members from here on are virtual as well as ignored by SQLite, so a
        /// subclass can override their accessors; their contents come from whoever fills them, not
        /// from this class.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion1 { get => _Merlin_ConceptosFacturacion1; set => SetProperty(ref _Merlin_ConceptosFacturacion1, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion2 { get => _Merlin_ConceptosFacturacion2; set => SetProperty(ref _Merlin_ConceptosFacturacion2, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion3 { get => _Merlin_ConceptosFacturacion3; set => SetProperty(ref _Merlin_ConceptosFacturacion3, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion4 { get => _Merlin_ConceptosFacturacion4; set => SetProperty(ref _Merlin_ConceptosFacturacion4, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion5 { get => _Merlin_ConceptosFacturacion5; set => SetProperty(ref _Merlin_ConceptosFacturacion5, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos { get => _Merlin_Movimientos_Pedidos; set => SetProperty(ref _Merlin_Movimientos_Pedidos, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> Merlin_NM_NovedadesxConceptosNomina { get => _Merlin_NM_NovedadesxConceptosNomina; set => SetProperty(ref _Merlin_NM_NovedadesxConceptosNomina, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> Merlin_NM_NovedadesxConceptosNomina1 { get => _Merlin_NM_NovedadesxConceptosNomina1; set => SetProperty(ref _Merlin_NM_NovedadesxConceptosNomina1, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_Cargos> EvvaRex_NM_Cargos { get => _EvvaRex_NM_Cargos; set => SetProperty(ref _EvvaRex_NM_Cargos, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_Novedades> EvvaRex_NM_Novedades { get => _EvvaRex_NM_Novedades; set => SetProperty(ref _EvvaRex_NM_Novedades, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa> Merlin_ParametrosEmpresa { get => _Merlin_ParametrosEmpresa; set => SetProperty(ref _Merlin_ParametrosEmpresa, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos { get => _Merlin_Movimientos; set => SetProperty(ref _Merlin_Movimientos, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos1 { get => _Merlin_Movimientos1; set => SetProperty(ref _Merlin_Movimientos1, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos { get => _Merlin_vehiculos_MaestroVehiculos; set => SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos1 { get => _Merlin_vehiculos_MaestroVehiculos1; set => SetProperty(ref _Merlin_vehiculos_MaestroVehiculos1, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades { get => _Merlin_Movimientos_Novedades; set => SetProperty(ref _Merlin_Movimientos_Novedades, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion { get => _Merlin_Movimientos_Produccion; set => SetProperty(ref _Merlin_Movimientos_Produccion, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion1 { get => _Merlin_Movimientos_Produccion1; set => SetProperty(ref _Merlin_Movimientos_Produccion1, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Produccion_FT_Materiales> Merlin_Produccion_FT_Materiales { get => _Merlin_Produccion_FT_Materiales; set => SetProperty(ref _Merlin_Produccion_FT_Materiales, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Produccion_FT_Materiales> Merlin_Produccion_FT_Materiales1 { get => _Merlin_Produccion_FT_Materiales1; set => SetProperty(ref _Merlin_Produccion_FT_Materiales1, value); }

        /// <summary>
        /// Starts null and is set independently of IntIdTipo; no code here loads or checks it.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida_Tipos Merlin_UnidadesDeMedida_Tipos { get => _Merlin_UnidadesDeMedida_Tipos; set => SetProperty(ref _Merlin_UnidadesDeMedida_Tipos, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion6 { get => _Merlin_ConceptosFacturacion6; set => SetProperty(ref _Merlin_ConceptosFacturacion6, value); }

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_NM_Contratos> EvvaRex_NM_Contratos { get => _EvvaRex_NM_Contratos; set => SetProperty(ref _EvvaRex_NM_Contratos, value); }

        /// <summary>
        /// Returns IntIdUM boxed as object, the same value Key returns, so tagging and search share
        /// one identity; each read boxes a new object, so compare results with Equals rather than
        /// by reference.
        /// </summary>
        [SQLite.Ignore]
        public object TagIdEntidad => IntIdUM;

        [SQLite.Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }

        /// <summary>
        /// Literal copy of the class name; renaming the class leaves this string unchanged, so the
        /// two must be kept equal by hand.
        /// </summary>
        [SQLite.Ignore]
        public string ClassName => "Merlin_UnidadesDeMedida";

        /// <summary>
        /// Names the identity property as text; it must stay equal to IntIdUM, because renaming
        /// that property does not change this string.
        /// </summary>
        [SQLite.Ignore]
        public string KeyName => "IntIdUM";

        /// <summary>
        /// Casts this class's member of TipoEntidadEtiquetable to int, so the value follows the
        /// enum's numbering; renumbering or reordering that enum changes what this returns.
        /// </summary>
        [SQLite.Ignore]
        public int TagTipoEntidad => (int)TipoEntidadEtiquetable.Merlin_UnidadesDeMedida;

        /// <summary>
        /// Same source as DisplayField, so tagging and search show identical text for a unit.
        /// </summary>
        [SQLite.Ignore]
        public string DescripcionEntidad => StrDescripcion;

        [SQLite.Ignore]
        public string Titulo => "Unides de medida ";

        /// <summary>
        /// LockQueryTags, Tags and FiltroGrupo are plain auto-properties that bypass SetProperty;
        /// Tags and FiltroGrupo start null and LockQueryTags starts false.
        /// </summary>
        [SQLite.Ignore]
        public bool LockQueryTags { get; set; }

        [SQLite.Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }

        /// <summary>
        /// Unlike the neighbouring auto-properties, assignments here go through SetProperty.
        /// </summary>
        [SQLite.Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas { get => _Etiquetas; set => SetProperty(ref _Etiquetas, value); }

        /// <summary>
        /// The expression body runs on every read, building a new collection with one group each
        /// time; anything added to or changed in a returned collection is gone on the next read,
        /// and two reads never yield the same instance.
        /// </summary>
        [SQLite.Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos => new ObservableCollection<EvvaRex_GrupoTag>()
        {
            new EvvaRex_GrupoTag()
            {
                // All five values are literals, identical for every instance and independent of
                // the unit's own data.
                IdGrupoTag = 23,
                CanUserAddNew = false,
                NombreGrupoTag = "FACE Unidades de medida",
                CantidadEsperada = 1,
                Multiplicidad = "="
            }
        };
    }
}
