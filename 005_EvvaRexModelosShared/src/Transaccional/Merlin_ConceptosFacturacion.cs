/*
 * Holds one item record as a bindable model. It has a long run of column properties, each with a
 * private field and a setter that calls SetProperty from BaseModel. Beside them sit navigation
 * objects and child collections that [SQLite.Ignore] keeps out of the sqlite-net table mapping.
 * The constructor creates the child collections empty so they can be filled at once, while a few
 * other collections start null or are built when read. Import state, joined values and the tagging
 * members are kept in unmapped properties. Two static helpers return SQL filter fragments, each
 * with a parameter object whose property names match the fragment's @ placeholders.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Imagenes;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Search;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Mixes mapped columns with many unmapped members. sqlite-net leaves a property out of the
    /// table only when it carries [SQLite.Ignore], so any new property that is not a real column
    /// needs that attribute. The Images, Groups, import and tagging members carry it. The column
    /// properties further down do not, and are expected to match the table.
    /// </summary>
    public class Merlin_ConceptosFacturacion : BaseModel, ICaptureImages, IEntity, IImportable, IEtiquetable
    {
        /// <summary>
        /// Auto-property with no backing field, so unlike most properties here it does not call
        /// SetProperty. No constructor or initializer creates the list, so it reads null until a
        /// caller assigns one.
        /// </summary>
        [SQLite.Ignore]
        public List<EvvaRex_Tags> EtiquetasAlImportar { get; set; }

        /// <summary>
        /// A single cost object kept apart from the Merlin_ConceptosFacturacion_Costos collection
        /// further down. Nothing in this class sets it from that collection or keeps the two in
        /// step, so code that loads costs must also assign this one if it is to be read.
        /// </summary>
        private Merlin_ConceptosFacturacion_Costos _UltimoCosto;
        [SQLite.Ignore]
        public Merlin_ConceptosFacturacion_Costos UltimoCosto
        {
            get { return _UltimoCosto; }
            set { SetProperty(ref _UltimoCosto, value); }
        }

        /// <summary>
        /// A plain List rather than an observable collection, and null until assigned. Adding or
        /// removing points in place never reaches SetProperty; only replacing the whole list goes
        /// through the setter.
        /// </summary>
        private List<StatPoint> _Stats;
        [SQLite.Ignore]
        public List<StatPoint> Stats
        {
            get { return _Stats; }
            set
            {
                SetProperty(ref _Stats, value);
            }
        }

        /// <summary>
        /// Typed as an interface and never created by this class. It stays null until a caller
        /// assigns an implementation, so readers must check for null.
        /// </summary>
        IEasySearchParms _QuickSearchParms;
        [SQLite.Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get => _QuickSearchParms; set => SetProperty(ref _QuickSearchParms, value); }

        /// <summary>
        /// Has no field and no setter. Each read returns StrDescripcionConcepto as it is at that
        /// moment, null included, which is the same value DescripcionEntidad returns in the tagging
        /// region.
        /// </summary>
        public string Descripcion
        {
            get
            {
                return StrDescripcionConcepto;
            }
        }

        /// <summary>
        /// Starts null because neither the constructor nor an initializer creates it, unlike
        /// Groups, which builds itself on first read. Code that adds images must assign a
        /// collection first.
        /// </summary>
        private ObservableCollection<ImageInfo> _Images;
        [SQLite.Ignore]
        public ObservableCollection<ImageInfo> Images
        {
            get { return _Images; }
            set
            {
                SetProperty(ref _Images, value);
            }
        }

        /// <summary>
        /// Getter-only collection of image groups, created lazily. Nothing is built until the first
        /// read, and every later read returns that same stored instance, so changes made to it are
        /// kept for the life of the object.
        /// </summary>
        ObservableCollection<GrupoDeImagenes> _Groups;
        [SQLite.Ignore]
        public ObservableCollection<GrupoDeImagenes> Groups
        {
            get
            {
                // The ?? returns the cached collection when there is one. Otherwise the assignment
                // stores a new collection with two groups: "Imagenes" with the eCommerce, Admin
                // and Apps image kinds, and "Icono" with Icon only.
                return _Groups = _Groups ?? new ObservableCollection<GrupoDeImagenes>()
                {
                    new GrupoDeImagenes{Descripcion="Imagenes",Imagenes=new  List<ImagenesEstandar>(){ImagenesEstandar.eCommerce,ImagenesEstandar.Admin,ImagenesEstandar.Apps} },
                    new GrupoDeImagenes{Descripcion="Icono",Imagenes=new List<ImagenesEstandar>(){ImagenesEstandar.Icon} }
                };
            }
        }

        /// <summary>
        /// Import state that is not stored. A new instance holds the enum's default zero value
        /// until a caller sets it.
        /// </summary>
        private ImportOperations _ImportOperation;
        [SQLite.Ignore]
        public ImportOperations ImportOperation
        {
            get { return _ImportOperation; }
            set
            {
                SetProperty(ref _ImportOperation, value);
            }
        }

        /// <summary>
        /// False on every new instance. Nothing in this class sets it, so it reflects only what a
        /// caller assigns, and it is never written to the table.
        /// </summary>
        private bool _Existe;
        [SQLite.Ignore]
        public bool Existe
        {
            get { return _Existe; }
            set
            {
                SetProperty(ref _Existe, value);
            }
        }

        /// <summary>
        /// Not stored. Being a Guid struct, it always holds a value and cannot be null, so "no
        /// import id" cannot be expressed as null here.
        /// </summary>
        private Guid _ImportId;
        [SQLite.Ignore]
        public Guid ImportId
        {
            get { return _ImportId; }
            set
            {
                SetProperty(ref _ImportId, value);
            }
        }

        private bool _PreparadoParaEditarImpuesto;

        public bool PreparadoParaEditarImpuesto
        {
            get => _PreparadoParaEditarImpuesto;
            set => this.SetProperty(ref this._PreparadoParaEditarImpuesto, value);
        }
        /// <summary>
        /// Uses AsyncObservableCollection rather than the ObservableCollection used for the child
        /// rows. Like EtiquetasRubroImpuesto below, it is not created by the constructor and stays
        /// null until assigned.
        /// </summary>
        private AsyncObservableCollection<Merlin_Modulos> _ModulosAplicaImpuestos;

        [SQLite.Ignore]
        public AsyncObservableCollection<Merlin_Modulos> ModulosAplicaImpuestos
        {
            get => this._ModulosAplicaImpuestos;
            set => this.SetProperty(ref this._ModulosAplicaImpuestos, value);
        }

        /// <summary>
        /// Another unmapped AsyncObservableCollection of tags that starts null. It is distinct from
        /// Etiquetas, Tags and EtiquetasAlImportar; each of these is its own reference and none is
        /// filled from another here.
        /// </summary>
        private AsyncObservableCollection<EvvaRex_Tags> _EtiquetasRubroImpuesto;
        [SQLite.Ignore]
        public AsyncObservableCollection<EvvaRex_Tags> EtiquetasRubroImpuesto
        {
            get
            {
                return _EtiquetasRubroImpuesto;
            }
            set
            {
                SetProperty(ref _EtiquetasRubroImpuesto, value);
            }
        }

        /// <summary>
        /// Creates an empty collection for each of the 63 child collections, from
        /// Merlin_Movimientos_Pedidos_DetalleReserva down to Merlin_ListaComisionesdetalle, so
        /// adding children never meets null. The assignments go through the property setters, so
        /// SetProperty runs for each. Single-object navigations, such as the units of measure,
        /// warehouse and group, are left null. The points-of-sale, extended-fields and
        /// system-discounts collections are created by their field initializers, which run before
        /// this body.
        /// </summary>
        public Merlin_ConceptosFacturacion()
        {
            // Pairs such as Merlin_Movimientos_Pedidos and Merlin_Movimientos_Pedidos1 get two
            // separate instances of the same element type. Adding to one never shows in the other.
            Merlin_Movimientos_Pedidos_DetalleReserva = new ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva>();
            Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
            Merlin_Movimientos_Pedidos1 = new ObservableCollection<Merlin_Movimientos_Pedidos>();
            EvvaRex_Terceros_OtrasDirecciones = new ObservableCollection<EvvaRex_Terceros_OtrasDirecciones>();
            Merlin_ConceptosFacturacion_Ean13 = new ObservableCollection<Merlin_ConceptosFacturacion_Ean13>();
            Merlin_Monedas = new ObservableCollection<Merlin_Monedas>();
            Merlin_Conceptos_Presentaciones = new ObservableCollection<Merlin_Conceptos_Presentaciones>();
            Merlin_Conceptos_Presentaciones1 = new ObservableCollection<Merlin_Conceptos_Presentaciones>();
            Merlin_ConceptosFacturacion_Costos = new ObservableCollection<Merlin_ConceptosFacturacion_Costos>();
            Merlin_ConceptosFacturacion_ImpuestosxLinea = new ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea>();
            Merlin_ConceptosFacturacion_RetencionesXConcepto = new ObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto>();
            Merlin_ConceptosFacturacion_RetencionesXConcepto1 = new ObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto>();
            Merlin_ConceptosFacturacion_RetencionesxLinea = new ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea>();
            Merlin_ConceptosFacturacion_Seriales = new ObservableCollection<Merlin_ConceptosFacturacion_Seriales>();
            Acopio_Recogidas = new ObservableCollection<Acopio_Recogidas>();
            Merlin_BR_ConceptosFacturacion_MensajesCen = new ObservableCollection<Merlin_BR_ConceptosFacturacion_MensajesCen>();
            Merlin_Br_Platos_Comensal = new ObservableCollection<Merlin_Br_Platos_Comensal>();
            Merlin_Movimientos_Produccion_ComponentesVariables = new ObservableCollection<Merlin_Movimientos_Produccion_ComponentesVariables>();
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            Merlin_Movimientos1 = new ObservableCollection<Merlin_Movimientos>();
            EvvaRex_Cartera_Saldos = new ObservableCollection<EvvaRex_Cartera_Saldos>();
            Merlin_CBC_Contrato = new ObservableCollection<Merlin_CBC_Contrato>();
            Merlin_Configuracion_CBC = new ObservableCollection<Merlin_Configuracion_CBC>();
            EvvaRex_Cust_CompraVentaGanado = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
            EvvaRex_Cust_CompraVentaGanado1 = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
            EvvaRex_Empaques_Detalle = new ObservableCollection<EvvaRex_Empaques_Detalle>();
            EvvaRex_Empaques = new ObservableCollection<EvvaRex_Empaques>();
            Merlin_Movimientos_GuiaTpte = new ObservableCollection<Merlin_Movimientos_GuiaTpte>();
            Merlin_Movimientos_Novedades_Empaques = new ObservableCollection<Merlin_Movimientos_Novedades_Empaques>();
            EvvaRex_FACE_SetPruebas = new ObservableCollection<EvvaRex_FACE_SetPruebas>();
            Merlin_Inv_HistoricoInventario = new ObservableCollection<Merlin_Inv_HistoricoInventario>();
            Merlin_Inv_InventarioFisico_Detalle = new ObservableCollection<Merlin_Inv_InventarioFisico_Detalle>();
            Merlin_Inv_InventarioFisico_Instantanea = new ObservableCollection<Merlin_Inv_InventarioFisico_Instantanea>();
            Merlin_INV_MaestroInventarios = new ObservableCollection<Merlin_INV_MaestroInventarios>();
            Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
            Merlin_Movimientos_Novedades1 = new ObservableCollection<Merlin_Movimientos_Novedades>();
            EvvaRex_inv_MovimientoLote = new ObservableCollection<EvvaRex_inv_MovimientoLote>();
            Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>();
            Merlin_Movimientos_Impuestos1 = new ObservableCollection<Merlin_Movimientos_Impuestos>();
            Merlin_Movimientos_Kit_Componentes = new ObservableCollection<Merlin_Movimientos_Kit_Componentes>();
            Merlin_Movimientos_Kit_Componentes_Novedades = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades>();
            Merlin_Movimientos_Kit_Componentes_Pedidos = new ObservableCollection<Merlin_Movimientos_Kit_Componentes_Pedidos>();
            Merlin_Movimientos_Novedades_Impuestos = new ObservableCollection<Merlin_Movimientos_Novedades_Impuestos>();
            Merlin_Movimientos_Otros = new ObservableCollection<Merlin_Movimientos_Otros>();
            Merlin_Movimientos_Pedidos_Impuestos = new ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos>();
            Merlin_ListaPreciosdetalle = new ObservableCollection<Merlin_ListaPreciosdetalle>();
            EvvaRex_PresupuestosControlEjecucion = new ObservableCollection<EvvaRex_PresupuestosControlEjecucion>();
            merlin_ListaPreciosDetalle_Activa = new ObservableCollection<merlin_ListaPreciosDetalle_Activa>();
            Merlin_Movimientos_Produccion = new ObservableCollection<Merlin_Movimientos_Produccion>();
            Merlin_Movimientos_Produccion1 = new ObservableCollection<Merlin_Movimientos_Produccion>();
            Merlin_Produccion_FT_Materiales = new ObservableCollection<Merlin_Produccion_FT_Materiales>();
            Merlin_Produccion_FT_Materiales1 = new ObservableCollection<Merlin_Produccion_FT_Materiales>();
            Merlin_Impuestos_x_Concepto = new ObservableCollection<Merlin_Impuestos_x_Concepto>();
            Merlin_Impuestos_x_Concepto1 = new ObservableCollection<Merlin_Impuestos_x_Concepto>();
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
            Merlin_Citas_HojaDeTrabajo = new ObservableCollection<Merlin_Citas_HojaDeTrabajo>();
            Merlin_Movimientos_Pedidos_Piezas = new ObservableCollection<Merlin_Movimientos_Pedidos_Piezas>();
            Merlin_Intereses_x_ConceptoCBC = new ObservableCollection<Merlin_Intereses_x_ConceptoCBC>();
            Merlin_Intereses_x_ConceptoCBC1 = new ObservableCollection<Merlin_Intereses_x_ConceptoCBC>();
            EvvaRex_TagsXItem = new ObservableCollection<EvvaRex_TagsXItem>();
            EvvaRex_PH_ServiciosPublicos = new ObservableCollection<EvvaRex_PH_ServiciosPublicos>();
            Merlin_ProyeccionPagos = new ObservableCollection<Merlin_ProyeccionPagos>();
            Merlin_ListaComisionesdetalle = new ObservableCollection<Merlin_ListaComisionesdetalle>();
        }

        /// <summary>
        /// The item's key. TagIdEntidad returns it boxed, KeyName names it by string, and GetInfo
        /// prints it first. Because decimal keeps its scale, 15m prints as "15" but 15.0m prints as
        /// "15.0". So with StrIdCodigo " A1 " and description "Pan", GetInfo returns "15 A1 Pan",
        /// or "15.0 A1 Pan" with the second scale.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => this.SetProperty(ref _NumIdConcepto, value);
        }

        private string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get => _StrDescripcionConcepto;
            set => this.SetProperty(ref _StrDescripcionConcepto, value);
        }

        /// <summary>
        /// Interest flags; both start false. BitInteresCorriente below is set independently, and
        /// nothing here stops both from being true at once.
        /// </summary>
        private bool _BitInteresPorMora;

        public bool BitInteresPorMora
        {
            get => _BitInteresPorMora;
            set => this.SetProperty(ref _BitInteresPorMora, value);
        }

        private bool _BitInteresCorriente;

        public bool BitInteresCorriente
        {
            get => _BitInteresCorriente;
            set => this.SetProperty(ref _BitInteresCorriente, value);
        }

        /// <summary>
        /// A non-nullable flag. The retention flags BitAplicaRetenciones and BitEsretencion are
        /// bool?, so only they can hold a third, null state that callers must treat apart from
        /// false.
        /// </summary>
        private bool _BitEsImpuesto;

        public bool BitEsImpuesto
        {
            get => _BitEsImpuesto;
            set => this.SetProperty(ref _BitEsImpuesto, value);
        }

        /// <summary>
        /// Starts false on a new instance and is stored like the other unmarked columns. The class
        /// itself never reads it.
        /// </summary>
        private bool _BitaplicaParaInterfase;

        public bool BitaplicaParaInterfase
        {
            get => _BitaplicaParaInterfase;
            set => this.SetProperty(ref _BitaplicaParaInterfase, value);
        }

        /// <summary>
        /// Account code kept as a plain string. Together with the returns, purchases,
        /// purchase-returns, expenses, inventory and deferred account strings below, it is stored
        /// exactly as set. Nothing here falls back from one account to another when one is null or
        /// empty.
        /// </summary>
        private string _StrCuentaDestino;

        public string StrCuentaDestino
        {
            get => _StrCuentaDestino;
            set => this.SetProperty(ref _StrCuentaDestino, value);
        }

        /// <summary>
        /// Decimal rate stored as given. Nothing here fixes whether it is a fraction or a
        /// percentage, and NumTasa2Impuesto is a second, independent rate that is not derived from
        /// this one.
        /// </summary>
        private decimal _NumTasaImpuesto;

        public decimal NumTasaImpuesto
        {
            get => _NumTasaImpuesto;
            set => this.SetProperty(ref _NumTasaImpuesto, value);
        }

        /// <summary>
        /// Separate from BitEsImpuesto above. One flags the item as a tax and this one flags that
        /// taxes apply to it, and no code here keeps them consistent.
        /// </summary>
        private bool _BitAplicanImpuestos;

        public bool BitAplicanImpuestos
        {
            get => _BitAplicanImpuestos;
            set => this.SetProperty(ref _BitAplicanImpuestos, value);
        }

        /// <summary>
        /// Audit fields. DatFechaCrea is a non-nullable DateTime, so a new instance reads
        /// DateTime.MinValue until set. DatFechaModifica is nullable and stays null until a
        /// modification is recorded. The class stamps neither date or user itself.
        /// </summary>
        private string _StrUsuariocrea;

        public string StrUsuariocrea
        {
            get => _StrUsuariocrea;
            set => this.SetProperty(ref _StrUsuariocrea, value);
        }

        private DateTime _DatFechaCrea;

        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => this.SetProperty(ref _DatFechaCrea, value);
        }

        private string _StrUsuarioModifica;

        public string StrUsuarioModifica
        {
            get => _StrUsuarioModifica;
            set => this.SetProperty(ref _StrUsuarioModifica, value);
        }

        private DateTime? _DatFechaModifica;

        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => this.SetProperty(ref _DatFechaModifica, value);
        }

        /// <summary>
        /// Printed trimmed by GetInfo, between the id and the description. The value itself is
        /// stored as set, so any surrounding spaces remain in the column.
        /// </summary>
        private string _StrIdCodigo;

        public string StrIdCodigo
        {
            get => _StrIdCodigo;
            set => this.SetProperty(ref _StrIdCodigo, value);
        }

        /// <summary>
        /// A second item code held apart from StrIdCodigo and StrReferencia. None of them is
        /// derived from another.
        /// </summary>
        private string _StrItemCodigo;

        public string StrItemCodigo
        {
            get => _StrItemCodigo;
            set => this.SetProperty(ref _StrItemCodigo, value);
        }

        /// <summary>
        /// Three nullable part ids. The three TiposPartes_Detalle navigation objects further down
        /// are separate references that setting these ids neither loads nor clears.
        /// </summary>
        private decimal? _NumIdParte1;

        public decimal? NumIdParte1
        {
            get => _NumIdParte1;
            set => this.SetProperty(ref _NumIdParte1, value);
        }

        private decimal? _NumIdParte2;

        public decimal? NumIdParte2
        {
            get => _NumIdParte2;
            set => this.SetProperty(ref _NumIdParte2, value);
        }

        private decimal? _NumIdParte3;

        public decimal? NumIdParte3
        {
            get => _NumIdParte3;
            set => this.SetProperty(ref _NumIdParte3, value);
        }

        private string _StrCodBarras;

        public string StrCodBarras
        {
            get => _StrCodBarras;
            set => this.SetProperty(ref _StrCodBarras, value);
        }

        /// <summary>
        /// Nullable flag, so readers must handle null as well as true and false. BitEsretencion
        /// below follows the same rule.
        /// </summary>
        private bool? _BitAplicaRetenciones;

        public bool? BitAplicaRetenciones
        {
            get => _BitAplicaRetenciones;
            set => this.SetProperty(ref _BitAplicaRetenciones, value);
        }

        private bool? _BitEsretencion;

        public bool? BitEsretencion
        {
            get => _BitEsretencion;
            set => this.SetProperty(ref _BitEsretencion, value);
        }

        /// <summary>
        /// Nullable tax base, unlike the non-nullable tax rates. A caller that computes with it
        /// must decide what null means.
        /// </summary>
        private decimal? _NumBaseImpuesto;

        public decimal? NumBaseImpuesto
        {
            get => _NumBaseImpuesto;
            set => this.SetProperty(ref _NumBaseImpuesto, value);
        }

        /// <summary>
        /// Nullable group id. The Merlin_ConceptosFacturacion_Grupos navigation and the joined
        /// StrDescripcionGrupo are separate, so changing this id does not refresh either.
        /// </summary>
        private decimal? _NumIdgrupoProducto;

        public decimal? NumIdgrupoProducto
        {
            get => _NumIdgrupoProducto;
            set => this.SetProperty(ref _NumIdgrupoProducto, value);
        }

        private bool _BitManejarCodigosDeBarras;

        public bool BitManejarCodigosDeBarras
        {
            get => _BitManejarCodigosDeBarras;
            set => this.SetProperty(ref _BitManejarCodigosDeBarras, value);
        }

        private string _StrCuentaDestinoDevoluciones;

        public string StrCuentaDestinoDevoluciones
        {
            get => _StrCuentaDestinoDevoluciones;
            set => this.SetProperty(ref _StrCuentaDestinoDevoluciones, value);
        }

        private string _StrCuentaDestinoCompras;

        public string StrCuentaDestinoCompras
        {
            get => _StrCuentaDestinoCompras;
            set => this.SetProperty(ref _StrCuentaDestinoCompras, value);
        }

        private string _StrCuentaDestinoComprasDevoluciones;

        public string StrCuentaDestinoComprasDevoluciones
        {
            get => _StrCuentaDestinoComprasDevoluciones;
            set => this.SetProperty(ref _StrCuentaDestinoComprasDevoluciones, value);
        }

        /// <summary>
        /// A second tax rate, non-nullable and 0 on a new instance, that is independent of
        /// NumTasaImpuesto.
        /// </summary>
        private decimal _NumTasa2Impuesto;

        public decimal NumTasa2Impuesto
        {
            get => _NumTasa2Impuesto;
            set => this.SetProperty(ref _NumTasa2Impuesto, value);
        }

        /// <summary>
        /// Stored as a short, so codes are limited to -32768 to 32767. IntNivelPreciosxParte below
        /// has the same range; the class does not interpret either code.
        /// </summary>
        private short _IntModoFijarprecios;

        public short IntModoFijarprecios
        {
            get => _IntModoFijarprecios;
            set => this.SetProperty(ref _IntModoFijarprecios, value);
        }

        private short _IntNivelPreciosxParte;

        public short IntNivelPreciosxParte
        {
            get => _IntNivelPreciosxParte;
            set => this.SetProperty(ref _IntNivelPreciosxParte, value);
        }

        /// <summary>
        /// A non-nullable decimal tolerance that reads 0 until set. Nothing in this class checks
        /// its range or sign.
        /// </summary>
        private decimal _NumPorc_ToleranciaCostosParaFijarPrecio;

        public decimal NumPorc_ToleranciaCostosParaFijarPrecio
        {
            get => _NumPorc_ToleranciaCostosParaFijarPrecio;
            set => this.SetProperty(ref _NumPorc_ToleranciaCostosParaFijarPrecio, value);
        }

        /// <summary>
        /// These nullable unit ids (the plain, _Opc, _Compra, _Consumo and _venta ones) are kept
        /// apart from the Merlin_UnidadesDeMedida navigation references further down. Setting an id
        /// does not set or clear any of those references, so both sides need updating when a unit
        /// changes.
        /// </summary>
        private int? _IntIdUM;

        public int? IntIdUM
        {
            get => _IntIdUM;
            set => this.SetProperty(ref _IntIdUM, value);
        }

        private int? _IntIdUM_Opc;

        public int? IntIdUM_Opc
        {
            get => _IntIdUM_Opc;
            set => this.SetProperty(ref _IntIdUM_Opc, value);
        }

        /// <summary>
        /// Nullable factor, while FactorConversionUMConsumo further down is a non-nullable decimal
        /// that reads 0 on a new instance. Code dividing by either one must handle null here and
        /// zero there.
        /// </summary>
        private decimal? _NumFactorConversion;

        public decimal? NumFactorConversion
        {
            get => _NumFactorConversion;
            set => this.SetProperty(ref _NumFactorConversion, value);
        }

        private int? _IntIdUM_Compra;

        public int? IntIdUM_Compra
        {
            get => _IntIdUM_Compra;
            set => this.SetProperty(ref _IntIdUM_Compra, value);
        }

        private int? _IntIdUM_Consumo;

        public int? IntIdUM_Consumo
        {
            get => _IntIdUM_Consumo;
            set => this.SetProperty(ref _IntIdUM_Consumo, value);
        }

        private int? _IntIdUM_venta;

        public int? IntIdUM_venta
        {
            get => _IntIdUM_venta;
            set => this.SetProperty(ref _IntIdUM_venta, value);
        }

        /// <summary>
        /// A plain flag beside IntIdUM_Opc. No code here clears the optional unit when this flag is
        /// false or requires one when it is true.
        /// </summary>
        private bool _BitUsaUMOpcional;

        public bool BitUsaUMOpcional
        {
            get => _BitUsaUMOpcional;
            set => this.SetProperty(ref _BitUsaUMOpcional, value);
        }

        /// <summary>
        /// Nullable short, so it can hold null or a code between -32768 and 32767. The
        /// Merlin_ConceptosFacturacion_Retenciones_Tipos navigation is not filled from it.
        /// </summary>
        private short? _IntIdTipoRetencion;

        public short? IntIdTipoRetencion
        {
            get => _IntIdTipoRetencion;
            set => this.SetProperty(ref _IntIdTipoRetencion, value);
        }

        /// <summary>
        /// Decimal places stored as a short. Nothing here limits it to the 0 to 28 scale that
        /// decimal supports, or rounds any value with it.
        /// </summary>
        private short _IntPlazasDecimales;

        public short IntPlazasDecimales
        {
            get => _IntPlazasDecimales;
            set => this.SetProperty(ref _IntPlazasDecimales, value);
        }

        /// <summary>
        /// An int code that reads 0 on a new instance. The class gives no meaning to its values.
        /// </summary>
        private int _IntTipoEspecialItem;

        public int IntTipoEspecialItem
        {
            get => _IntTipoEspecialItem;
            set => this.SetProperty(ref _IntTipoEspecialItem, value);
        }

        private string _StrCuentaDestinoGastos;

        public string StrCuentaDestinoGastos
        {
            get => _StrCuentaDestinoGastos;
            set => this.SetProperty(ref _StrCuentaDestinoGastos, value);
        }

        /// <summary>
        /// Nullable third-party id. The joined StrNombretercero further down is a separate unmapped
        /// string and is not refreshed from it.
        /// </summary>
        private decimal? _NumIdTercero;

        public decimal? NumIdTercero
        {
            get => _NumIdTercero;
            set => this.SetProperty(ref _NumIdTercero, value);
        }

        /// <summary>
        /// Four nullable classification criterion ids. The four Criterios_Clasificacion navigations
        /// (unnumbered, 1, 2 and 3) are separate references that are not filled from these ids.
        /// </summary>
        private int? _NumIdCriterio_Clasif_Item1;

        public int? NumIdCriterio_Clasif_Item1
        {
            get => _NumIdCriterio_Clasif_Item1;
            set => this.SetProperty(ref _NumIdCriterio_Clasif_Item1, value);
        }

        private int? _NumIdCriterio_Clasif_Item2;

        public int? NumIdCriterio_Clasif_Item2
        {
            get => _NumIdCriterio_Clasif_Item2;
            set => this.SetProperty(ref _NumIdCriterio_Clasif_Item2, value);
        }

        private int? _NumIdCriterio_Clasif_Item3;

        public int? NumIdCriterio_Clasif_Item3
        {
            get => _NumIdCriterio_Clasif_Item3;
            set => this.SetProperty(ref _NumIdCriterio_Clasif_Item3, value);
        }

        private int? _NumIdCriterio_Clasif_Item4;

        public int? NumIdCriterio_Clasif_Item4
        {
            get => _NumIdCriterio_Clasif_Item4;
            set => this.SetProperty(ref _NumIdCriterio_Clasif_Item4, value);
        }

        /// <summary>
        /// BitEsKit, BitArmarKitDuranteLaVenta and BitKitComponentesVariables, along with
        /// BitKitCombinado and BitEsCombo further down, are independent bools. No rule here makes
        /// the kit sub-flags depend on BitEsKit being true.
        /// </summary>
        private bool _BitEsKit;

        public bool BitEsKit
        {
            get => _BitEsKit;
            set => this.SetProperty(ref _BitEsKit, value);
        }

        private bool _BitArmarKitDuranteLaVenta;

        public bool BitArmarKitDuranteLaVenta
        {
            get => _BitArmarKitDuranteLaVenta;
            set => this.SetProperty(ref _BitArmarKitDuranteLaVenta, value);
        }

        private bool _BitKitComponentesVariables;

        public bool BitKitComponentesVariables
        {
            get => _BitKitComponentesVariables;
            set => this.SetProperty(ref _BitKitComponentesVariables, value);
        }

        /// <summary>
        /// Non-nullable. Its companion BitEsMaterialDeEmpaqueRetornable further down is bool?, so
        /// the returnable flag can be null while this one cannot.
        /// </summary>
        private bool _BitEsMaterialDeEmpaque;

        public bool BitEsMaterialDeEmpaque
        {
            get => _BitEsMaterialDeEmpaque;
            set => this.SetProperty(ref _BitEsMaterialDeEmpaque, value);
        }

        /// <summary>
        /// Tariff code kept as a string, so leading zeros are kept exactly as entered.
        /// </summary>
        private string _StrHTSCodigoArancelario;

        public string StrHTSCodigoArancelario
        {
            get => _StrHTSCodigoArancelario;
            set => this.SetProperty(ref _StrHTSCodigoArancelario, value);
        }

        /// <summary>
        /// An int count that reads 0 on a new instance. Nothing here checks that it is positive.
        /// </summary>
        private int _IntEquivalenciaCajasFull;

        public int IntEquivalenciaCajasFull
        {
            get => _IntEquivalenciaCajasFull;
            set => this.SetProperty(ref _IntEquivalenciaCajasFull, value);
        }

        /// <summary>
        /// The four BitOtrosItms flags (income, expense, affects receivables, advances) and
        /// BitOtrosItms_CapturarBase further down are independent. Nothing prevents income and
        /// expense from both being true.
        /// </summary>
        private bool _BitOtrosItms_DeIngreso;

        public bool BitOtrosItms_DeIngreso
        {
            get => _BitOtrosItms_DeIngreso;
            set => this.SetProperty(ref _BitOtrosItms_DeIngreso, value);
        }

        private bool _BitOtrosItms_DeEgreso;

        public bool BitOtrosItms_DeEgreso
        {
            get => _BitOtrosItms_DeEgreso;
            set => this.SetProperty(ref _BitOtrosItms_DeEgreso, value);
        }

        private bool _BitOtrosItms_AfectaCartera;

        public bool BitOtrosItms_AfectaCartera
        {
            get => _BitOtrosItms_AfectaCartera;
            set => this.SetProperty(ref _BitOtrosItms_AfectaCartera, value);
        }

        private bool _BitOtrosItms_Anticipos;

        public bool BitOtrosItms_Anticipos
        {
            get => _BitOtrosItms_Anticipos;
            set => this.SetProperty(ref _BitOtrosItms_Anticipos, value);
        }

        /// <summary>
        /// A string code for the receivables type. It is stored as given, with no list of allowed
        /// values here.
        /// </summary>
        private string _StrTipoCartera;

        public string StrTipoCartera
        {
            get => _StrTipoCartera;
            set => this.SetProperty(ref _StrTipoCartera, value);
        }

        /// <summary>
        /// Separate from BitDescuentoComercialManual further down. Each is stored on its own, and
        /// no rule here ties one to the other.
        /// </summary>
        private bool _BitPermiteDesctoComercial;

        public bool BitPermiteDesctoComercial
        {
            get => _BitPermiteDesctoComercial;
            set => this.SetProperty(ref _BitPermiteDesctoComercial, value);
        }

        private string _StrCuentaDestinoInventario;

        public string StrCuentaDestinoInventario
        {
            get => _StrCuentaDestinoInventario;
            set => this.SetProperty(ref _StrCuentaDestinoInventario, value);
        }

        /// <summary>
        /// Independent of IntIdGrupoCondiciones and of the Merlin_BR_Condiciones_Item_Grupos
        /// navigation. Setting this flag neither requires nor loads a condition group.
        /// </summary>
        private bool _BitTieneCondiciones_BR;

        public bool BitTieneCondiciones_BR
        {
            get => _BitTieneCondiciones_BR;
            set => this.SetProperty(ref _BitTieneCondiciones_BR, value);
        }

        /// <summary>
        /// An image link kept as a string. It is unrelated to the Images collection and to
        /// ImageSet, and none of them is derived from another.
        /// </summary>
        private string _StrLinkImagen;

        public string StrLinkImagen
        {
            get => _StrLinkImagen;
            set => this.SetProperty(ref _StrLinkImagen, value);
        }

        /// <summary>
        /// Non-nullable standard cost, 0 until set. It is separate from UltimoCosto and from the
        /// cost collection, and nothing here copies a value between them.
        /// </summary>
        private decimal _NumValorCostoEstandar;

        public decimal NumValorCostoEstandar
        {
            get => _NumValorCostoEstandar;
            set => this.SetProperty(ref _NumValorCostoEstandar, value);
        }

        private int? _IntIdGrupoCondiciones;

        public int? IntIdGrupoCondiciones
        {
            get => _IntIdGrupoCondiciones;
            set => this.SetProperty(ref _IntIdGrupoCondiciones, value);
        }

        /// <summary>
        /// A plain flag that reads false on a new instance.
        /// </summary>
        private bool _BitSiempreEditar_BR;

        public bool BitSiempreEditar_BR
        {
            get => _BitSiempreEditar_BR;
            set => this.SetProperty(ref _BitSiempreEditar_BR, value);
        }

        private bool _BitOtrosItms_CapturarBase;

        public bool BitOtrosItms_CapturarBase
        {
            get => _BitOtrosItms_CapturarBase;
            set => this.SetProperty(ref _BitOtrosItms_CapturarBase, value);
        }

        /// <summary>
        /// The sales-tax and purchase-tax flags are independent, so both, either or neither may be
        /// set.
        /// </summary>
        private bool _BitImpuestoVentas;

        public bool BitImpuestoVentas
        {
            get => _BitImpuestoVentas;
            set => this.SetProperty(ref _BitImpuestoVentas, value);
        }

        private bool _BitImpuestoCompras;

        public bool BitImpuestoCompras
        {
            get => _BitImpuestoCompras;
            set => this.SetProperty(ref _BitImpuestoCompras, value);
        }

        /// <summary>
        /// An int duration that reads 0 on a new instance. The class fixes no unit for it.
        /// </summary>
        private int _IntDuracionEstimada;

        public int IntDuracionEstimada
        {
            get => _IntDuracionEstimada;
            set => this.SetProperty(ref _IntDuracionEstimada, value);
        }

        /// <summary>
        /// XML kept as plain text. The class neither parses nor validates it, so malformed XML is
        /// stored without complaint.
        /// </summary>
        private string _StrXmlEspecificaciones;

        public string StrXmlEspecificaciones
        {
            get => _StrXmlEspecificaciones;
            set => this.SetProperty(ref _StrXmlEspecificaciones, value);
        }

        /// <summary>
        /// Typed int? despite its prefix, so it can hold null or any integer, not only 0 and 1.
        /// Readers must not treat it as a bool.
        /// </summary>
        private int? _BitExento_Excluido;

        public int? BitExento_Excluido
        {
            get => _BitExento_Excluido;
            set => this.SetProperty(ref _BitExento_Excluido, value);
        }

        private bool _BitConceptoAporteCooperativas;

        public bool BitConceptoAporteCooperativas
        {
            get => _BitConceptoAporteCooperativas;
            set => this.SetProperty(ref _BitConceptoAporteCooperativas, value);
        }

        private bool _BitProducido;

        public bool BitProducido
        {
            get => _BitProducido;
            set => this.SetProperty(ref _BitProducido, value);
        }

        private bool _BitKitCombinado;

        public bool BitKitCombinado
        {
            get => _BitKitCombinado;
            set => this.SetProperty(ref _BitKitCombinado, value);
        }

        /// <summary>
        /// The vehicle, freight, toll and proration flags that follow are separate bools, and none
        /// of them implies another here.
        /// </summary>
        private bool _BitRequiereVehiculo;

        public bool BitRequiereVehiculo
        {
            get => _BitRequiereVehiculo;
            set => this.SetProperty(ref _BitRequiereVehiculo, value);
        }

        private bool _BitEsFlete;

        public bool BitEsFlete
        {
            get => _BitEsFlete;
            set => this.SetProperty(ref _BitEsFlete, value);
        }

        private bool _BitEsPeaje;

        public bool BitEsPeaje
        {
            get => _BitEsPeaje;
            set => this.SetProperty(ref _BitEsPeaje, value);
        }

        private bool _BitProrrateable;

        public bool BitProrrateable
        {
            get => _BitProrrateable;
            set => this.SetProperty(ref _BitProrrateable, value);
        }

        private bool _BitDescuentoComercialManual;

        public bool BitDescuentoComercialManual
        {
            get => _BitDescuentoComercialManual;
            set => this.SetProperty(ref _BitDescuentoComercialManual, value);
        }

        /// <summary>
        /// Independent of the two presentation collections. Setting it false does not empty them,
        /// and adding presentations does not set it.
        /// </summary>
        private bool _BitManejaPresentaciones;

        public bool BitManejaPresentaciones
        {
            get => _BitManejaPresentaciones;
            set => this.SetProperty(ref _BitManejaPresentaciones, value);
        }

        /// <summary>
        /// A plain flag that reads false on a new instance. The class never checks any price
        /// against it; ItemPrecioVariable further down is a separate flag.
        /// </summary>
        private bool _BitPermitirPrecioCero;

        public bool BitPermitirPrecioCero
        {
            get => _BitPermitirPrecioCero;
            set => this.SetProperty(ref _BitPermitirPrecioCero, value);
        }

        /// <summary>
        /// Stored as given. The class never derives it from the description, so it stays as it was
        /// when StrDescripcionConcepto changes; the same holds for Soundex further down.
        /// </summary>
        private string _StrSearchKey;

        public string StrSearchKey
        {
            get => _StrSearchKey;
            set => this.SetProperty(ref _StrSearchKey, value);
        }

        /// <summary>
        /// Nullable, so three states are possible, and callers must decide how to treat null.
        /// </summary>
        private bool? _BitItemLibre;

        public bool? BitItemLibre
        {
            get => _BitItemLibre;
            set => this.SetProperty(ref _BitItemLibre, value);
        }

        private string _StrReferencia;

        public string StrReferencia
        {
            get => _StrReferencia;
            set => this.SetProperty(ref _StrReferencia, value);
        }

        /// <summary>
        /// A nullable decimal id. The class holds no navigation for it.
        /// </summary>
        private decimal? _NumIdQuickList;

        public decimal? NumIdQuickList
        {
            get => _NumIdQuickList;
            set => this.SetProperty(ref _NumIdQuickList, value);
        }

        /// <summary>
        /// A plain flag. BitHayExistenciasEnInventario further down is a separate stored flag, and
        /// the class does not compute either one.
        /// </summary>
        private bool _BitControlInventario;

        public bool BitControlInventario
        {
            get => _BitControlInventario;
            set => this.SetProperty(ref _BitControlInventario, value);
        }

        /// <summary>
        /// Nullable preferred-warehouse id. The Merlin_INV_Bodegas navigation and
        /// NoExclusivoParaBodPreferida are separate members that setting this id does not change.
        /// </summary>
        private int? _IntIdBodegaPreferida;

        public int? IntIdBodegaPreferida
        {
            get => _IntIdBodegaPreferida;
            set => this.SetProperty(ref _IntIdBodegaPreferida, value);
        }

        private bool _BitConsignacion;

        public bool BitConsignacion
        {
            get => _BitConsignacion;
            set => this.SetProperty(ref _BitConsignacion, value);
        }

        private bool? _BitEsMaterialDeEmpaqueRetornable;

        public bool? BitEsMaterialDeEmpaqueRetornable
        {
            get => _BitEsMaterialDeEmpaqueRetornable;
            set => this.SetProperty(ref _BitEsMaterialDeEmpaqueRetornable, value);
        }

        /// <summary>
        /// An int mode that reads 0 on a new instance. StrPrefijoSerial, NumConsecutivoSerial and
        /// BitSerializarAutomatico further down are stored alongside it, but nothing here generates
        /// a serial from them.
        /// </summary>
        private int _IntModoSerial;

        public int IntModoSerial
        {
            get => _IntModoSerial;
            set => this.SetProperty(ref _IntModoSerial, value);
        }

        /// <summary>
        /// A nullable flag paired with the nullable short IntEstructuraDeCostosMEF. Each can be
        /// null independently of the other.
        /// </summary>
        private bool? _BitEstructuraDeCostosMEF;

        public bool? BitEstructuraDeCostosMEF
        {
            get => _BitEstructuraDeCostosMEF;
            set => this.SetProperty(ref _BitEstructuraDeCostosMEF, value);
        }

        private short? _IntEstructuraDeCostosMEF;

        public short? IntEstructuraDeCostosMEF
        {
            get => _IntEstructuraDeCostosMEF;
            set => this.SetProperty(ref _IntEstructuraDeCostosMEF, value);
        }

        /// <summary>
        /// The POS, budget, treatment and diagnosis flags that follow are independent bools, each
        /// false on a new instance.
        /// </summary>
        private bool _BitPOS;

        public bool BitPOS
        {
            get => _BitPOS;
            set => this.SetProperty(ref _BitPOS, value);
        }

        /// <summary>
        /// Nullable int. The Merlin_Salud_NivelSalarial navigation further down is a separate
        /// reference, and the class does not tie them together.
        /// </summary>
        private int? _IntIdNivel;

        public int? IntIdNivel
        {
            get => _IntIdNivel;
            set => this.SetProperty(ref _IntIdNivel, value);
        }

        private bool _BitAplicaParaPresupuesto;

        public bool BitAplicaParaPresupuesto
        {
            get => _BitAplicaParaPresupuesto;
            set => this.SetProperty(ref _BitAplicaParaPresupuesto, value);
        }

        private bool _BitTratamiento;

        public bool BitTratamiento
        {
            get => _BitTratamiento;
            set => this.SetProperty(ref _BitTratamiento, value);
        }

        private bool _BitDiagnostico;

        public bool BitDiagnostico
        {
            get => _BitDiagnostico;
            set => this.SetProperty(ref _BitDiagnostico, value);
        }

        /// <summary>
        /// A nullable short id. The Merlin_Simbolos navigation is not loaded from it.
        /// </summary>
        private short? _NumIdSimbolo;

        public short? NumIdSimbolo
        {
            get => _NumIdSimbolo;
            set => this.SetProperty(ref _NumIdSimbolo, value);
        }

        /// <summary>
        /// A plain flag that reads false on a new instance; nothing in this class reads it.
        /// </summary>
        private bool _BitGenerarOPAlvender;

        public bool BitGenerarOPAlvender
        {
            get => _BitGenerarOPAlvender;
            set => this.SetProperty(ref _BitGenerarOPAlvender, value);
        }

        /// <summary>
        /// The fixed-asset block: flags, ids, depreciation method and useful life. IntIdtipoActivo
        /// and Int_AF_IdTipoActivo further down are two separate nullable int columns, and the
        /// Merlin_AF_TiposDeActivos navigation is filled from neither here.
        /// </summary>
        private bool _Bit_AF_EsActivoFijo;

        public bool Bit_AF_EsActivoFijo
        {
            get => _Bit_AF_EsActivoFijo;
            set => this.SetProperty(ref _Bit_AF_EsActivoFijo, value);
        }

        private int? _IntIdtipoActivo;

        public int? IntIdtipoActivo
        {
            get => _IntIdtipoActivo;
            set => this.SetProperty(ref _IntIdtipoActivo, value);
        }

        private bool _Bit_AF_Alquiler;

        public bool Bit_AF_Alquiler
        {
            get => _Bit_AF_Alquiler;
            set => this.SetProperty(ref _Bit_AF_Alquiler, value);
        }

        /// <summary>
        /// A nullable decimal id of another concept. There is no navigation object for it in this
        /// class.
        /// </summary>
        private decimal? _NumIdConceptoActivo;

        public decimal? NumIdConceptoActivo
        {
            get => _NumIdConceptoActivo;
            set => this.SetProperty(ref _NumIdConceptoActivo, value);
        }

        /// <summary>
        /// Nullable rental unit id. The Merlin_UnidadesDeMedidaAlquiler navigation at the end is a
        /// separate reference.
        /// </summary>
        private int? _IntIdUM_Alquiler;

        public int? IntIdUM_Alquiler
        {
            get => _IntIdUM_Alquiler;
            set => this.SetProperty(ref _IntIdUM_Alquiler, value);
        }

        private int? _IntIdServicioGenerar;

        public int? IntIdServicioGenerar
        {
            get => _IntIdServicioGenerar;
            set => this.SetProperty(ref _IntIdServicioGenerar, value);
        }

        private bool _Bit_AF_Serializable;

        public bool Bit_AF_Serializable
        {
            get => _Bit_AF_Serializable;
            set => this.SetProperty(ref _Bit_AF_Serializable, value);
        }

        private int? _Int_AF_IdMetodoDepreciacion;

        public int? Int_AF_IdMetodoDepreciacion
        {
            get => _Int_AF_IdMetodoDepreciacion;
            set => this.SetProperty(ref _Int_AF_IdMetodoDepreciacion, value);
        }

        /// <summary>
        /// A nullable decimal useful life whose unit id is Int_AF_IdUmVidaUtil below. The class
        /// does no depreciation arithmetic with either.
        /// </summary>
        private decimal? _Num_AF_ValorVidaUtil;

        public decimal? Num_AF_ValorVidaUtil
        {
            get => _Num_AF_ValorVidaUtil;
            set => this.SetProperty(ref _Num_AF_ValorVidaUtil, value);
        }

        private int? _Int_AF_IdUmVidaUtil;

        public int? Int_AF_IdUmVidaUtil
        {
            get => _Int_AF_IdUmVidaUtil;
            set => this.SetProperty(ref _Int_AF_IdUmVidaUtil, value);
        }

        private int? _Int_AF_IdTipoActivo;

        public int? Int_AF_IdTipoActivo
        {
            get => _Int_AF_IdTipoActivo;
            set => this.SetProperty(ref _Int_AF_IdTipoActivo, value);
        }

        private string _StrPrefijoSerial;

        public string StrPrefijoSerial
        {
            get => _StrPrefijoSerial;
            set => this.SetProperty(ref _StrPrefijoSerial, value);
        }

        /// <summary>
        /// A nullable decimal counter. The class never increments it, so whatever advances the
        /// counter must also write it back.
        /// </summary>
        private decimal? _NumConsecutivoSerial;

        public decimal? NumConsecutivoSerial
        {
            get => _NumConsecutivoSerial;
            set => this.SetProperty(ref _NumConsecutivoSerial, value);
        }

        private bool _BitSerializarAutomatico;

        public bool BitSerializarAutomatico
        {
            get => _BitSerializarAutomatico;
            set => this.SetProperty(ref _BitSerializarAutomatico, value);
        }

        /// <summary>
        /// CIF and labour flags and constants. The two constants are non-nullable decimals that
        /// read 0 until set, and nothing here applies them.
        /// </summary>
        private bool _BitEsCostoIndirectoCIF;

        public bool BitEsCostoIndirectoCIF
        {
            get => _BitEsCostoIndirectoCIF;
            set => this.SetProperty(ref _BitEsCostoIndirectoCIF, value);
        }

        /// <summary>
        /// Nullable cost-centre id; no navigation object for it exists in this class.
        /// </summary>
        private int? _IntIdCentroDeCostos;

        public int? IntIdCentroDeCostos
        {
            get => _IntIdCentroDeCostos;
            set => this.SetProperty(ref _IntIdCentroDeCostos, value);
        }

        private bool _BitManoDeObraBasicoHora;

        public bool BitManoDeObraBasicoHora
        {
            get => _BitManoDeObraBasicoHora;
            set => this.SetProperty(ref _BitManoDeObraBasicoHora, value);
        }

        private decimal _NumConstanteCif_Produccion;

        public decimal NumConstanteCif_Produccion
        {
            get => _NumConstanteCif_Produccion;
            set => this.SetProperty(ref _NumConstanteCif_Produccion, value);
        }

        private decimal _NumConstanteMO_Produccion;

        public decimal NumConstanteMO_Produccion
        {
            get => _NumConstanteMO_Produccion;
            set => this.SetProperty(ref _NumConstanteMO_Produccion, value);
        }

        private bool _BitEsManoDeObra;

        public bool BitEsManoDeObra
        {
            get => _BitEsManoDeObra;
            set => this.SetProperty(ref _BitEsManoDeObra, value);
        }

        /// <summary>
        /// Another account code stored exactly as given, with no fallback to StrCuentaDestino.
        /// </summary>
        private string _StrCuentaContableDiferido;

        public string StrCuentaContableDiferido
        {
            get => _StrCuentaContableDiferido;
            set => this.SetProperty(ref _StrCuentaContableDiferido, value);
        }

        /// <summary>
        /// A template file id kept as a string. The class does not open or check the file.
        /// </summary>
        private string _StrIdArchivo_PlantillaXml;

        public string StrIdArchivo_PlantillaXml
        {
            get => _StrIdArchivo_PlantillaXml;
            set => this.SetProperty(ref _StrIdArchivo_PlantillaXml, value);
        }

        /// <summary>
        /// Nullable id. The Merlin_BR_Tiempos navigation is a separate reference that this id does
        /// not load.
        /// </summary>
        private int? _IntIdTiempo;

        public int? IntIdTiempo
        {
            get => _IntIdTiempo;
            set => this.SetProperty(ref _IntIdTiempo, value);
        }

        private bool _BitCapturaPeso;

        public bool BitCapturaPeso
        {
            get => _BitCapturaPeso;
            set => this.SetProperty(ref _BitCapturaPeso, value);
        }

        /// <summary>
        /// A nullable int id. The Merlin_ConceptosFacturacionTipoImpuesto navigation and
        /// NumIdImpuesto further down are separate members.
        /// </summary>
        private int? _IntIdTipoImpuesto;

        public int? IntIdTipoImpuesto
        {
            get => _IntIdTipoImpuesto;
            set => this.SetProperty(ref _IntIdTipoImpuesto, value);
        }

        /// <summary>
        /// A plain flag that reads false on a new instance.
        /// </summary>
        private bool _BitAprovechamientoCartera;

        public bool BitAprovechamientoCartera
        {
            get => _BitAprovechamientoCartera;
            set => this.SetProperty(ref _BitAprovechamientoCartera, value);
        }

        private bool _NoExclusivoParaBodPreferida;

        public bool NoExclusivoParaBodPreferida
        {
            get => _NoExclusivoParaBodPreferida;
            set => this.SetProperty(ref _NoExclusivoParaBodPreferida, value);
        }

        private bool _BitHayExistenciasEnInventario;

        public bool BitHayExistenciasEnInventario
        {
            get => _BitHayExistenciasEnInventario;
            set => this.SetProperty(ref _BitHayExistenciasEnInventario, value);
        }

        /// <summary>
        /// A plain flag. Nothing in this class reads prices as percentages because of it.
        /// </summary>
        private bool _BitPrecioEnPorcentaje;

        public bool BitPrecioEnPorcentaje
        {
            get => _BitPrecioEnPorcentaje;
            set => this.SetProperty(ref _BitPrecioEnPorcentaje, value);
        }

        /// <summary>
        /// A code stored as a string, exactly as given.
        /// </summary>
        private string _CodigoCup;

        public string CodigoCup
        {
            get => _CodigoCup;
            set => this.SetProperty(ref _CodigoCup, value);
        }

        /// <summary>
        /// The lodging settings. The two minute values are decimals, so fractional minutes are
        /// allowed. HoraCheckOutProgramada is a nullable TimeSpan that nothing here limits to one
        /// day. The class does not compare TiempoHospedajeMinimoAplicarTarifaCompletaMins with
        /// TiempoHospedajeMinutos.
        /// </summary>
        private bool _EsTarifaHospedaje;

        public bool EsTarifaHospedaje
        {
            get => _EsTarifaHospedaje;
            set => this.SetProperty(ref _EsTarifaHospedaje, value);
        }

        private decimal _TiempoHospedajeMinutos;

        public decimal TiempoHospedajeMinutos
        {
            get => _TiempoHospedajeMinutos;
            set => this.SetProperty(ref _TiempoHospedajeMinutos, value);
        }

        private bool _RequiereRegistroHuesped;

        public bool RequiereRegistroHuesped
        {
            get => _RequiereRegistroHuesped;
            set => this.SetProperty(ref _RequiereRegistroHuesped, value);
        }

        private TimeSpan? _HoraCheckOutProgramada;

        public TimeSpan? HoraCheckOutProgramada
        {
            get => _HoraCheckOutProgramada;
            set => this.SetProperty(ref _HoraCheckOutProgramada, value);
        }

        /// <summary>
        /// Nullable, so callers must decide what null means for the hourly surcharge.
        /// </summary>
        private bool? _RecargoPorHora;

        public bool? RecargoPorHora
        {
            get => _RecargoPorHora;
            set => this.SetProperty(ref _RecargoPorHora, value);
        }

        private decimal _TiempoHospedajeMinimoAplicarTarifaCompletaMins;

        public decimal TiempoHospedajeMinimoAplicarTarifaCompletaMins
        {
            get => _TiempoHospedajeMinimoAplicarTarifaCompletaMins;
            set => this.SetProperty(ref _TiempoHospedajeMinimoAplicarTarifaCompletaMins, value);
        }

        /// <summary>
        /// Nullable id. The EvvaRex_ContabilidadTipoCostoGasto navigation is not filled from it.
        /// </summary>
        private int? _IdCostoGasto;

        public int? IdCostoGasto
        {
            get => _IdCostoGasto;
            set => this.SetProperty(ref _IdCostoGasto, value);
        }

        /// <summary>
        /// Reads false on a new instance, so a newly built item counts as active until this is set.
        /// </summary>
        private bool _Inactivo;

        public bool Inactivo
        {
            get => _Inactivo;
            set => this.SetProperty(ref _Inactivo, value);
        }

        /// <summary>
        /// The three health flags are independent, so an item may carry several of them or none.
        /// </summary>
        private bool _SaludEsConsulta;

        public bool SaludEsConsulta
        {
            get => _SaludEsConsulta;
            set => this.SetProperty(ref _SaludEsConsulta, value);
        }

        private bool _SaludEsProcedimiento;

        public bool SaludEsProcedimiento
        {
            get => _SaludEsProcedimiento;
            set => this.SetProperty(ref _SaludEsProcedimiento, value);
        }

        private bool _SaludEsMedicamento;

        public bool SaludEsMedicamento
        {
            get => _SaludEsMedicamento;
            set => this.SetProperty(ref _SaludEsMedicamento, value);
        }

        /// <summary>
        /// A plain flag that reads false on a new instance.
        /// </summary>
        private bool _ItemDeCuentaEnParticipacion;

        public bool ItemDeCuentaEnParticipacion
        {
            get => _ItemDeCuentaEnParticipacion;
            set => this.SetProperty(ref _ItemDeCuentaEnParticipacion, value);
        }

        /// <summary>
        /// A nullable quantity with a nullable unit id. Merlin_UnidadesDeMedidaInterna is a
        /// separate navigation, and CantidadInternaParent and CantidadInternaChild further down are
        /// stored on their own, with no arithmetic linking them.
        /// </summary>
        private decimal? _CantidadInterna;

        public decimal? CantidadInterna
        {
            get => _CantidadInterna;
            set => this.SetProperty(ref _CantidadInterna, value);
        }

        private int? _CantidadInternaUM;

        public int? CantidadInternaUM
        {
            get => _CantidadInternaUM;
            set => this.SetProperty(ref _CantidadInternaUM, value);
        }

        /// <summary>
        /// A location stored as a free-text string.
        /// </summary>
        private string _Ubicacion;

        public string Ubicacion
        {
            get => _Ubicacion;
            set => this.SetProperty(ref _Ubicacion, value);
        }

        private decimal? _CantidadInternaParent;
        public decimal? CantidadInternaParent
        {
            get => _CantidadInternaParent;
            set => this.SetProperty(ref _CantidadInternaParent, value);
        }

        private decimal? _CantidadInternaChild;
        public decimal? CantidadInternaChild
        {
            get => _CantidadInternaChild;
            set => this.SetProperty(ref _CantidadInternaChild, value);
        }

        /// <summary>
        /// Nullable id. The EvvaRex_TipoEmpaque navigation is a separate reference.
        /// </summary>
        private int? _IdTipoEmpaque;
        public int? IdTipoEmpaque
        {
            get => _IdTipoEmpaque;
            set => this.SetProperty(ref _IdTipoEmpaque, value);
        }

        /// <summary>
        /// A plain flag. The class does not check the lot movement collection against it.
        /// </summary>
        private bool _RequiereLote;
        public bool RequiereLote
        {
            get => _RequiereLote;
            set => this.SetProperty(ref _RequiereLote, value);
        }

        /// <summary>
        /// A nullable id stored as given.
        /// </summary>
        private int? _IdTagAdiciones;

        public int? IdTagAdiciones
        {
            get => _IdTagAdiciones;
            set => this.SetProperty(ref _IdTagAdiciones, value);
        }

        /// <summary>
        /// The fixed retention value and its flag are both nullable and set independently. Nothing
        /// here ignores the value when the flag is false or null.
        /// </summary>
        private decimal? _ValorFijoRetencion;

        public decimal? ValorFijoRetencion
        {
            get => _ValorFijoRetencion;
            set => this.SetProperty(ref _ValorFijoRetencion, value);
        }

        private bool? _RetencionConValorFijo;

        public bool? RetencionConValorFijo
        {
            get => _RetencionConValorFijo;
            set => this.SetProperty(ref _RetencionConValorFijo, value);
        }

        /// <summary>
        /// A non-nullable distance that reads 0 until set.
        /// </summary>
        private decimal _NumDistanciaKms;

        public decimal NumDistanciaKms
        {
            get => _NumDistanciaKms;
            set => this.SetProperty(ref _NumDistanciaKms, value);
        }

        private decimal _FactorConversionUMConsumo;

        public decimal FactorConversionUMConsumo
        {
            get => _FactorConversionUMConsumo;
            set => this.SetProperty(ref _FactorConversionUMConsumo, value);
        }

        /// <summary>
        /// Holds whatever byte array reference is assigned. The class neither copies it nor reads
        /// its contents.
        /// </summary>
        private byte[] _RowVer;

        public byte[] RowVer
        {
            get => _RowVer;
            set => this.SetProperty(ref _RowVer, value);
        }

        /// <summary>
        /// The e-commerce fields. The flag starts false, the date and ECommerceId start null, and
        /// ImageSet is a plain string unrelated to the Images collection.
        /// </summary>
        private bool _IncluirEnECommerce;

        public bool IncluirEnECommerce
        {
            get => _IncluirEnECommerce;
            set => this.SetProperty(ref _IncluirEnECommerce, value);
        }

        private DateTime? _EcommerceLastUpdatedDate;

        public DateTime? EcommerceLastUpdatedDate
        {
            get => _EcommerceLastUpdatedDate;
            set => this.SetProperty(ref _EcommerceLastUpdatedDate, value);
        }

        private string _ImageSet;

        public string ImageSet
        {
            get => _ImageSet;
            set => this.SetProperty(ref _ImageSet, value);
        }

        private int? _ECommerceId;

        public int? ECommerceId
        {
            get => _ECommerceId;
            set => this.SetProperty(ref _ECommerceId, value);
        }

        /// <summary>
        /// Stored, unlike the unmapped ImportId Guid. The two are separate and neither is derived
        /// from the other.
        /// </summary>
        private string _ImportKey;

        public string ImportKey
        {
            get => _ImportKey;
            set => this.SetProperty(ref _ImportKey, value);
        }

        private string _Soundex;

        public string Soundex
        {
            get => _Soundex;
            set => this.SetProperty(ref _Soundex, value);
        }

        /// <summary>
        /// A plain flag, separate from BitPermitirPrecioCero.
        /// </summary>
        private bool _ItemPrecioVariable;

        public bool ItemPrecioVariable
        {
            get => _ItemPrecioVariable;
            set => this.SetProperty(ref _ItemPrecioVariable, value);
        }

        /// <summary>
        /// From here on, every navigation property is virtual and marked [SQLite.Ignore], so
        /// sqlite-net stores none of them. Related rows must be loaded and saved through their own
        /// tables.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> _Merlin_Movimientos_Pedidos_DetalleReserva;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> Merlin_Movimientos_Pedidos_DetalleReserva
        {
            get => _Merlin_Movimientos_Pedidos_DetalleReserva;
            set => this.SetProperty(ref _Merlin_Movimientos_Pedidos_DetalleReserva, value);
        }

        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos
        {
            get => _Merlin_Movimientos_Pedidos;
            set => this.SetProperty(ref _Merlin_Movimientos_Pedidos, value);
        }

        /// <summary>
        /// Same element type as Merlin_Movimientos_Pedidos but a distinct collection. The class
        /// does not say which relation fills each one, so code must keep using the one it was
        /// written for.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos1
        {
            get => _Merlin_Movimientos_Pedidos1;
            set => this.SetProperty(ref _Merlin_Movimientos_Pedidos1, value);
        }

        /// <summary>
        /// The first of the Merlin_UnidadesDeMedida references (unnumbered, 1, Consumo, Interna,
        /// Opcional, 5, and Alquiler at the end). All start null, because the constructor only
        /// creates collections, not single objects.
        /// </summary>
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
        {
            get => _Merlin_UnidadesDeMedida;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedida, value);
        }

        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida1;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida1
        {
            get => _Merlin_UnidadesDeMedida1;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedida1, value);
        }

        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaConsumo;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaConsumo
        {
            get => _Merlin_UnidadesDeMedidaConsumo;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedidaConsumo, value);
        }

        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaInterna;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaInterna
        {
            get => _Merlin_UnidadesDeMedidaInterna;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedidaInterna, value);
        }

        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaOpcional;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaOpcional
        {
            get => _Merlin_UnidadesDeMedidaOpcional;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedidaOpcional, value);
        }

        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida5;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida5
        {
            get => _Merlin_UnidadesDeMedida5;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedida5, value);
        }

        /// <summary>
        /// A single warehouse reference that starts null. It is not derived from
        /// IntIdBodegaPreferida.
        /// </summary>
        private Merlin_INV_Bodegas _Merlin_INV_Bodegas;

        [SQLite.Ignore]
        public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
        {
            get => _Merlin_INV_Bodegas;
            set => this.SetProperty(ref _Merlin_INV_Bodegas, value);
        }

        private ObservableCollection<EvvaRex_Terceros_OtrasDirecciones> _EvvaRex_Terceros_OtrasDirecciones;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Terceros_OtrasDirecciones> EvvaRex_Terceros_OtrasDirecciones
        {
            get => _EvvaRex_Terceros_OtrasDirecciones;
            set => this.SetProperty(ref _EvvaRex_Terceros_OtrasDirecciones, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_Ean13> _Merlin_ConceptosFacturacion_Ean13;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Ean13> Merlin_ConceptosFacturacion_Ean13
        {
            get => _Merlin_ConceptosFacturacion_Ean13;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Ean13, value);
        }

        /// <summary>
        /// The group reference starts null and is not loaded from NumIdgrupoProducto.
        /// </summary>
        private Merlin_ConceptosFacturacion_Grupos _Merlin_ConceptosFacturacion_Grupos;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_Grupos Merlin_ConceptosFacturacion_Grupos
        {
            get => _Merlin_ConceptosFacturacion_Grupos;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Grupos, value);
        }

        private ObservableCollection<Merlin_Monedas> _Merlin_Monedas;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Monedas> Merlin_Monedas
        {
            get => _Merlin_Monedas;
            set => this.SetProperty(ref _Merlin_Monedas, value);
        }

        private ObservableCollection<Merlin_Conceptos_Presentaciones> _Merlin_Conceptos_Presentaciones;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Conceptos_Presentaciones> Merlin_Conceptos_Presentaciones
        {
            get => _Merlin_Conceptos_Presentaciones;
            set => this.SetProperty(ref _Merlin_Conceptos_Presentaciones, value);
        }

        private ObservableCollection<Merlin_Conceptos_Presentaciones> _Merlin_Conceptos_Presentaciones1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Conceptos_Presentaciones> Merlin_Conceptos_Presentaciones1
        {
            get => _Merlin_Conceptos_Presentaciones1;
            set => this.SetProperty(ref _Merlin_Conceptos_Presentaciones1, value);
        }

        /// <summary>
        /// The cost collection, created empty by the constructor. UltimoCosto is not taken from it.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_Costos> _Merlin_ConceptosFacturacion_Costos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Costos> Merlin_ConceptosFacturacion_Costos
        {
            get => _Merlin_ConceptosFacturacion_Costos;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Costos, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> _Merlin_ConceptosFacturacion_ImpuestosxLinea;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea> Merlin_ConceptosFacturacion_ImpuestosxLinea
        {
            get => _Merlin_ConceptosFacturacion_ImpuestosxLinea;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_ImpuestosxLinea, value);
        }

        /// <summary>
        /// A single export-info object that starts null. The constructor does not create it, unlike
        /// the collections.
        /// </summary>
        private Merlin_ConceptosFacturacion_InfoExportaciones _Merlin_ConceptosFacturacion_InfoExportaciones;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_InfoExportaciones Merlin_ConceptosFacturacion_InfoExportaciones
        {
            get => _Merlin_ConceptosFacturacion_InfoExportaciones;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_InfoExportaciones, value);
        }

        /// <summary>
        /// The first of four criteria references. They start null and are not matched to
        /// NumIdCriterio_Clasif_Item1 to 4 by this class.
        /// </summary>
        private Merlin_ConceptosFacturacion_Criterios_Clasificacion _Merlin_ConceptosFacturacion_Criterios_Clasificacion;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion Merlin_ConceptosFacturacion_Criterios_Clasificacion
        {
            get => _Merlin_ConceptosFacturacion_Criterios_Clasificacion;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion, value);
        }

        private Merlin_ConceptosFacturacion_Criterios_Clasificacion _Merlin_ConceptosFacturacion_Criterios_Clasificacion1;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion Merlin_ConceptosFacturacion_Criterios_Clasificacion1
        {
            get => _Merlin_ConceptosFacturacion_Criterios_Clasificacion1;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion1, value);
        }

        private Merlin_ConceptosFacturacion_Criterios_Clasificacion _Merlin_ConceptosFacturacion_Criterios_Clasificacion2;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion Merlin_ConceptosFacturacion_Criterios_Clasificacion2
        {
            get => _Merlin_ConceptosFacturacion_Criterios_Clasificacion2;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion2, value);
        }

        private Merlin_ConceptosFacturacion_Criterios_Clasificacion _Merlin_ConceptosFacturacion_Criterios_Clasificacion3;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion Merlin_ConceptosFacturacion_Criterios_Clasificacion3
        {
            get => _Merlin_ConceptosFacturacion_Criterios_Clasificacion3;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion3, value);
        }

        private Merlin_ConceptosFacturacion_Retenciones_Tipos _Merlin_ConceptosFacturacion_Retenciones_Tipos;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_Retenciones_Tipos Merlin_ConceptosFacturacion_Retenciones_Tipos
        {
            get => _Merlin_ConceptosFacturacion_Retenciones_Tipos;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Retenciones_Tipos, value);
        }

        /// <summary>
        /// The first of three part-type detail references. They start null, independently of
        /// NumIdParte1 to 3.
        /// </summary>
        private Merlin_ConceptosFacturacion_TiposPartes_Detalle _Merlin_ConceptosFacturacion_TiposPartes_Detalle;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_TiposPartes_Detalle Merlin_ConceptosFacturacion_TiposPartes_Detalle
        {
            get => _Merlin_ConceptosFacturacion_TiposPartes_Detalle;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes_Detalle, value);
        }

        private Merlin_ConceptosFacturacion_TiposPartes_Detalle _Merlin_ConceptosFacturacion_TiposPartes_Detalle1;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_TiposPartes_Detalle Merlin_ConceptosFacturacion_TiposPartes_Detalle1
        {
            get => _Merlin_ConceptosFacturacion_TiposPartes_Detalle1;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes_Detalle1, value);
        }

        private Merlin_ConceptosFacturacion_TiposPartes_Detalle _Merlin_ConceptosFacturacion_TiposPartes_Detalle2;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion_TiposPartes_Detalle Merlin_ConceptosFacturacion_TiposPartes_Detalle2
        {
            get => _Merlin_ConceptosFacturacion_TiposPartes_Detalle2;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_TiposPartes_Detalle2, value);
        }

        /// <summary>
        /// The tax-type reference starts null and is not loaded from IntIdTipoImpuesto.
        /// </summary>
        private Merlin_ConceptosFacturacionTipoImpuesto _Merlin_ConceptosFacturacionTipoImpuesto;

        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacionTipoImpuesto Merlin_ConceptosFacturacionTipoImpuesto
        {
            get => _Merlin_ConceptosFacturacionTipoImpuesto;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacionTipoImpuesto, value);
        }

        /// <summary>
        /// With RetencionesXConcepto1 below, two collections of one element type, created as
        /// separate instances.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto> _Merlin_ConceptosFacturacion_RetencionesXConcepto;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto> Merlin_ConceptosFacturacion_RetencionesXConcepto
        {
            get => _Merlin_ConceptosFacturacion_RetencionesXConcepto;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_RetencionesXConcepto, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto> _Merlin_ConceptosFacturacion_RetencionesXConcepto1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_RetencionesXConcepto> Merlin_ConceptosFacturacion_RetencionesXConcepto1
        {
            get => _Merlin_ConceptosFacturacion_RetencionesXConcepto1;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_RetencionesXConcepto1, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> _Merlin_ConceptosFacturacion_RetencionesxLinea;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea> Merlin_ConceptosFacturacion_RetencionesxLinea
        {
            get => _Merlin_ConceptosFacturacion_RetencionesxLinea;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_RetencionesxLinea, value);
        }

        private ObservableCollection<Merlin_ConceptosFacturacion_Seriales> _Merlin_ConceptosFacturacion_Seriales;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Seriales> Merlin_ConceptosFacturacion_Seriales
        {
            get => _Merlin_ConceptosFacturacion_Seriales;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Seriales, value);
        }

        private ObservableCollection<Acopio_Recogidas> _Acopio_Recogidas;

        [SQLite.Ignore]
        public virtual ObservableCollection<Acopio_Recogidas> Acopio_Recogidas
        {
            get => _Acopio_Recogidas;
            set => this.SetProperty(ref _Acopio_Recogidas, value);
        }

        /// <summary>
        /// The asset-type reference starts null. It is filled from neither of the two asset-type id
        /// columns here.
        /// </summary>
        private Merlin_AF_TiposDeActivos _Merlin_AF_TiposDeActivos;

        [SQLite.Ignore]
        public virtual Merlin_AF_TiposDeActivos Merlin_AF_TiposDeActivos
        {
            get => _Merlin_AF_TiposDeActivos;
            set => this.SetProperty(ref _Merlin_AF_TiposDeActivos, value);
        }

        private ObservableCollection<Merlin_BR_ConceptosFacturacion_MensajesCen> _Merlin_BR_ConceptosFacturacion_MensajesCen;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_BR_ConceptosFacturacion_MensajesCen> Merlin_BR_ConceptosFacturacion_MensajesCen
        {
            get => _Merlin_BR_ConceptosFacturacion_MensajesCen;
            set => this.SetProperty(ref _Merlin_BR_ConceptosFacturacion_MensajesCen, value);
        }

        /// <summary>
        /// The condition-group reference starts null, whatever IntIdGrupoCondiciones holds.
        /// </summary>
        private Merlin_BR_Condiciones_Item_Grupos _Merlin_BR_Condiciones_Item_Grupos;

        [SQLite.Ignore]
        public virtual Merlin_BR_Condiciones_Item_Grupos Merlin_BR_Condiciones_Item_Grupos
        {
            get => _Merlin_BR_Condiciones_Item_Grupos;
            set => this.SetProperty(ref _Merlin_BR_Condiciones_Item_Grupos, value);
        }

        private ObservableCollection<Merlin_Br_Platos_Comensal> _Merlin_Br_Platos_Comensal;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Br_Platos_Comensal> Merlin_Br_Platos_Comensal
        {
            get => _Merlin_Br_Platos_Comensal;
            set => this.SetProperty(ref _Merlin_Br_Platos_Comensal, value);
        }

        /// <summary>
        /// A single reference that starts null, independent of IntIdTiempo.
        /// </summary>
        private Merlin_BR_Tiempos _Merlin_BR_Tiempos;

        [SQLite.Ignore]
        public virtual Merlin_BR_Tiempos Merlin_BR_Tiempos
        {
            get => _Merlin_BR_Tiempos;
            set => this.SetProperty(ref _Merlin_BR_Tiempos, value);
        }

        private ObservableCollection<Merlin_Movimientos_Produccion_ComponentesVariables> _Merlin_Movimientos_Produccion_ComponentesVariables;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion_ComponentesVariables> Merlin_Movimientos_Produccion_ComponentesVariables
        {
            get => _Merlin_Movimientos_Produccion_ComponentesVariables;
            set => this.SetProperty(ref _Merlin_Movimientos_Produccion_ComponentesVariables, value);
        }

        /// <summary>
        /// With Merlin_Movimientos1 below, two separate collections of the same row type, each
        /// created empty.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get => _Merlin_Movimientos;
            set => this.SetProperty(ref _Merlin_Movimientos, value);
        }

        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos1
        {
            get => _Merlin_Movimientos1;
            set => this.SetProperty(ref _Merlin_Movimientos1, value);
        }

        private ObservableCollection<EvvaRex_Cartera_Saldos> _EvvaRex_Cartera_Saldos;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Cartera_Saldos> EvvaRex_Cartera_Saldos
        {
            get => _EvvaRex_Cartera_Saldos;
            set => this.SetProperty(ref _EvvaRex_Cartera_Saldos, value);
        }

        private ObservableCollection<Merlin_CBC_Contrato> _Merlin_CBC_Contrato;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_CBC_Contrato> Merlin_CBC_Contrato
        {
            get => _Merlin_CBC_Contrato;
            set => this.SetProperty(ref _Merlin_CBC_Contrato, value);
        }

        private ObservableCollection<Merlin_Configuracion_CBC> _Merlin_Configuracion_CBC;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Configuracion_CBC> Merlin_Configuracion_CBC
        {
            get => _Merlin_Configuracion_CBC;
            set => this.SetProperty(ref _Merlin_Configuracion_CBC, value);
        }

        private ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado
        {
            get => _EvvaRex_Cust_CompraVentaGanado;
            set => this.SetProperty(ref _EvvaRex_Cust_CompraVentaGanado, value);
        }

        private ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado1;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado1
        {
            get => _EvvaRex_Cust_CompraVentaGanado1;
            set => this.SetProperty(ref _EvvaRex_Cust_CompraVentaGanado1, value);
        }

        /// <summary>
        /// A single reference that starts null, independent of IdCostoGasto.
        /// </summary>
        private EvvaRex_ContabilidadTipoCostoGasto _EvvaRex_ContabilidadTipoCostoGasto;

        [SQLite.Ignore]
        public virtual EvvaRex_ContabilidadTipoCostoGasto EvvaRex_ContabilidadTipoCostoGasto
        {
            get => _EvvaRex_ContabilidadTipoCostoGasto;
            set => this.SetProperty(ref _EvvaRex_ContabilidadTipoCostoGasto, value);
        }

        /// <summary>
        /// The package-type reference starts null, independent of IdTipoEmpaque.
        /// </summary>
        private EvvaRex_TipoEmpaque _EvvaRex_TipoEmpaque;

        [SQLite.Ignore]
        public virtual EvvaRex_TipoEmpaque EvvaRex_TipoEmpaque
        {
            get => _EvvaRex_TipoEmpaque;
            set => this.SetProperty(ref _EvvaRex_TipoEmpaque, value);
        }

        private ObservableCollection<EvvaRex_Empaques_Detalle> _EvvaRex_Empaques_Detalle;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Empaques_Detalle> EvvaRex_Empaques_Detalle
        {
            get => _EvvaRex_Empaques_Detalle;
            set => this.SetProperty(ref _EvvaRex_Empaques_Detalle, value);
        }

        private ObservableCollection<EvvaRex_Empaques> _EvvaRex_Empaques;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_Empaques> EvvaRex_Empaques
        {
            get => _EvvaRex_Empaques;
            set => this.SetProperty(ref _EvvaRex_Empaques, value);
        }

        private ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte
        {
            get => _Merlin_Movimientos_GuiaTpte;
            set => this.SetProperty(ref _Merlin_Movimientos_GuiaTpte, value);
        }

        private ObservableCollection<Merlin_Movimientos_Novedades_Empaques> _Merlin_Movimientos_Novedades_Empaques;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades_Empaques> Merlin_Movimientos_Novedades_Empaques
        {
            get => _Merlin_Movimientos_Novedades_Empaques;
            set => this.SetProperty(ref _Merlin_Movimientos_Novedades_Empaques, value);
        }

        private ObservableCollection<EvvaRex_FACE_SetPruebas> _EvvaRex_FACE_SetPruebas;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_FACE_SetPruebas> EvvaRex_FACE_SetPruebas
        {
            get => _EvvaRex_FACE_SetPruebas;
            set => this.SetProperty(ref _EvvaRex_FACE_SetPruebas, value);
        }

        /// <summary>
        /// The symbol reference starts null and is not loaded from NumIdSimbolo.
        /// </summary>
        private Merlin_Simbolos _Merlin_Simbolos;

        [SQLite.Ignore]
        public virtual Merlin_Simbolos Merlin_Simbolos
        {
            get => _Merlin_Simbolos;
            set => this.SetProperty(ref _Merlin_Simbolos, value);
        }

        /// <summary>
        /// A single reference that starts null. The class ties no id property to it.
        /// </summary>
        private Merlin_ServiciosEfectuados_Tipos _Merlin_ServiciosEfectuados_Tipos;

        [SQLite.Ignore]
        public virtual Merlin_ServiciosEfectuados_Tipos Merlin_ServiciosEfectuados_Tipos
        {
            get => _Merlin_ServiciosEfectuados_Tipos;
            set => this.SetProperty(ref _Merlin_ServiciosEfectuados_Tipos, value);
        }

        private ObservableCollection<Merlin_Inv_HistoricoInventario> _Merlin_Inv_HistoricoInventario;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Inv_HistoricoInventario> Merlin_Inv_HistoricoInventario
        {
            get => _Merlin_Inv_HistoricoInventario;
            set => this.SetProperty(ref _Merlin_Inv_HistoricoInventario, value);
        }

        private ObservableCollection<Merlin_Inv_InventarioFisico_Detalle> _Merlin_Inv_InventarioFisico_Detalle;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Inv_InventarioFisico_Detalle> Merlin_Inv_InventarioFisico_Detalle
        {
            get => _Merlin_Inv_InventarioFisico_Detalle;
            set => this.SetProperty(ref _Merlin_Inv_InventarioFisico_Detalle, value);
        }

        private ObservableCollection<Merlin_Inv_InventarioFisico_Instantanea> _Merlin_Inv_InventarioFisico_Instantanea;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Inv_InventarioFisico_Instantanea> Merlin_Inv_InventarioFisico_Instantanea
        {
            get => _Merlin_Inv_InventarioFisico_Instantanea;
            set => this.SetProperty(ref _Merlin_Inv_InventarioFisico_Instantanea, value);
        }

        private ObservableCollection<Merlin_INV_MaestroInventarios> _Merlin_INV_MaestroInventarios;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_INV_MaestroInventarios> Merlin_INV_MaestroInventarios
        {
            get => _Merlin_INV_MaestroInventarios;
            set => this.SetProperty(ref _Merlin_INV_MaestroInventarios, value);
        }

        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades
        {
            get => _Merlin_Movimientos_Novedades;
            set => this.SetProperty(ref _Merlin_Movimientos_Novedades, value);
        }

        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades1
        {
            get => _Merlin_Movimientos_Novedades1;
            set => this.SetProperty(ref _Merlin_Movimientos_Novedades1, value);
        }

        private ObservableCollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get => _EvvaRex_inv_MovimientoLote;
            set => this.SetProperty(ref _EvvaRex_inv_MovimientoLote, value);
        }

        private ObservableCollection<Merlin_Movimientos_Impuestos> _Merlin_Movimientos_Impuestos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos
        {
            get => _Merlin_Movimientos_Impuestos;
            set => this.SetProperty(ref _Merlin_Movimientos_Impuestos, value);
        }

        private ObservableCollection<Merlin_Movimientos_Impuestos> _Merlin_Movimientos_Impuestos1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos1
        {
            get => _Merlin_Movimientos_Impuestos1;
            set => this.SetProperty(ref _Merlin_Movimientos_Impuestos1, value);
        }

        private ObservableCollection<Merlin_Movimientos_Kit_Componentes> _Merlin_Movimientos_Kit_Componentes;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes> Merlin_Movimientos_Kit_Componentes
        {
            get => _Merlin_Movimientos_Kit_Componentes;
            set => this.SetProperty(ref _Merlin_Movimientos_Kit_Componentes, value);
        }

        private ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> _Merlin_Movimientos_Kit_Componentes_Novedades;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Novedades> Merlin_Movimientos_Kit_Componentes_Novedades
        {
            get => _Merlin_Movimientos_Kit_Componentes_Novedades;
            set => this.SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Novedades, value);
        }

        private ObservableCollection<Merlin_Movimientos_Kit_Componentes_Pedidos> _Merlin_Movimientos_Kit_Componentes_Pedidos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Kit_Componentes_Pedidos> Merlin_Movimientos_Kit_Componentes_Pedidos
        {
            get => _Merlin_Movimientos_Kit_Componentes_Pedidos;
            set => this.SetProperty(ref _Merlin_Movimientos_Kit_Componentes_Pedidos, value);
        }

        private ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> _Merlin_Movimientos_Novedades_Impuestos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos
        {
            get => _Merlin_Movimientos_Novedades_Impuestos;
            set => this.SetProperty(ref _Merlin_Movimientos_Novedades_Impuestos, value);
        }

        private ObservableCollection<Merlin_Movimientos_Otros> _Merlin_Movimientos_Otros;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Otros> Merlin_Movimientos_Otros
        {
            get => _Merlin_Movimientos_Otros;
            set => this.SetProperty(ref _Merlin_Movimientos_Otros, value);
        }

        private ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> _Merlin_Movimientos_Pedidos_Impuestos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos
        {
            get => _Merlin_Movimientos_Pedidos_Impuestos;
            set => this.SetProperty(ref _Merlin_Movimientos_Pedidos_Impuestos, value);
        }

        private ObservableCollection<Merlin_ListaPreciosdetalle> _Merlin_ListaPreciosdetalle;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListaPreciosdetalle> Merlin_ListaPreciosdetalle
        {
            get => _Merlin_ListaPreciosdetalle;
            set => this.SetProperty(ref _Merlin_ListaPreciosdetalle, value);
        }

        private ObservableCollection<EvvaRex_PresupuestosControlEjecucion> _EvvaRex_PresupuestosControlEjecucion;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_PresupuestosControlEjecucion> EvvaRex_PresupuestosControlEjecucion
        {
            get => _EvvaRex_PresupuestosControlEjecucion;
            set => this.SetProperty(ref _EvvaRex_PresupuestosControlEjecucion, value);
        }

        private ObservableCollection<merlin_ListaPreciosDetalle_Activa> _merlin_ListaPreciosDetalle_Activa;

        [SQLite.Ignore]
        public virtual ObservableCollection<merlin_ListaPreciosDetalle_Activa> merlin_ListaPreciosDetalle_Activa
        {
            get => _merlin_ListaPreciosDetalle_Activa;
            set => this.SetProperty(ref _merlin_ListaPreciosDetalle_Activa, value);
        }

        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion
        {
            get => _Merlin_Movimientos_Produccion;
            set => this.SetProperty(ref _Merlin_Movimientos_Produccion, value);
        }

        private ObservableCollection<Merlin_Movimientos_Produccion> _Merlin_Movimientos_Produccion1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion1
        {
            get => _Merlin_Movimientos_Produccion1;
            set => this.SetProperty(ref _Merlin_Movimientos_Produccion1, value);
        }

        private ObservableCollection<Merlin_Produccion_FT_Materiales> _Merlin_Produccion_FT_Materiales;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Produccion_FT_Materiales> Merlin_Produccion_FT_Materiales
        {
            get => _Merlin_Produccion_FT_Materiales;
            set => this.SetProperty(ref _Merlin_Produccion_FT_Materiales, value);
        }

        private ObservableCollection<Merlin_Produccion_FT_Materiales> _Merlin_Produccion_FT_Materiales1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Produccion_FT_Materiales> Merlin_Produccion_FT_Materiales1
        {
            get => _Merlin_Produccion_FT_Materiales1;
            set => this.SetProperty(ref _Merlin_Produccion_FT_Materiales1, value);
        }

        private ObservableCollection<Merlin_Impuestos_x_Concepto> _Merlin_Impuestos_x_Concepto;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Impuestos_x_Concepto> Merlin_Impuestos_x_Concepto
        {
            get => _Merlin_Impuestos_x_Concepto;
            set => this.SetProperty(ref _Merlin_Impuestos_x_Concepto, value);
        }

        private ObservableCollection<Merlin_Impuestos_x_Concepto> _Merlin_Impuestos_x_Concepto1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Impuestos_x_Concepto> Merlin_Impuestos_x_Concepto1
        {
            get => _Merlin_Impuestos_x_Concepto1;
            set => this.SetProperty(ref _Merlin_Impuestos_x_Concepto1, value);
        }

        private ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
            get => _Merlin_Citas_Detalle;
            set => this.SetProperty(ref _Merlin_Citas_Detalle, value);
        }

        private ObservableCollection<Merlin_Citas_HojaDeTrabajo> _Merlin_Citas_HojaDeTrabajo;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Citas_HojaDeTrabajo> Merlin_Citas_HojaDeTrabajo
        {
            get => _Merlin_Citas_HojaDeTrabajo;
            set => this.SetProperty(ref _Merlin_Citas_HojaDeTrabajo, value);
        }

        /// <summary>
        /// A single reference that starts null. It is not filled from IntIdNivel.
        /// </summary>
        private Merlin_Salud_NivelSalarial _Merlin_Salud_NivelSalarial;

        [SQLite.Ignore]
        public virtual Merlin_Salud_NivelSalarial Merlin_Salud_NivelSalarial
        {
            get => _Merlin_Salud_NivelSalarial;
            set => this.SetProperty(ref _Merlin_Salud_NivelSalarial, value);
        }

        private ObservableCollection<Merlin_Movimientos_Pedidos_Piezas> _Merlin_Movimientos_Pedidos_Piezas;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos_Piezas> Merlin_Movimientos_Pedidos_Piezas
        {
            get => _Merlin_Movimientos_Pedidos_Piezas;
            set => this.SetProperty(ref _Merlin_Movimientos_Pedidos_Piezas, value);
        }

        private ObservableCollection<Merlin_Intereses_x_ConceptoCBC> _Merlin_Intereses_x_ConceptoCBC;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Intereses_x_ConceptoCBC> Merlin_Intereses_x_ConceptoCBC
        {
            get => _Merlin_Intereses_x_ConceptoCBC;
            set => this.SetProperty(ref _Merlin_Intereses_x_ConceptoCBC, value);
        }

        private ObservableCollection<Merlin_Intereses_x_ConceptoCBC> _Merlin_Intereses_x_ConceptoCBC1;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_Intereses_x_ConceptoCBC> Merlin_Intereses_x_ConceptoCBC1
        {
            get => _Merlin_Intereses_x_ConceptoCBC1;
            set => this.SetProperty(ref _Merlin_Intereses_x_ConceptoCBC1, value);
        }

        /// <summary>
        /// Tag links created empty by the constructor, separate from the tagging members Etiquetas
        /// and Tags in the Etiquetas region.
        /// </summary>
        private ObservableCollection<EvvaRex_TagsXItem> _EvvaRex_TagsXItem;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_TagsXItem> EvvaRex_TagsXItem
        {
            get => _EvvaRex_TagsXItem;
            set => this.SetProperty(ref _EvvaRex_TagsXItem, value);
        }

        private ObservableCollection<EvvaRex_PH_ServiciosPublicos> _EvvaRex_PH_ServiciosPublicos;

        [SQLite.Ignore]
        public virtual ObservableCollection<EvvaRex_PH_ServiciosPublicos> EvvaRex_PH_ServiciosPublicos
        {
            get => _EvvaRex_PH_ServiciosPublicos;
            set => this.SetProperty(ref _EvvaRex_PH_ServiciosPublicos, value);
        }

        /// <summary>
        /// A single reference that starts null; the constructor creates no single objects.
        /// </summary>
        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;

        [SQLite.Ignore]
        public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
            get => _Merlin_ParametrosEmpresa;
            set => this.SetProperty(ref _Merlin_ParametrosEmpresa, value);
        }

        private ObservableCollection<Merlin_ProyeccionPagos> _Merlin_ProyeccionPagos;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ProyeccionPagos> Merlin_ProyeccionPagos
        {
            get => _Merlin_ProyeccionPagos;
            set => this.SetProperty(ref _Merlin_ProyeccionPagos, value);
        }

        private ObservableCollection<Merlin_ListaComisionesdetalle> _Merlin_ListaComisionesdetalle;

        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ListaComisionesdetalle> Merlin_ListaComisionesdetalle
        {
            get => _Merlin_ListaComisionesdetalle;
            set => this.SetProperty(ref _Merlin_ListaComisionesdetalle, value);
        }

        /// <summary>
        /// Starts null and is not loaded from IntIdUM_Alquiler.
        /// </summary>
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedidaAlquiler;

        [SQLite.Ignore]
        public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedidaAlquiler
        {
            get => _Merlin_UnidadesDeMedidaAlquiler;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedidaAlquiler, value);
        }

        #region Etiquetas
        #region Interfaces

        /// <summary>
        /// Returns NumIdConcepto boxed as object, and each read boxes it again. Comparing two reads
        /// with == on object compares references and gives false; Equals compares the values.
        /// </summary>
        [SQLite.Ignore]
        public object TagIdEntidad => NumIdConcepto;
        /// <summary>
        /// Auto-property that bypasses SetProperty and starts null.
        /// </summary>
        [SQLite.Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        /// <summary>
        /// A string literal rather than nameof, so renaming the class leaves this value unchanged.
        /// Keep it in step by hand.
        /// </summary>
        [SQLite.Ignore]
        public string ClassName => "Merlin_ConceptosFacturacion";
        /// <summary>
        /// Also a literal. Renaming NumIdConcepto would not change this string, so the two must be
        /// kept matching by hand.
        /// </summary>
        [SQLite.Ignore]
        public string KeyName => "NumIdConcepto";
        /// <summary>
        /// The int value of the enum member; its number follows the enum's declaration.
        /// </summary>
        [SQLite.Ignore]
        public int TagTipoEntidad => (int)TipoEntidadEtiquetable.Merlin_ConceptosFacturacion;
        /// <summary>
        /// Returns StrDescripcionConcepto at the moment of the read, the same value as Descripcion.
        /// </summary>
        [SQLite.Ignore]
        public string DescripcionEntidad => StrDescripcionConcepto;
        [SQLite.Ignore]
        public string Titulo => "Etiquetas x Item";
        /// <summary>
        /// Auto-property, false on a new instance, with no SetProperty call.
        /// </summary>
        [SQLite.Ignore]
        public bool LockQueryTags { get; set; }
        /// <summary>
        /// Auto-property that starts null. It is a List, separate from the Etiquetas collection
        /// below.
        /// </summary>
        [SQLite.Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }

        /// <summary>
        /// Set through SetProperty but never created here, so it reads null until a caller assigns
        /// a collection.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [SQLite.Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas { get => _Etiquetas; set => SetProperty(ref _Etiquetas, value); }

        #endregion Interfaces

        /// <summary>
        /// Builds a new collection on every read and stores none, so changes made to a returned
        /// collection are lost on the next read, and two reads give different instances.
        /// </summary>
        [SQLite.Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                // Eleven groups. Groups 11, 64, 66 and 67 have CantidadEsperada 1 with
                // Multiplicidad "<="; the rest have 0 with "+". CanUserAddNew is false for 11, 44,
                // 48 and 64 and true for the others. The ids are fixed numbers that must match the
                // tag groups they refer to.
                return new ObservableCollection<EvvaRex_GrupoTag>()
                {
                    new EvvaRex_GrupoTag{IdGrupoTag=1,CanUserAddNew=true,NombreGrupoTag="Items", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=11,CanUserAddNew=false,NombreGrupoTag="FACE Tipos de impuestos", CantidadEsperada=1, Multiplicidad="<="},
                    new EvvaRex_GrupoTag{IdGrupoTag=41,CanUserAddNew=true,NombreGrupoTag="Catergorias de Item", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=43,CanUserAddNew=true,NombreGrupoTag="Marcas Item", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=44,CanUserAddNew=false,NombreGrupoTag="Géneros Decreto 682 2020 Dia sin Iva", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=47,CanUserAddNew=true,NombreGrupoTag="Color", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=48,CanUserAddNew=false,NombreGrupoTag="Servicios o Atracciones", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=49,CanUserAddNew=true,NombreGrupoTag="Tipo Alojamiento ABH", CantidadEsperada=0, Multiplicidad="+"},
                    new EvvaRex_GrupoTag{IdGrupoTag=64,CanUserAddNew=false,NombreGrupoTag="FACE Tipos retenciones (PartyTaxScheme)", CantidadEsperada=1, Multiplicidad="<="},
                    new EvvaRex_GrupoTag{IdGrupoTag=66,CanUserAddNew=true,NombreGrupoTag="Talla", CantidadEsperada=1, Multiplicidad="<="},
                    new EvvaRex_GrupoTag{IdGrupoTag=67,CanUserAddNew=true,NombreGrupoTag="Genero", CantidadEsperada=1, Multiplicidad="<="}
                };
            }
        }

        #endregion Etiquetas
        /// <summary>
        /// A compact block of stored columns. Every one goes through SetProperty, and the bools
        /// read false on a new instance.
        /// </summary>
        private bool _BitAplicabaseCierre;
        public bool BitAplicabaseCierre { get => _BitAplicabaseCierre; set => SetProperty(ref _BitAplicabaseCierre, value); }
        private bool _BitCalculaConBaseEnImpuestosPrevios;
        public bool BitCalculaConBaseEnImpuestosPrevios { get => _BitCalculaConBaseEnImpuestosPrevios; set => SetProperty(ref _BitCalculaConBaseEnImpuestosPrevios, value); }
        private bool _BitEsCombo;
        public bool BitEsCombo { get => _BitEsCombo; set => SetProperty(ref _BitEsCombo, value); }
        private bool _BitManejaFIFO;
        public bool BitManejaFIFO { get => _BitManejaFIFO; set => SetProperty(ref _BitManejaFIFO, value); }
        private bool _BitProduccionComponentesVariables;
        public bool BitProduccionComponentesVariables { get => _BitProduccionComponentesVariables; set => SetProperty(ref _BitProduccionComponentesVariables, value); }
        /// <summary>
        /// Five nullable dimension ids stored side by side. No navigation objects exist for them in
        /// this class.
        /// </summary>
        private decimal? _NumIdDimension1;
        public decimal? NumIdDimension1 { get => _NumIdDimension1; set => SetProperty(ref _NumIdDimension1, value); }
        private decimal? _NumIdDimension2;
        public decimal? NumIdDimension2 { get => _NumIdDimension2; set => SetProperty(ref _NumIdDimension2, value); }
        private decimal? _NumIdDimension3;
        public decimal? NumIdDimension3 { get => _NumIdDimension3; set => SetProperty(ref _NumIdDimension3, value); }
        private decimal? _NumIdDimension4;
        public decimal? NumIdDimension4 { get => _NumIdDimension4; set => SetProperty(ref _NumIdDimension4, value); }
        private decimal? _NumIdDimension5;
        public decimal? NumIdDimension5 { get => _NumIdDimension5; set => SetProperty(ref _NumIdDimension5, value); }
        /// <summary>
        /// A nullable decimal id, separate from the int IntIdTipoImpuesto and from the tax-type
        /// navigation.
        /// </summary>
        private decimal? _NumIdImpuesto;
        public decimal? NumIdImpuesto { get => _NumIdImpuesto; set => SetProperty(ref _NumIdImpuesto, value); }
        /// <summary>
        /// A nullable parent id. The class keeps no parent reference and does not check for cycles.
        /// </summary>
        private decimal? _NumPadre;
        public decimal? NumPadre { get => _NumPadre; set => SetProperty(ref _NumPadre, value); }
        /// <summary>
        /// A non-nullable decimal that reads 0 until set.
        /// </summary>
        private decimal _NumLimiteCortesiaConsultaSalida;
        public decimal NumLimiteCortesiaConsultaSalida { get => _NumLimiteCortesiaConsultaSalida; set => SetProperty(ref _NumLimiteCortesiaConsultaSalida, value); }
        /// <summary>
        /// Three code strings stored exactly as given, none derived from StrIdCodigo.
        /// </summary>
        private string _StrCodigoSistemaPersonalizado;
        public string StrCodigoSistemaPersonalizado { get => _StrCodigoSistemaPersonalizado; set => SetProperty(ref _StrCodigoSistemaPersonalizado, value); }
        private string _StrCodigoInternoGeneral;
        public string StrCodigoInternoGeneral { get => _StrCodigoInternoGeneral; set => SetProperty(ref _StrCodigoInternoGeneral, value); }
        private string _StrReferenciaExterna04;
        public string StrReferenciaExterna04 { get => _StrReferenciaExterna04; set => SetProperty(ref _StrReferenciaExterna04, value); }

        /// <summary>
        /// Read from queries that join the item with its hierarchy or with its rentals; not stored.
        /// </summary>
        [SQLite.Ignore]
        public decimal NumIdLineaProducto { get => _NumIdLineaProducto; set => SetProperty(ref _NumIdLineaProducto, value); }
        /// <summary>
        /// The field sits after its property, which C# allows. Because the type is non-nullable, it
        /// reads 0 whenever a query does not supply it, so 0 cannot tell "not joined" from a real
        /// 0. The class id below follows the same rule.
        /// </summary>
        private decimal _NumIdLineaProducto;
        [SQLite.Ignore]
        public decimal NumIdclaseProducto { get => _NumIdclaseProducto; set => SetProperty(ref _NumIdclaseProducto, value); }
        private decimal _NumIdclaseProducto;
        [SQLite.Ignore]
        public string StrDescripcionClase { get => _StrDescripcionClase; set => SetProperty(ref _StrDescripcionClase, value); }
        /// <summary>
        /// Joined text that is not refreshed when NumIdgrupoProducto or other ids change; it holds
        /// whatever the last query or caller set.
        /// </summary>
        private string _StrDescripcionClase;
        [SQLite.Ignore]
        public string StrDescripcionGrupo { get => _StrDescripcionGrupo; set => SetProperty(ref _StrDescripcionGrupo, value); }
        private string _StrDescripcionGrupo;
        [SQLite.Ignore]
        public string StrDocIdentificacionactivo { get => _StrDocIdentificacionactivo; set => SetProperty(ref _StrDocIdentificacionactivo, value); }
        /// <summary>
        /// Joined, unmapped strings; null unless a query or caller sets them.
        /// </summary>
        private string _StrDocIdentificacionactivo;
        [SQLite.Ignore]
        public string StrNombretercero { get => _StrNombretercero; set => SetProperty(ref _StrNombretercero, value); }
        private string _StrNombretercero;
        /// <summary>
        /// Nullable dates, not stored. Nothing here checks that DatFechaIni comes before
        /// DatFechaFin.
        /// </summary>
        [SQLite.Ignore]
        public DateTime? DatFechaIni { get => _DatFechaIni; set => SetProperty(ref _DatFechaIni, value); }
        private DateTime? _DatFechaIni;
        [SQLite.Ignore]
        public DateTime? DatFechaFin { get => _DatFechaFin; set => SetProperty(ref _DatFechaFin, value); }
        private DateTime? _DatFechaFin;
        /// <summary>
        /// Stored, because it has no [SQLite.Ignore], unlike the joined values just above. It is a
        /// nullable int.
        /// </summary>
        private int? _IntContenedor3;
        public int? IntContenedor3 { get => _IntContenedor3; set => SetProperty(ref _IntContenedor3, value); }

        /// <summary>
        /// Names of the item's group tags 1 to 5, as an import gives them.
        /// </summary>
        [SQLite.Ignore]
        public string StrNomGrupo1 { get; set; }
        /// <summary>
        /// Like StrNomGrupo1, these are auto-properties that bypass SetProperty and start null.
        /// </summary>
        [SQLite.Ignore]
        public string StrNomGrupo2 { get; set; }
        [SQLite.Ignore]
        public string StrNomGrupo3 { get; set; }
        [SQLite.Ignore]
        public string StrNomGrupo4 { get; set; }
        [SQLite.Ignore]
        public string StrNomGrupo5 { get; set; }

        /// <summary>
        /// The item as messages name it: id, code and description.
        /// </summary>
        public string GetInfo() => $"{NumIdConcepto} {StrIdCodigo?.Trim()} {StrDescripcionConcepto?.Trim()}".Trim();

        /// <summary>
        /// Purchase price of the item, as a price import sets it.
        /// </summary>
        public decimal NumPrecioCompra { get => _NumPrecioCompra; set => SetProperty(ref _NumPrecioCompra, value); }
        /// <summary>
        /// The field sits after its property. NumPrecioCompra has no [SQLite.Ignore], so it maps as
        /// a column; being non-nullable, it reads 0 until set.
        /// </summary>
        private decimal _NumPrecioCompra;

        /// <summary>
        /// Set when a change of the item applies to the item as a whole (a price import) rather
        /// than to one price list.
        /// </summary>
        [SQLite.Ignore]
        public bool ModificarPropiedadGlobal { get; set; }
    
        /// <summary>
        /// The item search filter on the barcode (over the items table as itm).
        /// </summary>
        public static (string Filtro, object Parametros) GetXcodBarras(string codBarras)
            => ("itm.StrCodBarras = @codBarras", new { codBarras });

        /// <summary>
        /// The item search filter on the name, line, group and class names together (items as itm,
        /// groups as grp, lines as lin, classes as cla).
        /// </summary>
        public static (string Filtro, object Parametros) GetXnombre(string nombre, string linea, string grupo, string clase)
            => ("itm.StrDescripcionConcepto = @nombre and lin.StrDescripcion = @linea and grp.StrDescripcion = @grupo and cla.StrDescripcion = @clase",
                new { nombre, linea, grupo, clase });

        /// <summary>
        /// Points of sale of the item, saved with a new item (the item import).
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_PuntosDeVenta> _Merlin_ConceptosFacturacion_PuntosDeVenta = new ObservableCollection<Merlin_ConceptosFacturacion_PuntosDeVenta>();
        /// <summary>
        /// Its field initializer creates this collection before the constructor runs, so it is
        /// non-null from the start, like the 63 constructor collections. The setter can still
        /// replace it with null.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_PuntosDeVenta> Merlin_ConceptosFacturacion_PuntosDeVenta
        {
            get => _Merlin_ConceptosFacturacion_PuntosDeVenta;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_PuntosDeVenta, value);
        }

        /// <summary>
        /// Extended fields of the item, saved with a new item (the item import).
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_CamposExtendidos> _Merlin_ConceptosFacturacion_CamposExtendidos = new ObservableCollection<Merlin_ConceptosFacturacion_CamposExtendidos>();
        /// <summary>
        /// Created empty by the field initializer, like the points-of-sale collection, and kept out
        /// of the table mapping.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_CamposExtendidos> Merlin_ConceptosFacturacion_CamposExtendidos
        {
            get => _Merlin_ConceptosFacturacion_CamposExtendidos;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_CamposExtendidos, value);
        }

        /// <summary>
        /// System discounts of the item, saved with a new item (the item import).
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_DescuentosSistema> _Merlin_ConceptosFacturacion_DescuentosSistema = new ObservableCollection<Merlin_ConceptosFacturacion_DescuentosSistema>();
        /// <summary>
        /// Also created empty by its field initializer. It is the last of the three collections
        /// that the constructor does not create.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_DescuentosSistema> Merlin_ConceptosFacturacion_DescuentosSistema
        {
            get => _Merlin_ConceptosFacturacion_DescuentosSistema;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_DescuentosSistema, value);
        }
    }
}
