/*
 * Holds one workstation's configuration as a BaseModel data object: audit user names and dates,
 * point-of-sale switches and short mode codes, cash-drawer and printer settings, identifiers such
 * as IntIdCentroDeCostos, IntIdBodega and IdSede, and two navigation references. Each property
 * from StrNombreEstacion through Merlin_Contratos has a private backing field, and its setter
 * passes the field by reference to the inherited SetProperty along with the property name as a
 * string. The block of auto-properties after the navigation references has no such setter and does
 * not call SetProperty. The constructor is empty, so every member starts at its type's default
 * value.
 */
using System;
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// SetProperty comes from BaseModel; nothing in this class checks ranges, emptiness or
    /// consistency between properties, so any value the declared type allows is stored as given,
    /// including null or empty strings.
    /// </summary>
    public class Merlin_ParametrosEmpresa_Estaciones: BaseModel 
    {
        /// <summary>
        /// Null on a new instance; the getter returns the field unchanged, with no trimming or
        /// fallback name.
        /// </summary>
        private string _StrNombreEstacion;
        public  string StrNombreEstacion
        {
            get
            {
                return _StrNombreEstacion;
            }
            set
            {
                // The third argument is a string literal rather than nameof, so it must be kept
                // identical to the property name by hand; a rename that misses it leaves
                // SetProperty receiving a name that matches no property.
                SetProperty(ref _StrNombreEstacion, value, "StrNombreEstacion");
                
            }
        }
        /// <summary>
        /// StrUsuarioRegistra and DatFechaRegistra form the creation audit pair; this class fills
        /// neither, so whoever creates the record must set both.
        /// </summary>
        private string _StrUsuarioRegistra;
        public  string StrUsuarioRegistra
        {
            get
            {
                return _StrUsuarioRegistra;
            }
            set
            {
                SetProperty(ref _StrUsuarioRegistra, value, "StrUsuarioRegistra");
                
            }
        }
        /// <summary>
        /// Non-nullable DateTime, so an instance whose date was never assigned reads
        /// DateTime.MinValue rather than null; code that checks for an unset date has to compare
        /// against that value.
        /// </summary>
        private DateTime _DatFechaRegistra;
        public  DateTime DatFechaRegistra
        {
            get
            {
                return _DatFechaRegistra;
            }
            set
            {
                SetProperty(ref _DatFechaRegistra, value, "DatFechaRegistra");
                
            }
        }
        /// <summary>
        /// StrUsuarioUltimo pairs with DatFechaUltimoAcceso below; the two are set independently
        /// and nothing here keeps them in step.
        /// </summary>
        private string _StrUsuarioUltimo;
        public  string StrUsuarioUltimo
        {
            get
            {
                return _StrUsuarioUltimo;
            }
            set
            {
                SetProperty(ref _StrUsuarioUltimo, value, "StrUsuarioUltimo");
                
            }
        }
        /// <summary>
        /// Nullable, unlike DatFechaRegistra, so null is how this record shows that no value was
        /// ever stored.
        /// </summary>
        private DateTime? _DatFechaUltimoAcceso;
        public  DateTime? DatFechaUltimoAcceso
        {
            get
            {
                return _DatFechaUltimoAcceso;
            }
            set
            {
                SetProperty(ref _DatFechaUltimoAcceso, value, "DatFechaUltimoAcceso");
                
            }
        }
        /// <summary>
        /// Every plain bool in this class reads false until assigned, because the constructor sets
        /// nothing.
        /// </summary>
        private bool _BitAbrirPOS;
        public  bool BitAbrirPOS
        {
            get
            {
                return _BitAbrirPOS;
            }
            set
            {
                SetProperty(ref _BitAbrirPOS, value, "BitAbrirPOS");
                
            }
        }
        private bool _BitOcultarMenuPpal;
        public  bool BitOcultarMenuPpal
        {
            get
            {
                return _BitOcultarMenuPpal;
            }
            set
            {
                SetProperty(ref _BitOcultarMenuPpal, value, "BitOcultarMenuPpal");
                
            }
        }
        /// <summary>
        /// Reads false on a freshly constructed instance; no code in this class ever sets it to
        /// true.
        /// </summary>
        private bool _BitActiva;
        public  bool BitActiva
        {
            get
            {
                return _BitActiva;
            }
            set
            {
                SetProperty(ref _BitActiva, value, "BitActiva");
                
            }
        }
        /// <summary>
        /// An identifier held as a nullable decimal: null means none stored, and the type would
        /// accept a fractional value, which this setter does not reject.
        /// </summary>
        private decimal? _NumIdTercero_POS;
        public  decimal? NumIdTercero_POS
        {
            get
            {
                return _NumIdTercero_POS;
            }
            set
            {
                SetProperty(ref _NumIdTercero_POS, value, "NumIdTercero_POS");
                
            }
        }
        /// <summary>
        /// Paired with NumIdTercero_POS; the short starts at 0, and any combination of mode and id
        /// can be stored, including a mode with a null id.
        /// </summary>
        private short _IntModoTercero_POS;
        public  short IntModoTercero_POS
        {
            get
            {
                return _IntModoTercero_POS;
            }
            set
            {
                SetProperty(ref _IntModoTercero_POS, value, "IntModoTercero_POS");
                
            }
        }
        /// <summary>
        /// Same pattern as the NumIdTercero_POS and IntModoTercero_POS pair, applied to
        /// NumIdVendedor_POS and IntModoVendedor_POS.
        /// </summary>
        private decimal? _NumIdVendedor_POS;
        public  decimal? NumIdVendedor_POS
        {
            get
            {
                return _NumIdVendedor_POS;
            }
            set
            {
                SetProperty(ref _NumIdVendedor_POS, value, "NumIdVendedor_POS");
                
            }
        }
        private short _IntModoVendedor_POS;
        public  short IntModoVendedor_POS
        {
            get
            {
                return _IntModoVendedor_POS;
            }
            set
            {
                SetProperty(ref _IntModoVendedor_POS, value, "IntModoVendedor_POS");
                
            }
        }
        /// <summary>
        /// A short holds -32768 to 32767; assigning a larger int needs an explicit cast, which in
        /// an unchecked context wraps, so (short)40000 is stored as -25536.
        /// </summary>
        private short _IntCantidad_POS;
        public  short IntCantidad_POS
        {
            get
            {
                return _IntCantidad_POS;
            }
            set
            {
                SetProperty(ref _IntCantidad_POS, value, "IntCantidad_POS");
                
            }
        }
        /// <summary>
        /// A numeric code whose allowed values are not defined here; any short is accepted.
        /// </summary>
        private short _IntTipoImpresion_POS;
        public  short IntTipoImpresion_POS
        {
            get
            {
                return _IntTipoImpresion_POS;
            }
            set
            {
                SetProperty(ref _IntTipoImpresion_POS, value, "IntTipoImpresion_POS");
                
            }
        }
        /// <summary>
        /// Stored as given; nothing here parses or checks its content, which is left to the code
        /// that reads it.
        /// </summary>
        private string _StrCadenaAperturaCajon_POS;
        public  string StrCadenaAperturaCajon_POS
        {
            get
            {
                return _StrCadenaAperturaCajon_POS;
            }
            set
            {
                SetProperty(ref _StrCadenaAperturaCajon_POS, value, "StrCadenaAperturaCajon_POS");
                
            }
        }
        /// <summary>
        /// Held apart from StrCadenaAperturaCajon_POS; both can be set at once, and no rule in this
        /// class chooses between them.
        /// </summary>
        private bool _BitNoAbrirCajon_POS;
        public  bool BitNoAbrirCajon_POS
        {
            get
            {
                return _BitNoAbrirCajon_POS;
            }
            set
            {
                SetProperty(ref _BitNoAbrirCajon_POS, value, "BitNoAbrirCajon_POS");
                
            }
        }
        /// <summary>
        /// An identifier kept as a string rather than a number, so leading zeros or non-digit
        /// characters survive unchanged.
        /// </summary>
        private string _StrIdArchivoImpresionDirecta_POS;
        public  string StrIdArchivoImpresionDirecta_POS
        {
            get
            {
                return _StrIdArchivoImpresionDirecta_POS;
            }
            set
            {
                SetProperty(ref _StrIdArchivoImpresionDirecta_POS, value, "StrIdArchivoImpresionDirecta_POS");
                
            }
        }
        /// <summary>
        /// IntModoGeneracionFactura_POS through IntCapturaInteligente_POS are short codes that each
        /// start at 0 and accept any short, so the valid codes must be enforced wherever they are
        /// read.
        /// </summary>
        private short _IntModoGeneracionFactura_POS;
        public  short IntModoGeneracionFactura_POS
        {
            get
            {
                return _IntModoGeneracionFactura_POS;
            }
            set
            {
                SetProperty(ref _IntModoGeneracionFactura_POS, value, "IntModoGeneracionFactura_POS");
                
            }
        }
        private short _IntConfirmarCantidad_POS;
        public  short IntConfirmarCantidad_POS
        {
            get
            {
                return _IntConfirmarCantidad_POS;
            }
            set
            {
                SetProperty(ref _IntConfirmarCantidad_POS, value, "IntConfirmarCantidad_POS");
                
            }
        }
        private short _IntDestinoImpresion_POS;
        public  short IntDestinoImpresion_POS
        {
            get
            {
                return _IntDestinoImpresion_POS;
            }
            set
            {
                SetProperty(ref _IntDestinoImpresion_POS, value, "IntDestinoImpresion_POS");
                
            }
        }
        private short _IntCapturaInteligente_POS;
        public  short IntCapturaInteligente_POS
        {
            get
            {
                return _IntCapturaInteligente_POS;
            }
            set
            {
                SetProperty(ref _IntCapturaInteligente_POS, value, "IntCapturaInteligente_POS");
                
            }
        }
        /// <summary>
        /// IntPuertoCajon_POS, StrParametrosCajon_POS and BitCajonEnLpt_POS are three independent
        /// values; the class holds no rule tying the port number to the LPT flag or to the
        /// parameter string.
        /// </summary>
        private short _IntPuertoCajon_POS;
        public  short IntPuertoCajon_POS
        {
            get
            {
                return _IntPuertoCajon_POS;
            }
            set
            {
                SetProperty(ref _IntPuertoCajon_POS, value, "IntPuertoCajon_POS");
                
            }
        }
        private string _StrParametrosCajon_POS;
        public  string StrParametrosCajon_POS
        {
            get
            {
                return _StrParametrosCajon_POS;
            }
            set
            {
                SetProperty(ref _StrParametrosCajon_POS, value, "StrParametrosCajon_POS");
                
            }
        }
        private bool _BitCajonEnLpt_POS;
        public  bool BitCajonEnLpt_POS
        {
            get
            {
                return _BitCajonEnLpt_POS;
            }
            set
            {
                SetProperty(ref _BitCajonEnLpt_POS, value, "BitCajonEnLpt_POS");
                
            }
        }
        /// <summary>
        /// Starts false like the other plain bools.
        /// </summary>
        private bool _BitActualizacionesAutomaticas;
        public  bool BitActualizacionesAutomaticas
        {
            get
            {
                return _BitActualizacionesAutomaticas;
            }
            set
            {
                SetProperty(ref _BitActualizacionesAutomaticas, value, "BitActualizacionesAutomaticas");
                
            }
        }
        /// <summary>
        /// Nullable, so null separates no vehicle stored from an id of 0.
        /// </summary>
        private int? _IntIdVehiculo;
        public  int? IntIdVehiculo
        {
            get
            {
                return _IntIdVehiculo;
            }
            set
            {
                SetProperty(ref _IntIdVehiculo, value, "IntIdVehiculo");
                
            }
        }
        private bool _BitRemota;
        public  bool BitRemota
        {
            get
            {
                return _BitRemota;
            }
            set
            {
                SetProperty(ref _BitRemota, value, "BitRemota");
                
            }
        }
        /// <summary>
        /// IntIdCentroDeCostos and IntIdUnidadDeNegocio are independent nullable ids; setting one
        /// does not clear or check the other.
        /// </summary>
        private int? _IntIdCentroDeCostos;
        public  int? IntIdCentroDeCostos
        {
            get
            {
                return _IntIdCentroDeCostos;
            }
            set
            {
                SetProperty(ref _IntIdCentroDeCostos, value, "IntIdCentroDeCostos");
                
            }
        }
        private int? _IntIdUnidadDeNegocio;
        public  int? IntIdUnidadDeNegocio
        {
            get
            {
                return _IntIdUnidadDeNegocio;
            }
            set
            {
                SetProperty(ref _IntIdUnidadDeNegocio, value, "IntIdUnidadDeNegocio");
                
            }
        }
        /// <summary>
        /// A single printer name; the auto-properties StrImpresora60 and StrImpresora80 further
        /// down are separate values and are not derived from this one.
        /// </summary>
        private string _StrImpresora_POS;
        public  string StrImpresora_POS
        {
            get
            {
                return _StrImpresora_POS;
            }
            set
            {
                SetProperty(ref _StrImpresora_POS, value, "StrImpresora_POS");
                
            }
        }
        /// <summary>
        /// Non-nullable, while the BitOTBR_ flags that follow are bool?, so this one has only two
        /// states.
        /// </summary>
        private bool _BitOtbrAutoServicio;
        public  bool BitOtbrAutoServicio
        {
            get
            {
                return _BitOtbrAutoServicio;
            }
            set
            {
                SetProperty(ref _BitOtbrAutoServicio, value, "BitOtbrAutoServicio");
                
            }
        }
        /// <summary>
        /// A bool? has three states (null, true, false); callers need to handle null, for example
        /// with GetValueOrDefault() or ??, before using it as a plain condition.
        /// </summary>
        private bool? _BitOTBR_HabilitarLogistica;
        public  bool? BitOTBR_HabilitarLogistica
        {
            get
            {
                return _BitOTBR_HabilitarLogistica;
            }
            set
            {
                SetProperty(ref _BitOTBR_HabilitarLogistica, value, "BitOTBR_HabilitarLogistica");
                
            }
        }
        private bool _BitEstacionCompartida;
        public  bool BitEstacionCompartida
        {
            get
            {
                return _BitEstacionCompartida;
            }
            set
            {
                SetProperty(ref _BitEstacionCompartida, value, "BitEstacionCompartida");
                
            }
        }
        /// <summary>
        /// An int with no unit declared here; it starts at 0 and negative values are accepted by
        /// the type.
        /// </summary>
        private int _IntTimeOut_ContextoSeguridad;
        public  int IntTimeOut_ContextoSeguridad
        {
            get
            {
                return _IntTimeOut_ContextoSeguridad;
            }
            set
            {
                SetProperty(ref _IntTimeOut_ContextoSeguridad, value, "IntTimeOut_ContextoSeguridad");
                
            }
        }
        /// <summary>
        /// Nullable like the BitOTBR_ flags, so null is distinct from false.
        /// </summary>
        private bool? _BitHabilitarInterfazTactil;
        public  bool? BitHabilitarInterfazTactil
        {
            get
            {
                return _BitHabilitarInterfazTactil;
            }
            set
            {
                SetProperty(ref _BitHabilitarInterfazTactil, value, "BitHabilitarInterfazTactil");
                
            }
        }
        /// <summary>
        /// BitOTBR_Logistica_Mesa, BitOTBR_Logistica_Domicilio and BitOTBR_Logistica_ServicioAlAuto
        /// are each bool? and independent of BitOTBR_HabilitarLogistica; this class does not force
        /// them to false when that flag is false.
        /// </summary>
        private bool? _BitOTBR_Logistica_Mesa;
        public  bool? BitOTBR_Logistica_Mesa
        {
            get
            {
                return _BitOTBR_Logistica_Mesa;
            }
            set
            {
                SetProperty(ref _BitOTBR_Logistica_Mesa, value, "BitOTBR_Logistica_Mesa");
                
            }
        }
        private bool? _BitOTBR_Logistica_Domicilio;
        public  bool? BitOTBR_Logistica_Domicilio
        {
            get
            {
                return _BitOTBR_Logistica_Domicilio;
            }
            set
            {
                SetProperty(ref _BitOTBR_Logistica_Domicilio, value, "BitOTBR_Logistica_Domicilio");
                
            }
        }
        /// <summary>
        /// Another three-state bool?; null on a new instance.
        /// </summary>
        private bool? _BitCapturaItemUsandoTexto_POS;
        public  bool? BitCapturaItemUsandoTexto_POS
        {
            get
            {
                return _BitCapturaItemUsandoTexto_POS;
            }
            set
            {
                SetProperty(ref _BitCapturaItemUsandoTexto_POS, value, "BitCapturaItemUsandoTexto_POS");
                
            }
        }
        private bool? _BitOTBR_Logistica_ServicioAlAuto;
        public  bool? BitOTBR_Logistica_ServicioAlAuto
        {
            get
            {
                return _BitOTBR_Logistica_ServicioAlAuto;
            }
            set
            {
                SetProperty(ref _BitOTBR_Logistica_ServicioAlAuto, value, "BitOTBR_Logistica_ServicioAlAuto");
                
            }
        }
        /// <summary>
        /// Nullable id, separate from the auto-properties IntBodegaPredeterminada and
        /// IntBodegaPredeterminadaImportacion; nothing copies between them.
        /// </summary>
        private int? _IntIdBodega;
        public  int? IntIdBodega
        {
            get
            {
                return _IntIdBodega;
            }
            set
            {
                SetProperty(ref _IntIdBodega, value, "IntIdBodega");
                
            }
        }
        /// <summary>
        /// Kept as an unparsed string; its format is up to the code that reads it.
        /// </summary>
        private string _StrParametrosBascula;
        public  string StrParametrosBascula
        {
            get
            {
                return _StrParametrosBascula;
            }
            set
            {
                SetProperty(ref _StrParametrosBascula, value, "StrParametrosBascula");
                
            }
        }
        /// <summary>
        /// The id of the EvvaRex_Sedes reference below; assigning either one does not update the
        /// other.
        /// </summary>
        private int? _IdSede;
        public  int? IdSede
        {
            get
            {
                return _IdSede;
            }
            set
            {
                SetProperty(ref _IdSede, value, "IdSede");
                
            }
        }
        private bool _TerminalServicesStation;
        public  bool TerminalServicesStation
        {
            get
            {
                return _TerminalServicesStation;
            }
            set
            {
                SetProperty(ref _TerminalServicesStation, value, "TerminalServicesStation");
                
            }
        }
        /// <summary>
        /// Stored as a plain string with no parsing in this class.
        /// </summary>
        private string _OposInfo;
        public  string OposInfo
        {
            get
            {
                return _OposInfo;
            }
            set
            {
                SetProperty(ref _OposInfo, value, "OposInfo");
                
            }
        }
        /// <summary>
        /// IntIdDocumento and IntIdDocumentoElectronico are two independent nullable ids; both,
        /// either or neither may be set.
        /// </summary>
        private int? _IntIdDocumento;
        public  int? IntIdDocumento
        {
            get
            {
                return _IntIdDocumento;
            }
            set
            {
                SetProperty(ref _IntIdDocumento, value, "IntIdDocumento");
                
            }
        }
        private int? _IntIdDocumentoElectronico;
        public  int? IntIdDocumentoElectronico
        {
            get
            {
                return _IntIdDocumentoElectronico;
            }
            set
            {
                SetProperty(ref _IntIdDocumentoElectronico, value, "IntIdDocumentoElectronico");
                
            }
        }
        /// <summary>
        /// SoyServidorImpresionPos, UsoServidorImpresionPos and NombreServidorImpresionPos are set
        /// independently; nothing here stops both flags from being true or requires a name when
        /// UsoServidorImpresionPos is true.
        /// </summary>
        private bool _SoyServidorImpresionPos;
        public  bool SoyServidorImpresionPos
        {
            get
            {
                return _SoyServidorImpresionPos;
            }
            set
            {
                SetProperty(ref _SoyServidorImpresionPos, value, "SoyServidorImpresionPos");
                
            }
        }
        private bool _UsoServidorImpresionPos;
        public  bool UsoServidorImpresionPos
        {
            get
            {
                return _UsoServidorImpresionPos;
            }
            set
            {
                SetProperty(ref _UsoServidorImpresionPos, value, "UsoServidorImpresionPos");
                
            }
        }
        private string _NombreServidorImpresionPos;
        public  string NombreServidorImpresionPos
        {
            get
            {
                return _NombreServidorImpresionPos;
            }
            set
            {
                SetProperty(ref _NombreServidorImpresionPos, value, "NombreServidorImpresionPos");
                
            }
        }
        /// <summary>
        /// Starts null because the constructor does not load or create it; it is filled only if
        /// some caller assigns it.
        /// </summary>
        private EvvaRex_Sedes _EvvaRex_Sedes;
        /// <summary>
        /// sqlite-net skips properties marked with IgnoreAttribute, so this object reference is not
        /// stored as a column; only scalar values such as IdSede persist.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual  EvvaRex_Sedes EvvaRex_Sedes
        {
            get
            {
                return _EvvaRex_Sedes;
            }
            set
            {
                SetProperty(ref _EvvaRex_Sedes, value, "EvvaRex_Sedes");
                
            }
        }
        /// <summary>
        /// Same ignored navigation pattern as EvvaRex_Sedes; this class declares no separate id
        /// property for it.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [SQLite.IgnoreAttribute()]
        public virtual  Merlin_Contratos Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos, value, "Merlin_Contratos");
                
            }
        }

        /// <summary>Station settings the workstation configuration copies from the template station (LoadWorkStationConfig).</summary>
        public bool BitCambiarMesa { get; set; }
        /// <summary>
        /// Unlike the properties above, these are auto-properties: assigning them does not call
        /// SetProperty. They carry no IgnoreAttribute, so sqlite-net maps them as columns like the
        /// other public read/write properties.
        /// </summary>
        public bool BitCambiarOferta { get; set; }
        public bool BitCancelarPedidoEnSeparacionProductosSeparadosProgressBar { get; set; }
        public bool BitCerrarPos { get; set; }
        public bool BitConservarDireccionEmbarqueEnDocVenta { get; set; }
        public bool BitConsolidadorHideEnabled { get; set; }
        public bool BitCrearClienteDesdePventa { get; set; }
        public bool BitCrearClienteOff { get; set; }
        public bool BitCrearMesa { get; set; }
        public bool BitDescripcionAlternativaSegunCliente { get; set; }
        public bool BitEliminarPosRegistoMenosDe24Horas { get; set; }
        public bool BitForceImportGetPricePlusIva { get; set; }
        public bool BitForceImportNotPrice { get; set; }
        /// <summary>
        /// BitForzarTipoDes1 to 4 and BitForzarTipoRec1 to 4 are separate bools rather than an
        /// array; each is read and written on its own, and a further position needs a new property.
        /// </summary>
        public bool BitForzarTipoDes1 { get; set; }
        public bool BitForzarTipoDes2 { get; set; }
        public bool BitForzarTipoDes3 { get; set; }
        public bool BitForzarTipoDes4 { get; set; }
        public bool BitForzarTipoDesOpcional { get; set; }
        public bool BitForzarTipoRec1 { get; set; }
        public bool BitForzarTipoRec2 { get; set; }
        public bool BitForzarTipoRec3 { get; set; }
        public bool BitForzarTipoRec4 { get; set; }
        public bool BitForzarTipoRecOpcional { get; set; }
        public bool BitIgnorarProDesconAlibrarDetalle { get; set; }
        public bool BitImportarCantidadesCeroEnProcesoConteoProductos { get; set; }
        public bool BitImportarCompras { get; set; }
        public bool BitImportarInventarios { get; set; }
        public bool BitImportarVentas { get; set; }
        public bool BitImprimirCodigoDianEnRecaudos { get; set; }
        public bool BitImprimirOrdenPorGrupoItems { get; set; }
        public bool BitImprimirSeparacionProductosSeparadosProgressBar { get; set; }
        public bool BitImprimirVarios { get; set; }
        public bool BitJuntarMesas { get; set; }
        public bool BitModificarPrecios { get; set; }
        public bool BitModificarProducto { get; set; }
        public bool BitMostrarMensajeRetiroDinero { get; set; }
        public bool BitMostrarVentanaImportarProductosContados { get; set; }
        public bool BitPasarOrden { get; set; }
        public bool BitPedirImpresora { get; set; }
        public bool BitPedirSalidaInventarios { get; set; }
        public bool BitPermitirAlterCostoEnInventario { get; set; }
        public bool BitPorCentrosCosto { get; set; }
        public bool BitProductoMismoImpuestoEnDetalle { get; set; }
        public bool BitProductoSinPrecio { get; set; }
        public bool BitPuedeAutorizarDescuentoOpcionales { get; set; }
        public bool BitPuedeAutorizarRecargosOpcionales { get; set; }
        public bool BitPuedeImprimir { get; set; }
        public bool BitPuedeListaPrecioCompraHosting { get; set; }
        public bool BitPuedeListaPrecioVentaHosting { get; set; }
        public bool BitPutEnterAfterAddProduct { get; set; }
        public bool BitQueryAsyncListPrecio { get; set; }
        public bool BitRealizarDevolucionPos { get; set; }
        public bool BitRecordarContrasennia { get; set; }
        public bool BitSepararMesa { get; set; }
        public bool BitSoloPuedeIniciarSesion { get; set; }
        public bool BitTraerDescripcionSatEnReporte { get; set; }
        public bool HasWiegandCardReader { get; set; }
        /// <summary>
        /// The int? auto-properties use null to separate a value that was never stored from 0.
        /// </summary>
        public int? IntBaseImpuestoEnHojaCalculoHosting { get; set; }
        public int? IntBodegaPredeterminada { get; set; }
        public int? IntBodegaPredeterminadaImportacion { get; set; }
        /// <summary>
        /// IntConsolidadorIncRecords, IntConsolidadorPagingCalcMethod and
        /// IntConsolidadorPagingQuantity are independent nullable ints; nothing here checks that a
        /// quantity is positive.
        /// </summary>
        public int? IntConsolidadorIncRecords { get; set; }
        public int? IntConsolidadorPagingCalcMethod { get; set; }
        public int? IntConsolidadorPagingQuantity { get; set; }
        public int? IntEstadoRegistroPos { get; set; }
        public int? IntExportarReportesCantidadArchivosPorFormatoAdjuntarPorCorreo { get; set; }
        public int? IntListaPrecioCompra { get; set; }
        public int? IntListaPrecioVenta { get; set; }
        /// <summary>
        /// IntMaximoRegistrosConsulta and IntMaximoRegistrosReportes have no bounds here; null, 0
        /// and negative values are all storable.
        /// </summary>
        public int? IntMaximoRegistrosConsulta { get; set; }
        public int? IntMaximoRegistrosReportes { get; set; }
        public int? IntTarifaAutorizadaRetiroDinero { get; set; }
        public int? IntTiempoFrecuenciaRevisionNuevasPeticiones { get; set; }
        /// <summary>
        /// The serial settings are plain int? values and RfidPort is a string; none is typed as a
        /// System.IO.Ports enum, so code that opens a port must convert and check them itself.
        /// </summary>
        public int? RfidBaudRate { get; set; }
        public int? RfidDataBits { get; set; }
        public int? RfidHandshake { get; set; }
        public int? RfidParity { get; set; }
        public string RfidPort { get; set; }
        public int? RfidStopBits { get; set; }
        /// <summary>
        /// StrAlmacenPredeterminado and StrAlmacenPredeterminadoImportacion are strings, separate
        /// from the int? IntBodegaPredeterminada pair above; no code here keeps the two forms
        /// consistent.
        /// </summary>
        public string StrAlmacenPredeterminado { get; set; }
        public string StrAlmacenPredeterminadoImportacion { get; set; }
        public string StrComandasImprimir { get; set; }
        public string StrCustomerCare { get; set; }
        public string StrFormaPagoSeparacion { get; set; }
        /// <summary>
        /// The settings ending in 60 and 80 come in pairs (cierre de turno, retiro de dinero and
        /// printer), one of each per width; each pair member is set and read on its own.
        /// </summary>
        public string StrFormatoCierreTurno60 { get; set; }
        public string StrFormatoCierreTurno80 { get; set; }
        public string StrFormatoOrden { get; set; }
        public string StrFormatoTicketRetirodinero60 { get; set; }
        public string StrFormatoTicketRetirodinero80 { get; set; }
        public string StrImpresora60 { get; set; }
        public string StrImpresora80 { get; set; }
        public string StrLocalidadPredeterminada { get; set; }
        /// <summary>
        /// Both paths are stored as given; nothing here checks that they exist or are well formed.
        /// </summary>
        public string StrRutaArchivoWorkerService { get; set; }
        public string StrRutaEscucharPeticiones { get; set; }
        /// <summary>
        /// Leaves all members at their defaults: strings and references null, bools false, numbers
        /// 0, nullables null.
        /// </summary>
        public  Merlin_ParametrosEmpresa_Estaciones()
		{
		}
    } 
} 
