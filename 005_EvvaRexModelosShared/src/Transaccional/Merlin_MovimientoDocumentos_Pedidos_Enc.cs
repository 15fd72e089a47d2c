/*
 * Holds one order header record: scalar columns that sqlite-net maps to a table, plus related
 * records and UI collections marked [Ignore] so the mapper leaves them out. Every property is
 * backed by a private field, and its setter passes the new value through SetProperty inherited
 * from BaseModel. The constructor creates only the line collection, so a new header starts with an
 * empty, non-null list of lines. All other reference-typed properties stay null until a caller
 * assigns them, because nothing in this class loads or saves related records.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using SQLite;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Instances are used both as stored rows and as objects bound to screens. That is why
    /// persisted columns and [Ignore] members sit side by side on the same type.
    /// </summary>
    public class Merlin_MovimientoDocumentos_Pedidos_Enc : BaseModel
    {
        private bool _MostrarTodosLosEstados;
        /// <summary>
        /// This property has no [Ignore], so sqlite-net treats it as a stored column, like the
        /// other public scalar properties. The Estados collection it sits beside is not stored.
        /// </summary>
        public bool MostrarTodosLosEstados
        {
            get { return _MostrarTodosLosEstados; }
            set { SetProperty(ref _MostrarTodosLosEstados, value); }
        }

        private ObservableCollection<Merlin_PedidosEstados> _Estados;
        /// <summary>
        /// Excluded from the table. It stays null until assigned, so readers must check for null
        /// before iterating it.
        /// </summary>
        [IgnoreAttribute]
        public ObservableCollection<Merlin_PedidosEstados> Estados
        {
            get { return _Estados; }
            set { SetProperty(ref _Estados, value); }
        }

        private ObservableCollection<DelegateCommandBase> _ComandosEstados;
        /// <summary>
        /// Excluded from storage, and kept apart from Comandos. One list holds the commands tied to
        /// the states and the other holds general commands, so a view can bind them separately.
        /// </summary>
        [IgnoreAttribute]
        public ObservableCollection<DelegateCommandBase> ComandosEstados
        {
            get { return _ComandosEstados; }
            set { SetProperty(ref _ComandosEstados, value); }
        }

        private ObservableCollection<DelegateCommandBase> _Comandos;
        [IgnoreAttribute]
        public ObservableCollection<DelegateCommandBase> Comandos
        {
            get { return _Comandos; }
            set { SetProperty(ref _Comandos, value); }
        }

        /// <summary>
        /// Only the line collection is created here. Code that adds lines right after construction
        /// works without a null check, but Estados, ComandosEstados and Comandos still need one.
        /// </summary>
        public Merlin_MovimientoDocumentos_Pedidos_Enc()
        {
            this.Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
        }
        /// <summary>
        /// Each of these fields backs exactly one public property below. Changing a value through
        /// the field skips SetProperty, so assign through the property instead.
        /// </summary>
        private string _StrIdDocumento;
        private string _StrOrdenCompraTercero;
        private string _StrObservaciones;
        private string _StrObservacionesRtf;
        /// <summary>
        /// These dates are not nullable, so a header never given one holds DateTime.MinValue rather
        /// than null. Code that needs "no date" must compare against that value.
        /// </summary>
        private System.DateTime _DatFechaEntrega;
        private int _IntIdModeloCaptura;
        private System.DateTime _DatFechaPedido;
        /// <summary>
        /// This value is nullable, so a header with no state keeps null, which stays distinct from
        /// 0. The nullable decimal and DateTime fields below behave the same way, while the int and
        /// bool fields default to 0 and false.
        /// </summary>
        private Nullable<short> _IntIdEstadoPedido;
        private bool _BitRemisionando;
        private string _StrIdDocumentoRemision;
        private bool _BitConsignacion;
        private bool _BitVentaDirecta;
        private string _StrGuiaMasterAerea;
        private string _StrGuiaHijaAerea;
        private Nullable<decimal> _NumIdTerceroAgencia;
        private Nullable<System.DateTime> _DatFechaInicioEvento;
        private Nullable<System.DateTime> _DatFechaFinEvento;
        private Nullable<System.DateTime> _DatFehaRecogida;
        private Nullable<decimal> _NumIdCitaEntrega;
        private Nullable<decimal> _NumIdCitaRecogida;
        /// <summary>
        /// IdOrdenFija holds only the key. The matching EvvaRex_Pedidos_OrdenesFijas object further
        /// down is a separate [Ignore] property, and nothing here keeps the two in step.
        /// </summary>
        private Nullable<decimal> _IdOrdenFija;
        private bool _Aprobado;
        private int _Liar;
        private int _IdFlujoDetalle;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public string StrOrdenCompraTercero
        {
            get { return _StrOrdenCompraTercero; }
            set { SetProperty(ref _StrOrdenCompraTercero, value); }
        }
        public string StrObservaciones
        {
            get { return _StrObservaciones; }
            set { SetProperty(ref _StrObservaciones, value); }
        }
        public string StrObservacionesRtf
        {
            get { return _StrObservacionesRtf; }
            set { SetProperty(ref _StrObservacionesRtf, value); }
        }
        public System.DateTime DatFechaEntrega
        {
            get { return _DatFechaEntrega; }
            set { SetProperty(ref _DatFechaEntrega, value); }
        }
        public int IntIdModeloCaptura
        {
            get { return _IntIdModeloCaptura; }
            set { SetProperty(ref _IntIdModeloCaptura, value); }
        }
        public System.DateTime DatFechaPedido
        {
            get { return _DatFechaPedido; }
            set { SetProperty(ref _DatFechaPedido, value); }
        }
        public Nullable<short> IntIdEstadoPedido
        {
            get { return _IntIdEstadoPedido; }
            set { SetProperty(ref _IntIdEstadoPedido, value); }
        }
        public bool BitRemisionando
        {
            get { return _BitRemisionando; }
            set { SetProperty(ref _BitRemisionando, value); }
        }
        public string StrIdDocumentoRemision
        {
            get { return _StrIdDocumentoRemision; }
            set { SetProperty(ref _StrIdDocumentoRemision, value); }
        }
        public bool BitConsignacion
        {
            get { return _BitConsignacion; }
            set { SetProperty(ref _BitConsignacion, value); }
        }
        public bool BitVentaDirecta
        {
            get { return _BitVentaDirecta; }
            set { SetProperty(ref _BitVentaDirecta, value); }
        }
        public string StrGuiaMasterAerea
        {
            get { return _StrGuiaMasterAerea; }
            set { SetProperty(ref _StrGuiaMasterAerea, value); }
        }
        public string StrGuiaHijaAerea
        {
            get { return _StrGuiaHijaAerea; }
            set { SetProperty(ref _StrGuiaHijaAerea, value); }
        }
        public Nullable<decimal> NumIdTerceroAgencia
        {
            get { return _NumIdTerceroAgencia; }
            set { SetProperty(ref _NumIdTerceroAgencia, value); }
        }
        public Nullable<System.DateTime> DatFechaInicioEvento
        {
            get { return _DatFechaInicioEvento; }
            set { SetProperty(ref _DatFechaInicioEvento, value); }
        }
        public Nullable<System.DateTime> DatFechaFinEvento
        {
            get { return _DatFechaFinEvento; }
            set { SetProperty(ref _DatFechaFinEvento, value); }
        }
        public Nullable<System.DateTime> DatFehaRecogida
        {
            get { return _DatFehaRecogida; }
            set { SetProperty(ref _DatFehaRecogida, value); }
        }
        public Nullable<decimal> NumIdCitaEntrega
        {
            get { return _NumIdCitaEntrega; }
            set { SetProperty(ref _NumIdCitaEntrega, value); }
        }
        public Nullable<decimal> NumIdCitaRecogida
        {
            get { return _NumIdCitaRecogida; }
            set { SetProperty(ref _NumIdCitaRecogida, value); }
        }
        public Nullable<decimal> IdOrdenFija
        {
            get { return _IdOrdenFija; }
            set { SetProperty(ref _IdOrdenFija, value); }
        }
        public bool Aprobado
        {
            get { return _Aprobado; }
            set { SetProperty(ref _Aprobado, value); }
        }
        public int Liar
        {
            get { return _Liar; }
            set { SetProperty(ref _Liar, value); }
        }
        public int IdFlujoDetalle
        {
            get { return _IdFlujoDetalle; }
            set { SetProperty(ref _IdFlujoDetalle, value); }
        }
        /// <summary>
        /// Two self-references of this same type, both excluded from storage. They are virtual, so
        /// a subclass can override how they are supplied. Like every reference here, they stay null
        /// until a caller assigns them.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentos_Pedidos_Enc Merlin_MovimientoDocumentos_Pedidos_Enc1 { set { SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc1, value); } get { return _Merlin_MovimientoDocumentos_Pedidos_Enc1; } }
        private Merlin_MovimientoDocumentos_Pedidos_Enc _Merlin_MovimientoDocumentos_Pedidos_Enc1;
        [IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentos_Pedidos_Enc Merlin_MovimientoDocumentos_Pedidos_Enc2 { set { SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc2, value); } get { return _Merlin_MovimientoDocumentos_Pedidos_Enc2; } }
        private Merlin_MovimientoDocumentos_Pedidos_Enc _Merlin_MovimientoDocumentos_Pedidos_Enc2;
        /// <summary>
        /// The lines of this header. The constructor sets it to an empty collection, but the setter
        /// accepts any value, including null. Replacing it swaps the whole collection instead of
        /// changing the items inside it.
        /// </summary>
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos { set { SetProperty(ref _Merlin_Movimientos_Pedidos, value); } get { return _Merlin_Movimientos_Pedidos; } }
        private ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;
        /// <summary>
        /// Related records for the agency contract, the billing header, the fixed order, the order
        /// state, the order type and the flow detail. All are marked [Ignore], so they are never
        /// written to the table. Saving this header stores only the scalar keys, such as
        /// NumIdTerceroAgencia, IdOrdenFija, IntIdEstadoPedido and IdFlujoDetalle.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos_Agencia { set { SetProperty(ref _Merlin_Contratos_Agencia, value); } get { return _Merlin_Contratos_Agencia; } }
        private Merlin_Contratos _Merlin_Contratos_Agencia;
        [IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); } get { return _Merlin_MovimientoDocumentosFacturacion_Enc; } }
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [IgnoreAttribute]
        public virtual EvvaRex_Pedidos_OrdenesFijas EvvaRex_Pedidos_OrdenesFijas { set { SetProperty(ref _EvvaRex_Pedidos_OrdenesFijas, value); } get { return _EvvaRex_Pedidos_OrdenesFijas; } }
        private EvvaRex_Pedidos_OrdenesFijas _EvvaRex_Pedidos_OrdenesFijas;
        [IgnoreAttribute]
        public virtual Merlin_PedidosEstados Merlin_PedidosEstados { set { SetProperty(ref _Merlin_PedidosEstados, value); } get { return _Merlin_PedidosEstados; } }
        private Merlin_PedidosEstados _Merlin_PedidosEstados;
        [IgnoreAttribute]
        public virtual Merlin_PedidosTipos Merlin_PedidosTipos { set { SetProperty(ref _Merlin_PedidosTipos, value); } get { return _Merlin_PedidosTipos; } }
        private Merlin_PedidosTipos _Merlin_PedidosTipos;
        [IgnoreAttribute]
        public virtual EvvaRex_DemandaFlujoDealle EvvaRex_DemandaFlujoDealle { set { SetProperty(ref _EvvaRex_DemandaFlujoDealle, value); } get { return _EvvaRex_DemandaFlujoDealle; } }
        private EvvaRex_DemandaFlujoDealle _EvvaRex_DemandaFlujoDealle;
        /// <summary>
        /// These properties use expression-bodied accessors but work the same as the block-bodied
        /// ones above. They have no [Ignore], so sqlite-net stores them as nullable columns. A
        /// rental range with only one end set stays that way, because nothing here checks one date
        /// against the other.
        /// </summary>
        private DateTime? _FechaDesdeAlquiler;
        public DateTime? FechaDesdeAlquiler { get => _FechaDesdeAlquiler; set => SetProperty(ref _FechaDesdeAlquiler, value); }
        private DateTime? _FechaHastaAlquiler;
        public DateTime? FechaHastaAlquiler { get => _FechaHastaAlquiler; set => SetProperty(ref _FechaHastaAlquiler, value); }
        /// <summary>
        /// This is a nullable int, so a header without a value keeps null instead of 0.
        /// </summary>
        private int? _IntIdTecnologiaEntregaDomicilio;
        public int? IntIdTecnologiaEntregaDomicilio { get => _IntIdTecnologiaEntregaDomicilio; set => SetProperty(ref _IntIdTecnologiaEntregaDomicilio, value); }
        /// <summary>
        /// This is a plain mapped string column. Its setter accepts null or empty values, and
        /// nothing in this class checks the format.
        /// </summary>
        private string _StrNumeroPin_x_Puerto;
        public string StrNumeroPin_x_Puerto { get => _StrNumeroPin_x_Puerto; set => SetProperty(ref _StrNumeroPin_x_Puerto, value); }
    }

}
