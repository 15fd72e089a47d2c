/*
 * Defines plain data-model classes in which each public property wraps a private field and sends
 * every write through the inherited SetProperty helper, passing the property's own name as a
 * string. Scalar properties carry the values that sqlite-net maps to table columns. Properties
 * marked with sqlite-net's Ignore attribute hold related objects or collections and are left out
 * of that mapping, so other code must fill and save them. Classes that expose a one-to-many link
 * create an empty ObservableCollection in their constructor, so a new instance has a non-null list
 * to add to. No member here validates, computes or queries anything; each class only carries state
 * between its callers.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Pairs a decimal NumIdTercero with a short IntIdTipoRetencion and three flags, and carries
    /// two related objects that are not mapped to columns.
    /// </summary>
    public class Merlin_Terceros_Tipos_de_Retencion : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// A decimal keeps exact digits with no binary rounding, and it defaults to 0 on a new
        /// instance until a value is set.
        /// </summary>
        private decimal _NumIdTercero;

        /// <summary>
        /// A short holds -32768 to 32767, so a value from a wider int has to be cast. For example,
        /// an unchecked (short)40000 wraps to 40000 - 65536 = -25536.
        /// </summary>
        private short _IntIdTipoRetencion;

        /// <summary>
        /// All three flags default to false, so a fresh instance reports every flag as off until a
        /// value is assigned.
        /// </summary>
        private bool _BitNoAplicaBase;

        private bool _BitAplicaProveedor;

        private bool _BitTerceroProveedor;

        private Merlin_Contratos _Merlin_Contratos;

        private Merlin_ConceptosFacturacion_Retenciones_Tipos
            _Merlin_ConceptosFacturacion_Retenciones_Tipos;

        /// <summary>
        /// Each setter passes its backing field by ref and its own name as a literal. The literal
        /// has to match the property name, so renaming a property means changing the string too, or
        /// SetProperty receives a name that no longer matches.
        /// </summary>
        public decimal NumIdTercero
        {
            get => _NumIdTercero;
            set => this.SetProperty(ref _NumIdTercero, value, "NumIdTercero");
        }

        public short IntIdTipoRetencion
        {
            get => _IntIdTipoRetencion;
            set => this.SetProperty(ref _IntIdTipoRetencion, value, "IntIdTipoRetencion");
        }

        public bool BitNoAplicaBase
        {
            get => _BitNoAplicaBase;
            set => this.SetProperty(ref _BitNoAplicaBase, value, "BitNoAplicaBase");
        }

        public bool BitAplicaProveedor
        {
            get => _BitAplicaProveedor;
            set => this.SetProperty(ref _BitAplicaProveedor, value, "BitAplicaProveedor");
        }

        public bool BitTerceroProveedor
        {
            get => _BitTerceroProveedor;
            set => this.SetProperty(ref _BitTerceroProveedor, value, "BitTerceroProveedor");
        }

        /// <summary>
        /// Because of the Ignore attribute, sqlite-net neither writes nor reads this object. It
        /// stays null after a row is loaded unless something assigns it, and assigning it does not
        /// change any scalar id on this instance.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => this.SetProperty(ref _Merlin_Contratos, value, "Merlin_Contratos");
        }

        /// <summary>
        /// Excluded from table mapping in the same way as Merlin_Contratos above, so it has to be
        /// set by hand after loading.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_ConceptosFacturacion_Retenciones_Tipos
            Merlin_ConceptosFacturacion_Retenciones_Tipos
        {
            get => _Merlin_ConceptosFacturacion_Retenciones_Tipos;
            set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Retenciones_Tipos, value, "Merlin_ConceptosFacturacion_Retenciones_Tipos");
        }
    }

    /// <summary>
    /// Ties a free-text DescripcionTitulo to a decimal NumIdContrato and gives the record its own
    /// int Id. It also carries the related contract object outside the table mapping.
    /// </summary>
    public class Merlin_Terceros_TitulosProfesionales : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        private decimal _NumIdContrato;

        /// <summary>
        /// A string field defaults to null, not to an empty string, so readers should allow a
        /// description that was never set.
        /// </summary>
        private string _DescripcionTitulo;

        private int _Id;

        private Merlin_Contratos _Merlin_Contratos;

        public decimal NumIdContrato
        {
            get => _NumIdContrato;
            set => this.SetProperty(ref _NumIdContrato, value, "NumIdContrato");
        }

        public string DescripcionTitulo
        {
            get => _DescripcionTitulo;
            set => this.SetProperty(ref _DescripcionTitulo, value, "DescripcionTitulo");
        }

        /// <summary>
        /// Defaults to 0 on a new instance. No attribute on this property marks it for sqlite-net.
        /// </summary>
        public int Id
        {
            get => _Id;
            set => this.SetProperty(ref _Id, value, "Id");
        }

        /// <summary>
        /// Setting this object does not update NumIdContrato, and setting NumIdContrato does not
        /// update it. Callers keep the two consistent themselves.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => this.SetProperty(ref _Merlin_Contratos, value, "Merlin_Contratos");
        }
    }

    /// <summary>
    /// Holds audit fields, flags, several nullable counts and ids, and two string-typed archivo
    /// fields. It also carries unmapped links: two collections, four objects of type
    /// Merlin_ServiciosEfectuados_Tipos and one EvvaRex_ESP_TipoServicio.
    /// </summary>
    public class Merlin_TipoAsociado : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// Creates both collections up front, so callers can Add to a fresh instance without a null
        /// check. A later call to either setter can still replace the list, including with null.
        /// </summary>
        public Merlin_TipoAsociado()
        {
            this.Merlin_Contratos =
                new System.Collections.ObjectModel.ObservableCollection<Merlin_Contratos>();
            this.Merlin_Configuracion_CBC =
                new System.Collections.ObjectModel.ObservableCollection<
                    Merlin_Configuracion_CBC>();
        }

        private int _IntTipoAsociado;

        private string _StrDescripcionTipoAsociado;

        /// <summary>
        /// Like every bool field here, this defaults to false.
        /// </summary>
        private bool _BitVozYvoto;

        private string _strusuarioCrea;

        /// <summary>
        /// Non-nullable, so if it is never set it reads as DateTime.MinValue. By contrast,
        /// DatFechaModifica below is nullable and reads as null, so "never modified" is tested with
        /// HasValue rather than by comparing dates.
        /// </summary>
        private System.DateTime _DatFechaCrea;

        private string _Strusuariomodifica;

        private System.Nullable<System.DateTime> _DatFechaModifica;

        /// <summary>
        /// These Nullable&lt;int&gt; fields tell "no value" (null) apart from a stored 0. Lifted
        /// arithmetic carries the null through: a null IntDiasGraciaAntesDeCorte plus 5 gives null,
        /// not 5.
        /// </summary>
        private System.Nullable<int> _IntDiasGraciaAntesDeCorte;

        private System.Nullable<int> _IntVencimientosParaSuspension;

        private System.Nullable<int> _IntVencimientosParaCorteDefinitivo;

        private bool _BitTipoUsuarioSistema;

        private System.Nullable<int> _IntIdServicioConexion;

        private System.Nullable<int> _IntIdServicioDesconexion;

        private System.Nullable<int> _IntIdServicioReconexion;

        private System.Nullable<int> _IntIdServicioTerminacion;

        /// <summary>
        /// Both archivo fields are typed as string despite their prefix, so they take text and
        /// default to null.
        /// </summary>
        private string _IntIdArchivo;

        private string _IntIdArchivoAdicional;

        private bool _BitAsociadoAcopio;

        private System.Nullable<int> _IdTipoServicio;

        private System.Nullable<int> _IntIdTipoDocumento;

        /// <summary>
        /// Unlike its nullable neighbours, this is a plain int, so an unset value and a stored 0
        /// both read as 0 and cannot be told apart.
        /// </summary>
        private int _MesesGratis;

        /// <summary>
        /// Backing list for the one-to-many link to contracts. The constructor fills it, and it is
        /// never built lazily in the getter.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Merlin_Contratos>
            _Merlin_Contratos;

        private System.Collections.ObjectModel.ObservableCollection<
            Merlin_Configuracion_CBC> _Merlin_Configuracion_CBC;

        /// <summary>
        /// Four fields of the same type, told apart only by their suffix. Each has its own backing
        /// field, so assigning one leaves the other three unchanged.
        /// </summary>
        private Merlin_ServiciosEfectuados_Tipos _Merlin_ServiciosEfectuados_Tipos;

        private Merlin_ServiciosEfectuados_Tipos _Merlin_ServiciosEfectuados_Tipos1;

        private Merlin_ServiciosEfectuados_Tipos _Merlin_ServiciosEfectuados_Tipos2;

        private Merlin_ServiciosEfectuados_Tipos _Merlin_ServiciosEfectuados_Tipos3;

        private EvvaRex_ESP_TipoServicio _EvvaRex_ESP_TipoServicio;

        /// <summary>
        /// As in the classes above, each accessor reads the field directly, and each write goes
        /// through SetProperty with a matching name literal.
        /// </summary>
        public int IntTipoAsociado
        {
            get => _IntTipoAsociado;
            set => this.SetProperty(ref _IntTipoAsociado, value, "IntTipoAsociado");
        }

        public string StrDescripcionTipoAsociado
        {
            get => _StrDescripcionTipoAsociado;
            set => this.SetProperty(ref _StrDescripcionTipoAsociado, value, "StrDescripcionTipoAsociado");
        }

        public bool BitVozYvoto
        {
            get => _BitVozYvoto;
            set => this.SetProperty(ref _BitVozYvoto, value, "BitVozYvoto");
        }

        public string strusuarioCrea
        {
            get => _strusuarioCrea;
            set => this.SetProperty(ref _strusuarioCrea, value, "strusuarioCrea");
        }

        public System.DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => this.SetProperty(ref _DatFechaCrea, value, "DatFechaCrea");
        }

        public string Strusuariomodifica
        {
            get => _Strusuariomodifica;
            set => this.SetProperty(ref _Strusuariomodifica, value, "Strusuariomodifica");
        }

        public System.Nullable<System.DateTime> DatFechaModifica
        {
            get => _DatFechaModifica;
            set => this.SetProperty(ref _DatFechaModifica, value, "DatFechaModifica");
        }

        public System.Nullable<int> IntDiasGraciaAntesDeCorte
        {
            get => _IntDiasGraciaAntesDeCorte;
            set => this.SetProperty(ref _IntDiasGraciaAntesDeCorte, value, "IntDiasGraciaAntesDeCorte");
        }

        public System.Nullable<int> IntVencimientosParaSuspension
        {
            get => _IntVencimientosParaSuspension;
            set => this.SetProperty(ref _IntVencimientosParaSuspension, value, "IntVencimientosParaSuspension");
        }

        public System.Nullable<int> IntVencimientosParaCorteDefinitivo
        {
            get => _IntVencimientosParaCorteDefinitivo;
            set => this.SetProperty(ref _IntVencimientosParaCorteDefinitivo, value, "IntVencimientosParaCorteDefinitivo");
        }

        public bool BitTipoUsuarioSistema
        {
            get => _BitTipoUsuarioSistema;
            set => this.SetProperty(ref _BitTipoUsuarioSistema, value, "BitTipoUsuarioSistema");
        }

        public System.Nullable<int> IntIdServicioConexion
        {
            get => _IntIdServicioConexion;
            set => this.SetProperty(ref _IntIdServicioConexion, value, "IntIdServicioConexion");
        }

        public System.Nullable<int> IntIdServicioDesconexion
        {
            get => _IntIdServicioDesconexion;
            set => this.SetProperty(ref _IntIdServicioDesconexion, value, "IntIdServicioDesconexion");
        }

        public System.Nullable<int> IntIdServicioReconexion
        {
            get => _IntIdServicioReconexion;
            set => this.SetProperty(ref _IntIdServicioReconexion, value, "IntIdServicioReconexion");
        }

        public System.Nullable<int> IntIdServicioTerminacion
        {
            get => _IntIdServicioTerminacion;
            set => this.SetProperty(ref _IntIdServicioTerminacion, value, "IntIdServicioTerminacion");
        }

        public string IntIdArchivo
        {
            get => _IntIdArchivo;
            set => this.SetProperty(ref _IntIdArchivo, value, "IntIdArchivo");
        }

        public string IntIdArchivoAdicional
        {
            get => _IntIdArchivoAdicional;
            set => this.SetProperty(ref _IntIdArchivoAdicional, value, "IntIdArchivoAdicional");
        }

        public bool BitAsociadoAcopio
        {
            get => _BitAsociadoAcopio;
            set => this.SetProperty(ref _BitAsociadoAcopio, value, "BitAsociadoAcopio");
        }

        public System.Nullable<int> IdTipoServicio
        {
            get => _IdTipoServicio;
            set => this.SetProperty(ref _IdTipoServicio, value, "IdTipoServicio");
        }

        public System.Nullable<int> IntIdTipoDocumento
        {
            get => _IntIdTipoDocumento;
            set => this.SetProperty(ref _IntIdTipoDocumento, value, "IntIdTipoDocumento");
        }

        public int MesesGratis
        {
            get => _MesesGratis;
            set => this.SetProperty(ref _MesesGratis, value, "MesesGratis");
        }

        /// <summary>
        /// ObservableCollection raises CollectionChanged on Add, Remove and Clear. Swapping the
        /// whole list goes through this setter instead, so observers attached to the old list are
        /// not moved to the new one.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_Contratos>
            Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => this.SetProperty(ref _Merlin_Contratos, value, "Merlin_Contratos");
        }

        /// <summary>
        /// Ignored by sqlite-net, so items added here are not saved by writing this row. Other code
        /// has to save them.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<
            Merlin_Configuracion_CBC> Merlin_Configuracion_CBC
        {
            get => _Merlin_Configuracion_CBC;
            set => this.SetProperty(ref _Merlin_Configuracion_CBC, value, "Merlin_Configuracion_CBC");
        }

        /// <summary>
        /// These four properties share one type but are independent, and nothing in this class
        /// links any of them to the nullable IntIdServicio values.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_ServiciosEfectuados_Tipos Merlin_ServiciosEfectuados_Tipos
        {
            get => _Merlin_ServiciosEfectuados_Tipos;
            set => this.SetProperty(ref _Merlin_ServiciosEfectuados_Tipos, value, "Merlin_ServiciosEfectuados_Tipos");
        }

        [SQLite.IgnoreAttribute()]
        public virtual Merlin_ServiciosEfectuados_Tipos Merlin_ServiciosEfectuados_Tipos1
        {
            get => _Merlin_ServiciosEfectuados_Tipos1;
            set => this.SetProperty(ref _Merlin_ServiciosEfectuados_Tipos1, value, "Merlin_ServiciosEfectuados_Tipos1");
        }

        [SQLite.IgnoreAttribute()]
        public virtual Merlin_ServiciosEfectuados_Tipos Merlin_ServiciosEfectuados_Tipos2
        {
            get => _Merlin_ServiciosEfectuados_Tipos2;
            set => this.SetProperty(ref _Merlin_ServiciosEfectuados_Tipos2, value, "Merlin_ServiciosEfectuados_Tipos2");
        }

        [SQLite.IgnoreAttribute()]
        public virtual Merlin_ServiciosEfectuados_Tipos Merlin_ServiciosEfectuados_Tipos3
        {
            get => _Merlin_ServiciosEfectuados_Tipos3;
            set => this.SetProperty(ref _Merlin_ServiciosEfectuados_Tipos3, value, "Merlin_ServiciosEfectuados_Tipos3");
        }

        /// <summary>
        /// Assigning this object does not change IdTipoServicio, and changing IdTipoServicio does
        /// not change this object.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_ESP_TipoServicio EvvaRex_ESP_TipoServicio
        {
            get => _EvvaRex_ESP_TipoServicio;
            set => this.SetProperty(ref _EvvaRex_ESP_TipoServicio, value, "EvvaRex_ESP_TipoServicio");
        }
    }

    /// <summary>
    /// Describes a cartera kind with three string codes, a short IntVisible and a description. It
    /// also holds an unmapped collection of Merlin_MovimientosCxC.
    /// </summary>
    public class Merlin_TiposDeCartera : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// Starts the movement list empty rather than null, so a new instance can take Add calls
        /// straight away.
        /// </summary>
        public Merlin_TiposDeCartera()
        {
            this.Merlin_MovimientosCxC =
                new System.Collections.ObjectModel.ObservableCollection<
                    Merlin_MovimientosCxC>();
        }

        private string _StrTipoCartera;

        private string _StrSubTipoCartera;

        private string _StrCodigoCartera;

        /// <summary>
        /// Stored as a short, not a bool, so any value from -32768 to 32767 is accepted. This class
        /// does not treat any value as true or false.
        /// </summary>
        private short _IntVisible;

        private string _StrDescripcion;

        private System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientosCxC>
            _Merlin_MovimientosCxC;

        public string StrTipoCartera
        {
            get => _StrTipoCartera;
            set => this.SetProperty(ref _StrTipoCartera, value, "StrTipoCartera");
        }

        public string StrSubTipoCartera
        {
            get => _StrSubTipoCartera;
            set => this.SetProperty(ref _StrSubTipoCartera, value, "StrSubTipoCartera");
        }

        public string StrCodigoCartera
        {
            get => _StrCodigoCartera;
            set => this.SetProperty(ref _StrCodigoCartera, value, "StrCodigoCartera");
        }

        public short IntVisible
        {
            get => _IntVisible;
            set => this.SetProperty(ref _IntVisible, value, "IntVisible");
        }

        public string StrDescripcion
        {
            get => _StrDescripcion;
            set => this.SetProperty(ref _StrDescripcion, value, "StrDescripcion");
        }

        /// <summary>
        /// Left out of table mapping, so this list is empty after a row loads unless other code
        /// fills it.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientosCxC>
            Merlin_MovimientosCxC
        {
            get => _Merlin_MovimientosCxC;
            set => this.SetProperty(ref _Merlin_MovimientosCxC, value, "Merlin_MovimientosCxC");
        }
    }

    /// <summary>
    /// Stores one resolution: codes, texts, an issue date, an optional expiry, a decimal
    /// consecutive range, two flags and an int TipoResolucion. It is linked to one
    /// Merlin_TiposDocumentos_TiposDeResoluciones and to many
    /// Merlin_TiposDocumentos_Resoluciones_x_Documento records.
    /// </summary>
    public class Merlin_TiposDocumentos_Resoluciones :
        EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// Creates the per-document link list, so a fresh resolution can collect link records
        /// before anything is saved.
        /// </summary>
        public Merlin_TiposDocumentos_Resoluciones()
        {
            this.Merlin_TiposDocumentos_Resoluciones_x_Documento =
                new System.Collections.ObjectModel.ObservableCollection<
                    Merlin_TiposDocumentos_Resoluciones_x_Documento>();
        }

        private int _IntIdResolucion;

        private string _StrCodigoAutorizacion;

        private string _StrResolucion;

        private System.DateTime _DatFechaResolucion;

        /// <summary>
        /// The start and end of the consecutive range are stored as independent decimals. For
        /// example, 1 and 5000 are kept exactly as assigned, and nothing in this class compares the
        /// two.
        /// </summary>
        private decimal _NumConsecutivoInicialResolucion;

        private decimal _NumConsecutivoFinalResolucion;

        /// <summary>
        /// BitActiva and BitObsoleta are separate flags, so all four combinations of true and false
        /// can be stored. Both default to false.
        /// </summary>
        private bool _BitActiva;

        private bool _BitObsoleta;

        /// <summary>
        /// Nullable, so null stands for "no expiry recorded", while DatFechaResolucion above always
        /// holds some value.
        /// </summary>
        private System.Nullable<System.DateTime> _DatFechaCaducidad;

        /// <summary>
        /// Kept apart from the Merlin_TiposDocumentos_TiposDeResoluciones object. Setting one does
        /// not update the other.
        /// </summary>
        private int _TipoResolucion;

        private string _TextoResolucion;

        /// <summary>
        /// Held as a plain string that defaults to null. This class does not transform it or check
        /// its format.
        /// </summary>
        private string _ClaveTecnica;

        private Merlin_TiposDocumentos_TiposDeResoluciones
            _Merlin_TiposDocumentos_TiposDeResoluciones;

        private System.Collections.ObjectModel.ObservableCollection<
            Merlin_TiposDocumentos_Resoluciones_x_Documento>
            _Merlin_TiposDocumentos_Resoluciones_x_Documento;

        public int IntIdResolucion
        {
            get => _IntIdResolucion;
            set => this.SetProperty(ref _IntIdResolucion, value, "IntIdResolucion");
        }

        public string StrCodigoAutorizacion
        {
            get => _StrCodigoAutorizacion;
            set => this.SetProperty(ref _StrCodigoAutorizacion, value, "StrCodigoAutorizacion");
        }

        public string StrResolucion
        {
            get => _StrResolucion;
            set => this.SetProperty(ref _StrResolucion, value, "StrResolucion");
        }

        public System.DateTime DatFechaResolucion
        {
            get => _DatFechaResolucion;
            set => this.SetProperty(ref _DatFechaResolucion, value, "DatFechaResolucion");
        }

        public decimal NumConsecutivoInicialResolucion
        {
            get => _NumConsecutivoInicialResolucion;
            set => this.SetProperty(ref _NumConsecutivoInicialResolucion, value, "NumConsecutivoInicialResolucion");
        }

        public decimal NumConsecutivoFinalResolucion
        {
            get => _NumConsecutivoFinalResolucion;
            set => this.SetProperty(ref _NumConsecutivoFinalResolucion, value, "NumConsecutivoFinalResolucion");
        }

        public bool BitActiva
        {
            get => _BitActiva;
            set => this.SetProperty(ref _BitActiva, value, "BitActiva");
        }

        public bool BitObsoleta
        {
            get => _BitObsoleta;
            set => this.SetProperty(ref _BitObsoleta, value, "BitObsoleta");
        }

        public System.Nullable<System.DateTime> DatFechaCaducidad
        {
            get => _DatFechaCaducidad;
            set => this.SetProperty(ref _DatFechaCaducidad, value, "DatFechaCaducidad");
        }

        public int TipoResolucion
        {
            get => _TipoResolucion;
            set => this.SetProperty(ref _TipoResolucion, value, "TipoResolucion");
        }

        public string TextoResolucion
        {
            get => _TextoResolucion;
            set => this.SetProperty(ref _TextoResolucion, value, "TextoResolucion");
        }

        public string ClaveTecnica
        {
            get => _ClaveTecnica;
            set => this.SetProperty(ref _ClaveTecnica, value, "ClaveTecnica");
        }

        /// <summary>
        /// The single parent type on the "one" side. The matching collection on
        /// Merlin_TiposDocumentos_TiposDeResoluciones is also unmapped, and adding this object
        /// there does not set this property.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_TiposDocumentos_TiposDeResoluciones
            Merlin_TiposDocumentos_TiposDeResoluciones
        {
            get => _Merlin_TiposDocumentos_TiposDeResoluciones;
            set => this.SetProperty(ref _Merlin_TiposDocumentos_TiposDeResoluciones, value, "Merlin_TiposDocumentos_TiposDeResoluciones");
        }

        /// <summary>
        /// Not persisted with the resolution. Each element is a
        /// Merlin_TiposDocumentos_Resoluciones_x_Documento whose own ids have to be set for it to
        /// refer back to this resolution.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<
            Merlin_TiposDocumentos_Resoluciones_x_Documento>
            Merlin_TiposDocumentos_Resoluciones_x_Documento
        {
            get => _Merlin_TiposDocumentos_Resoluciones_x_Documento;
            set => this.SetProperty(ref _Merlin_TiposDocumentos_Resoluciones_x_Documento, value, "Merlin_TiposDocumentos_Resoluciones_x_Documento");
        }
    }

    /// <summary>
    /// Link record with four int columns and two unmapped related objects. The ids and the objects
    /// are set independently.
    /// </summary>
    public class Merlin_TiposDocumentos_Resoluciones_x_Documento :
        EvvaRex.Modelos.Shared.Base.BaseModel
    {
        private int _IntIdDocumento;

        private int _IntIdResolucion;

        /// <summary>
        /// An int that defaults to 0, so records created without an explicit IntOrden all share the
        /// same value.
        /// </summary>
        private int _IntOrden;

        /// <summary>
        /// Part of the stored row alongside the document and resolution ids. This class does not
        /// derive it from either related object.
        /// </summary>
        private int _IntIdEmpresa;

        private Merlin_TiposDocumentos _Merlin_TiposDocumentos;

        private Merlin_TiposDocumentos_Resoluciones _Merlin_TiposDocumentos_Resoluciones;

        public int IntIdDocumento
        {
            get => _IntIdDocumento;
            set => this.SetProperty(ref _IntIdDocumento, value, "IntIdDocumento");
        }

        public int IntIdResolucion
        {
            get => _IntIdResolucion;
            set => this.SetProperty(ref _IntIdResolucion, value, "IntIdResolucion");
        }

        public int IntOrden
        {
            get => _IntOrden;
            set => this.SetProperty(ref _IntOrden, value, "IntOrden");
        }

        public int IntIdEmpresa
        {
            get => _IntIdEmpresa;
            set => this.SetProperty(ref _IntIdEmpresa, value, "IntIdEmpresa");
        }

        /// <summary>
        /// Assigning the document object leaves IntIdDocumento unchanged, so callers set both when
        /// they build a link.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_TiposDocumentos Merlin_TiposDocumentos
        {
            get => _Merlin_TiposDocumentos;
            set => this.SetProperty(ref _Merlin_TiposDocumentos, value, "Merlin_TiposDocumentos");
        }

        /// <summary>
        /// Same rule as the document object: IntIdResolucion is not updated when this reference
        /// changes.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_TiposDocumentos_Resoluciones
            Merlin_TiposDocumentos_Resoluciones
        {
            get => _Merlin_TiposDocumentos_Resoluciones;
            set => this.SetProperty(ref _Merlin_TiposDocumentos_Resoluciones, value, "Merlin_TiposDocumentos_Resoluciones");
        }
    }

    /// <summary>
    /// Describes a resolution type: an int Id, a description, default text, a FormatoObligatorio
    /// string and a DocumentoElectronico flag. It also holds the unmapped list of resolutions of
    /// this type.
    /// </summary>
    public class Merlin_TiposDocumentos_TiposDeResoluciones :
        EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// Starts the resolution list empty, so callers can add without checking for null.
        /// </summary>
        public Merlin_TiposDocumentos_TiposDeResoluciones()
        {
            this.Merlin_TiposDocumentos_Resoluciones =
                new System.Collections.ObjectModel.ObservableCollection<
                    Merlin_TiposDocumentos_Resoluciones>();
        }

        private int _Id;

        private string _Descripcion;

        /// <summary>
        /// Exists alongside the TextoResolucion on each resolution. This class does not copy it
        /// into them.
        /// </summary>
        private string _TextoResolucion;

        /// <summary>
        /// Typed as string, not bool, so it defaults to null and any text can be assigned.
        /// </summary>
        private string _FormatoObligatorio;

        private bool _DocumentoElectronico;

        private System.Collections.ObjectModel.ObservableCollection<
            Merlin_TiposDocumentos_Resoluciones> _Merlin_TiposDocumentos_Resoluciones;

        public int Id
        {
            get => _Id;
            set => this.SetProperty(ref _Id, value, "Id");
        }

        public string Descripcion
        {
            get => _Descripcion;
            set => this.SetProperty(ref _Descripcion, value, "Descripcion");
        }

        public string TextoResolucion
        {
            get => _TextoResolucion;
            set => this.SetProperty(ref _TextoResolucion, value, "TextoResolucion");
        }

        public string FormatoObligatorio
        {
            get => _FormatoObligatorio;
            set => this.SetProperty(ref _FormatoObligatorio, value, "FormatoObligatorio");
        }

        public bool DocumentoElectronico
        {
            get => _DocumentoElectronico;
            set => this.SetProperty(ref _DocumentoElectronico, value, "DocumentoElectronico");
        }

        /// <summary>
        /// Parent side of the link whose child side is
        /// Merlin_TiposDocumentos_Resoluciones.Merlin_TiposDocumentos_TiposDeResoluciones. Both
        /// ends are ignored by sqlite-net and maintained by callers.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<
            Merlin_TiposDocumentos_Resoluciones> Merlin_TiposDocumentos_Resoluciones
        {
            get => _Merlin_TiposDocumentos_Resoluciones;
            set => this.SetProperty(ref _Merlin_TiposDocumentos_Resoluciones, value, "Merlin_TiposDocumentos_Resoluciones");
        }
    }

    /// <summary>
    /// Groups units of measure under an int IntIdTipoMedida with a description, creator, creation
    /// date and a BitTipoTiempo flag. It holds the units in an unmapped collection.
    /// </summary>
    public class Merlin_UnidadesDeMedida_Tipos : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// Creates the unit list up front, so a new type can receive units before it is saved.
        /// </summary>
        public Merlin_UnidadesDeMedida_Tipos()
        {
            this.Merlin_UnidadesDeMedida =
                new System.Collections.ObjectModel.ObservableCollection<
                    Merlin_UnidadesDeMedida>();
        }

        private int _IntIdTipoMedida;

        private string _StrDescripcionTipoMedida;

        private string _StrUsuarioCrea;

        /// <summary>
        /// Spelled with a lower-case c, unlike the DatFechaCrea of Merlin_TipoAsociado, and the
        /// string passed to SetProperty follows this spelling. If never set, it reads as
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime _DatFechacrea;

        private bool _BitTipoTiempo;

        private System.Collections.ObjectModel.ObservableCollection<Merlin_UnidadesDeMedida>
            _Merlin_UnidadesDeMedida;

        public int IntIdTipoMedida
        {
            get => _IntIdTipoMedida;
            set => this.SetProperty(ref _IntIdTipoMedida, value, "IntIdTipoMedida");
        }

        public string StrDescripcionTipoMedida
        {
            get => _StrDescripcionTipoMedida;
            set => this.SetProperty(ref _StrDescripcionTipoMedida, value, "StrDescripcionTipoMedida");
        }

        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => this.SetProperty(ref _StrUsuarioCrea, value, "StrUsuarioCrea");
        }

        public System.DateTime DatFechacrea
        {
            get => _DatFechacrea;
            set => this.SetProperty(ref _DatFechacrea, value, "DatFechacrea");
        }

        public bool BitTipoTiempo
        {
            get => _BitTipoTiempo;
            set => this.SetProperty(ref _BitTipoTiempo, value, "BitTipoTiempo");
        }

        /// <summary>
        /// Ignored by sqlite-net. Units added here need their own save, and replacing the list
        /// through this setter detaches any CollectionChanged handlers attached to the old one.
        /// </summary>
        [SQLite.IgnoreAttribute()]
        public virtual System.Collections.ObjectModel.ObservableCollection<Merlin_UnidadesDeMedida>
            Merlin_UnidadesDeMedida
        {
            get => _Merlin_UnidadesDeMedida;
            set => this.SetProperty(ref _Merlin_UnidadesDeMedida, value, "Merlin_UnidadesDeMedida");
        }
    }
}
