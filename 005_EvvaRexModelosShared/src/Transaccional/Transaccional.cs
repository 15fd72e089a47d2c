/*
 * Defines shared transactional data models. Every property keeps its value in a private field, and
 * every setter writes through BaseModel.SetProperty. Scalar properties are the stored columns, and
 * numeric Id properties hold the links to other rows. Properties marked with sqlite-net's Ignore
 * attribute hold navigation objects and child collections, and the SQLite table mapping leaves
 * them out. Parent and child classes link both ways: the parent has an ObservableCollection of
 * children that its constructor creates empty, and the child has both a numeric key and an object
 * reference back to the parent. No class fills these navigation members or keeps a key and its
 * object in step, so the code that loads them must do it.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Workflow header. Only Id and Nombre map to columns. Its states are
    /// EvvaRex_DemandaFlujoDealle rows, and the link is carried by their IdFlujo value, not by
    /// anything stored here.
    /// </summary>
    public class EvvaRex_DemandaFlujo : BaseModel
    {
        public EvvaRex_DemandaFlujo()
        {
            // Creating the collection here means callers can Add states without a null check. The
            // assignment goes through the property setter, so SetProperty already runs inside the
            // constructor. If a loader or deserializer assigns the property later, this empty
            // instance is replaced rather than filled.
            EvvaRex_DemandaFlujoDealle = new ObservableCollection<EvvaRex_DemandaFlujoDealle>();
        }

        private int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _Nombre;
        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }

        private ObservableCollection<EvvaRex_DemandaFlujoDealle> _EvvaRex_DemandaFlujoDealle;
        /// <summary>
        /// The Ignore attribute keeps this collection out of the SQLite table. An instance read
        /// from the database holds only the empty collection from the constructor until other code
        /// adds the matching states.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_DemandaFlujoDealle> EvvaRex_DemandaFlujoDealle { get => _EvvaRex_DemandaFlujoDealle; set => SetProperty(ref _EvvaRex_DemandaFlujoDealle, value); }
    }

    /// <summary>
    /// One state in a workflow, with the colours used to display it. IdFlujo links the row to its
    /// header, and the EvvaRex_DemandaFlujo property gives the same link as an object.
    /// </summary>
    public class EvvaRex_DemandaFlujoDealle : BaseModel
    {
        public EvvaRex_DemandaFlujoDealle()
        {
            // Same pattern as the header: the child collection starts empty so it can be added to
            // straight away. It is replaced, not merged, if something assigns the property.
            Merlin_MovimientoDocumentos_Pedidos_Enc = new ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc>();
        }

        private int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private int _IdFlujo;
        public int IdFlujo { get => _IdFlujo; set => SetProperty(ref _IdFlujo, value); }

        /// <summary>
        /// IdEstado is a separate integer from Id, so one workflow state row has its own key and
        /// also an IdEstado number. Nothing in this class checks that IdEstado values differ within
        /// one IdFlujo.
        /// </summary>
        private int _IdEstado;
        public int IdEstado { get => _IdEstado; set => SetProperty(ref _IdEstado, value); }

        private string _NombreEstado;
        public string NombreEstado { get => _NombreEstado; set => SetProperty(ref _NombreEstado, value); }

        /// <summary>
        /// Both colours are free strings. This class neither checks nor converts their format, so
        /// whatever reads them for display must handle empty or invalid values.
        /// </summary>
        private string _ColorDeFondo;
        public string ColorDeFondo { get => _ColorDeFondo; set => SetProperty(ref _ColorDeFondo, value); }

        private string _ColorFuente;
        public string ColorFuente { get => _ColorFuente; set => SetProperty(ref _ColorFuente, value); }

        private bool _Cerrado;
        public bool Cerrado { get => _Cerrado; set => SetProperty(ref _Cerrado, value); }

        /// <summary>
        /// Commands, IncomingActions and OutGoingActions are stored as plain text. No member here
        /// parses, splits or validates them, so their format is set only by the code that writes
        /// and reads them.
        /// </summary>
        private string _Commands;
        public string Commands { get => _Commands; set => SetProperty(ref _Commands, value); }

        private string _IncomingActions;
        public string IncomingActions { get => _IncomingActions; set => SetProperty(ref _IncomingActions, value); }

        private string _OutGoingActions;
        public string OutGoingActions { get => _OutGoingActions; set => SetProperty(ref _OutGoingActions, value); }

        private bool _BitAfectaDisponibleRentaActivo;
        public bool BitAfectaDisponibleRentaActivo { get => _BitAfectaDisponibleRentaActivo; set => SetProperty(ref _BitAfectaDisponibleRentaActivo, value); }

        private bool _EsCasoEspecial;
        public bool EsCasoEspecial { get => _EsCasoEspecial; set => SetProperty(ref _EsCasoEspecial, value); }

        private ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> _Merlin_MovimientoDocumentos_Pedidos_Enc;
        /// <summary>
        /// Not persisted. An instance loaded from SQLite starts with the empty collection from the
        /// constructor.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> Merlin_MovimientoDocumentos_Pedidos_Enc { get => _Merlin_MovimientoDocumentos_Pedidos_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value); }

        private EvvaRex_DemandaFlujo _EvvaRex_DemandaFlujo;
        /// <summary>
        /// Object counterpart of IdFlujo and not persisted. Setting this property does not change
        /// IdFlujo, and setting IdFlujo does not clear or reload this object, so the two can
        /// disagree until the caller sets both.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_DemandaFlujo EvvaRex_DemandaFlujo { get => _EvvaRex_DemandaFlujo; set => SetProperty(ref _EvvaRex_DemandaFlujo, value); }
    }

    /// <summary>
    /// Record with decimal keys, where IdTercero is required and the other parties are optional.
    /// The quantity and money fields are stored values only: nothing here computes ValorTotal,
    /// ValorPromedioXKilo or the other totals from the counts, so any code that changes one must
    /// also update the others itself.
    /// </summary>
    public class EvvaRex_Cust_CompraVentaGanado : BaseModel
    {
        private decimal _Id;
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }

        /// <summary>
        /// IdTercero is a non-nullable decimal, so an unset record reads 0 here. The other party
        /// ids below read null when unset.
        /// </summary>
        private decimal _IdTercero;
        public decimal IdTercero { get => _IdTercero; set => SetProperty(ref _IdTercero, value); }

        private decimal? _IdTerceroFinca;
        public decimal? IdTerceroFinca { get => _IdTerceroFinca; set => SetProperty(ref _IdTerceroFinca, value); }

        private decimal? _IdTerceroTransporte;
        public decimal? IdTerceroTransporte { get => _IdTerceroTransporte; set => SetProperty(ref _IdTerceroTransporte, value); }

        /// <summary>
        /// Freight and commission each come as a nullable item id and value. Any of them may be
        /// null independently, so arithmetic over them must handle null, for example with
        /// GetValueOrDefault.
        /// </summary>
        private decimal? _ItemFlete;
        public decimal? ItemFlete { get => _ItemFlete; set => SetProperty(ref _ItemFlete, value); }

        private decimal? _ValorFlete;
        public decimal? ValorFlete { get => _ValorFlete; set => SetProperty(ref _ValorFlete, value); }

        private decimal? _IdTerceroComisionista;
        public decimal? IdTerceroComisionista { get => _IdTerceroComisionista; set => SetProperty(ref _IdTerceroComisionista, value); }

        private decimal? _ItemComision;
        public decimal? ItemComision { get => _ItemComision; set => SetProperty(ref _ItemComision, value); }

        private decimal? _ValorComision;
        public decimal? ValorComision { get => _ValorComision; set => SetProperty(ref _ValorComision, value); }

        /// <summary>
        /// The user and date fields come in two pairs, Usuario with Fecha and Usuariomodifica with
        /// FechaModifica. Both dates are nullable, and nothing in this class fills them in
        /// automatically.
        /// </summary>
        private string _Usuario;
        public string Usuario { get => _Usuario; set => SetProperty(ref _Usuario, value); }

        private DateTime? _Fecha;
        public DateTime? Fecha { get => _Fecha; set => SetProperty(ref _Fecha, value); }

        private string _Usuariomodifica;
        public string Usuariomodifica { get => _Usuariomodifica; set => SetProperty(ref _Usuariomodifica, value); }

        private DateTime? _FechaModifica;
        public DateTime? FechaModifica { get => _FechaModifica; set => SetProperty(ref _FechaModifica, value); }

        /// <summary>
        /// The three document ids are strings, unlike the decimal keys above, so they are compared
        /// as text and an empty string is a different value from null.
        /// </summary>
        private string _IdDocumentoCompraVenta;
        public string IdDocumentoCompraVenta { get => _IdDocumentoCompraVenta; set => SetProperty(ref _IdDocumentoCompraVenta, value); }

        private string _IdDocumentoFlete;
        public string IdDocumentoFlete { get => _IdDocumentoFlete; set => SetProperty(ref _IdDocumentoFlete, value); }

        private string _IdDocumentoComision;
        public string IdDocumentoComision { get => _IdDocumentoComision; set => SetProperty(ref _IdDocumentoComision, value); }

        private decimal? _CantidadCabezas;
        public decimal? CantidadCabezas { get => _CantidadCabezas; set => SetProperty(ref _CantidadCabezas, value); }

        /// <summary>
        /// Worked example of how the stored values can be kept consistent: 10 head totalling 4500
        /// kilos with ValorTotalGanado 9,000,000 gives ValorPromedioXKilo 2000. This class stores
        /// that result and does not check it.
        /// </summary>
        private decimal? _CantidadKilos;
        public decimal? CantidadKilos { get => _CantidadKilos; set => SetProperty(ref _CantidadKilos, value); }

        private decimal? _ValorTotalGanado;
        public decimal? ValorTotalGanado { get => _ValorTotalGanado; set => SetProperty(ref _ValorTotalGanado, value); }

        private decimal? _ValorTotalComision;
        public decimal? ValorTotalComision { get => _ValorTotalComision; set => SetProperty(ref _ValorTotalComision, value); }

        private decimal? _ValorTotalOtrosCostos;
        public decimal? ValorTotalOtrosCostos { get => _ValorTotalOtrosCostos; set => SetProperty(ref _ValorTotalOtrosCostos, value); }

        private decimal? _ValorPromedioXKilo;
        public decimal? ValorPromedioXKilo { get => _ValorPromedioXKilo; set => SetProperty(ref _ValorPromedioXKilo, value); }

        private decimal? _ValorTotal;
        public decimal? ValorTotal { get => _ValorTotal; set => SetProperty(ref _ValorTotal, value); }

        private decimal? _ValorTotalFlete;
        public decimal? ValorTotalFlete { get => _ValorTotalFlete; set => SetProperty(ref _ValorTotalFlete, value); }

        private decimal? _CantidadFlete;
        public decimal? CantidadFlete { get => _CantidadFlete; set => SetProperty(ref _CantidadFlete, value); }

        /// <summary>
        /// There are two billing concept navigations and four contract navigations with numbered
        /// suffixes. None is persisted, and nothing in this class ties any numbered copy to one of
        /// the Id or Item fields, so the loader decides which one each refers to.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion1;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion1 { get => _Merlin_ConceptosFacturacion1; set => SetProperty(ref _Merlin_ConceptosFacturacion1, value); }

        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos { get => _Merlin_Contratos; set => SetProperty(ref _Merlin_Contratos, value); }

        private Merlin_Contratos _Merlin_Contratos1;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos1 { get => _Merlin_Contratos1; set => SetProperty(ref _Merlin_Contratos1, value); }

        private Merlin_Contratos _Merlin_Contratos2;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos2 { get => _Merlin_Contratos2; set => SetProperty(ref _Merlin_Contratos2, value); }

        private Merlin_Contratos _Merlin_Contratos3;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos3 { get => _Merlin_Contratos3; set => SetProperty(ref _Merlin_Contratos3, value); }

        /// <summary>
        /// Single navigation to the billing document header. It is not persisted, and it is not
        /// kept in step with the IdDocument string fields.
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
    }

    /// <summary>
    /// Validation rule row. Activo, Scope and Prioridad are plain stored values; no member here
    /// orders rules by Prioridad or filters them by Activo, so the code that applies the rules must
    /// do that.
    /// </summary>
    public class EvvaRex_Contabilidad_ValidacionReglas: BaseModel
    {
        private decimal _IdValidacionRegla;
        public decimal IdValidacionRegla { get => _IdValidacionRegla; set => SetProperty(ref _IdValidacionRegla, value); }

        /// <summary>
        /// IntIdModulo is the stored column. Merlin_Modulos below is its unsaved object counterpart
        /// and is not updated when this value changes.
        /// </summary>
        private int _IntIdModulo;
        public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }

        private bool _Activo;
        public bool Activo { get => _Activo; set => SetProperty(ref _Activo, value); }

        private int _Scope;
        public int Scope { get => _Scope; set => SetProperty(ref _Scope, value); }

        private int _Prioridad;
        public int Prioridad { get => _Prioridad; set => SetProperty(ref _Prioridad, value); }

        /// <summary>
        /// The rule body is held as text and is never run or checked in this class.
        /// </summary>
        private string _CodigoValidacion;
        public string CodigoValidacion { get => _CodigoValidacion; set => SetProperty(ref _CodigoValidacion, value); }

        private Merlin_Modulos _Merlin_Modulos;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Modulos Merlin_Modulos { get => _Merlin_Modulos; set => SetProperty(ref _Merlin_Modulos, value); }
    }

    /// <summary>
    /// Header that owns a collection of EvvaRex_Empaques_Detalle rows. The collection starts empty
    /// in the constructor and is not persisted.
    /// </summary>
    public class EvvaRex_Empaques: BaseModel
    {
        public EvvaRex_Empaques()
        {
            EvvaRex_Empaques_Detalle = new ObservableCollection<EvvaRex_Empaques_Detalle>();
        }

        /// <summary>
        /// The property is declared above its backing field, which C# allows because member order
        /// inside a class does not matter.
        /// </summary>
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }

        private decimal _Id;
        private string _StrIdDocumento;
        private decimal _NumIdTercero;
        private decimal _IdItemEmpaque;
        private decimal _IdEmpaqueTercero;
        private decimal _IdEmpaqueTransporte;
        private bool _ImprimirEtiqueta;
        /// <summary>
        /// CustBoxId is a nullable int, while the other keys here are decimal, so unset reads null
        /// instead of 0.
        /// </summary>
        private int? _CustBoxId;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        private ObservableCollection<EvvaRex_Empaques_Detalle> _EvvaRex_Empaques_Detalle;

        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        public decimal NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }
        public decimal IdItemEmpaque { get => _IdItemEmpaque; set => SetProperty(ref _IdItemEmpaque, value); }
        public decimal IdEmpaqueTercero { get => _IdEmpaqueTercero; set => SetProperty(ref _IdEmpaqueTercero, value); }
        public decimal IdEmpaqueTransporte { get => _IdEmpaqueTransporte; set => SetProperty(ref _IdEmpaqueTransporte, value); }
        /// <summary>
        /// Plain stored flag. This class does not print anything or react when the value changes.
        /// </summary>
        public bool ImprimirEtiqueta { get => _ImprimirEtiqueta; set => SetProperty(ref _ImprimirEtiqueta, value); }
        public int? CustBoxId { get => _CustBoxId; set => SetProperty(ref _CustBoxId, value); }

        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }

        [SQLite.IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }

        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_Empaques_Detalle> EvvaRex_Empaques_Detalle { get => _EvvaRex_Empaques_Detalle; set => SetProperty(ref _EvvaRex_Empaques_Detalle, value); }
    }

    /// <summary>
    /// Detail row. IdEmpaque is a decimal, the same type as EvvaRex_Empaques.Id, and the
    /// EvvaRex_Empaques object below is its unsaved counterpart. Setting either one leaves the
    /// other unchanged.
    /// </summary>
    public class EvvaRex_Empaques_Detalle: BaseModel
    {
        private decimal _Id;
        /// <summary>
        /// IdProduccion is a string, while the other ids in this class are decimal.
        /// </summary>
        private string _IdProduccion;
        private decimal _IdEmpaque;
        private decimal _NumIdConcepto;
        private decimal _Cantidad;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private EvvaRex_Empaques _EvvaRex_Empaques;

        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
        public string IdProduccion { get => _IdProduccion; set => SetProperty(ref _IdProduccion, value); }
        public decimal IdEmpaque { get => _IdEmpaque; set => SetProperty(ref _IdEmpaque, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        /// <summary>
        /// Cantidad is a non-nullable decimal, so an unset detail reads 0 rather than null.
        /// </summary>
        public decimal Cantidad { get => _Cantidad; set => SetProperty(ref _Cantidad, value); }

        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }

        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Empaques EvvaRex_Empaques { get => _EvvaRex_Empaques; set => SetProperty(ref _EvvaRex_Empaques, value); }
    }

    /// <summary>
    /// Type lookup with a child collection of references. Its fields have no modifier, so they
    /// default to private, the same as the explicit private fields elsewhere.
    /// </summary>
    public class EvvaRex_DocumentosReferenciados_Tipos : BaseModel
    {
        int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        string _Descripcion;
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }

        /// <summary>
        /// Constructor starts the unsaved reference collection empty, so callers can add to it
        /// before any load.
        /// </summary>
        public EvvaRex_DocumentosReferenciados_Tipos()
        {
            EvvaRex_DocumentosReferenciados = new ObservableCollection<EvvaRex_DocumentosReferenciados>();
        }

        private ObservableCollection<EvvaRex_DocumentosReferenciados> _EvvaRex_DocumentosReferenciados;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_DocumentosReferenciados> EvvaRex_DocumentosReferenciados { get => _EvvaRex_DocumentosReferenciados; set => SetProperty(ref _EvvaRex_DocumentosReferenciados, value); }
    }

    /// <summary>
    /// Promotion row with an active flag and an activation mode stored as free text. Nothing in
    /// this class interprets ModoActivacion.
    /// </summary>
    public class EvvaRex_DYP_Promociones: BaseModel
    {
        private decimal _Id;
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _Descripcion;
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }

        private bool _Activa;
        public bool Activa { get => _Activa; set => SetProperty(ref _Activa, value); }

        private string _ModoActivacion;
        public string ModoActivacion { get => _ModoActivacion; set => SetProperty(ref _ModoActivacion, value); }
    }

    /// <summary>
    /// The counts are non-nullable decimals, so every unset count reads 0. StrIdDocumento is the
    /// only identifying column. The Total fields are stored, not derived, so changing a count here
    /// does not change any total.
    /// </summary>
    public class EvvaRex_DetallePlanillaCarga: BaseModel
    {
        private string _StrIdDocumento;
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }

        private decimal _LiosMedio;
        public decimal LiosMedio { get => _LiosMedio; set => SetProperty(ref _LiosMedio, value); }

        private decimal _LiosCuarto;
        public decimal LiosCuarto { get => _LiosCuarto; set => SetProperty(ref _LiosCuarto, value); }

        private decimal _LiosTabaco;
        public decimal LiosTabaco { get => _LiosTabaco; set => SetProperty(ref _LiosTabaco, value); }

        private decimal _LiosOctavo;
        public decimal LiosOctavo { get => _LiosOctavo; set => SetProperty(ref _LiosOctavo, value); }

        private decimal _LiosTresCajas;
        public decimal LiosTresCajas { get => _LiosTresCajas; set => SetProperty(ref _LiosTresCajas, value); }

        private decimal _SueltasMedio;
        public decimal SueltasMedio { get => _SueltasMedio; set => SetProperty(ref _SueltasMedio, value); }
        private decimal _SueltasCuarto;
        public decimal SueltasCuarto { get => _SueltasCuarto; set => SetProperty(ref _SueltasCuarto, value); }
        private decimal _SueltasOctavo;
        public decimal SueltasOctavo { get => _SueltasOctavo; set => SetProperty(ref _SueltasOctavo, value); }
        private decimal _SueltasTabaco;
        public decimal SueltasTabaco { get => _SueltasTabaco; set => SetProperty(ref _SueltasTabaco, value); }
        private decimal _SueltasTabacoDosCuartos;
        public decimal SueltasTabacoDosCuartos { get => _SueltasTabacoDosCuartos; set => SetProperty(ref _SueltasTabacoDosCuartos, value); }
        private decimal _SueltasProcona;
        public decimal SueltasProcona { get => _SueltasProcona; set => SetProperty(ref _SueltasProcona, value); }
        private decimal _SueltasFull;
        public decimal SueltasFull { get => _SueltasFull; set => SetProperty(ref _SueltasFull, value); }

        /// <summary>
        /// TotalPiezas and TotalPiezasReal are two separate stored values, and nothing here
        /// requires them to be equal.
        /// </summary>
        private decimal _TotalFull;
        public decimal TotalFull { get => _TotalFull; set => SetProperty(ref _TotalFull, value); }

        private decimal _TotalSueltas;
        public decimal TotalSueltas { get => _TotalSueltas; set => SetProperty(ref _TotalSueltas, value); }

        private decimal _TotalPiezasReal;
        public decimal TotalPiezasReal { get => _TotalPiezasReal; set => SetProperty(ref _TotalPiezasReal, value); }

        private decimal _TotalPiezas;
        public decimal TotalPiezas { get => _TotalPiezas; set => SetProperty(ref _TotalPiezas, value); }
        private decimal _TotalLios;
        public decimal TotalLios { get => _TotalLios; set => SetProperty(ref _TotalLios, value); }

        /// <summary>
        /// These two counts are declared after the totals but are stored the same way as the other
        /// counts. No total in this class depends on them or on declaration order.
        /// </summary>
        private decimal _LiosSexto;
        public decimal LiosSexto { get => _LiosSexto; set => SetProperty(ref _LiosSexto, value); }

        private decimal _SueltasSexto;
        public decimal SueltasSexto { get => _SueltasSexto; set => SetProperty(ref _SueltasSexto, value); }

        /// <summary>
        /// Unsaved navigation to the billing document header. It is not kept in step with
        /// StrIdDocumento.
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }

    }

    /// <summary>
    /// Device row. It keeps a numeric type key along with an unsaved object reference to the type.
    /// </summary>
    public class EvvaRex_Devices : BaseModel
    {
        int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        /// <summary>
        /// DeviceType is the stored link to EvvaRex_DeviceType.Id. The object property below is
        /// not persisted.
        /// </summary>
        int _DeviceType;
        public int DeviceType { get => _DeviceType; set => SetProperty(ref _DeviceType, value); }

        string _DeviceName;
        public string DeviceName { get => _DeviceName; set => SetProperty(ref _DeviceName, value); }

        /// <summary>
        /// DeviceJsonConfig is kept as raw text. No member here parses it, so any error in its
        /// content only shows up in the code that reads it.
        /// </summary>
        string _DeviceJsonConfig;
        public string DeviceJsonConfig { get => _DeviceJsonConfig; set => SetProperty(ref _DeviceJsonConfig, value); }

        EvvaRex_DeviceType _EvvaRex_DeviceType;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_DeviceType EvvaRex_DeviceType { get => _EvvaRex_DeviceType; set => SetProperty(ref _EvvaRex_DeviceType, value); }
    }

    /// <summary>
    /// Device type lookup with a collection of its devices. The collection is created empty in the
    /// constructor and never read from or written to SQLite.
    /// </summary>
    public class EvvaRex_DeviceType : BaseModel
    {
        private int _Id;
        public int Id { get => _Id; set => SetProperty(ref _Id, value); }

        private string _DeviceTypeName;
        public string DeviceTypeName { get => _DeviceTypeName; set => SetProperty(ref _DeviceTypeName, value); }

        /// <summary>
        /// Starting the collection empty lets a loader add the devices whose DeviceType equals this
        /// Id without creating the collection first.
        /// </summary>
        public EvvaRex_DeviceType()
        {
            EvvaRex_Devices = new ObservableCollection<EvvaRex_Devices>();
        }

        private ObservableCollection<EvvaRex_Devices> _EvvaRex_Devices;
        [SQLite.IgnoreAttribute]
        public virtual ObservableCollection<EvvaRex_Devices> EvvaRex_Devices { get => _EvvaRex_Devices; set => SetProperty(ref _EvvaRex_Devices, value); }
    }
}
