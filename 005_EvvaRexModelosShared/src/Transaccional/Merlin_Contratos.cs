/*
 * Defines one data model, Merlin_Contratos, holding a large set of scalar columns, a web of
 * related objects and child collections, and the members its tagging, image and import interfaces
 * read. Most properties keep a private backing field and write through the base class's
 * SetProperty, so assignments follow one shared path. Properties marked [SQLite.Ignore] are left
 * out of the sqlite-net table and live only in memory, while unmarked ones map to columns. The
 * constructor gives each child collection an empty ObservableCollection; single related objects,
 * Images, Etiquetas and the loaded lists start null. A few members, such as Descripcion,
 * TagIdEntidad, Groups and the classification lookup, compute their result from other state when
 * read instead of storing it.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Imagenes;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.Shared.Transaccional
{ // BEGIN NAMESPACE

/// <summary>
/// Inherits BaseModel for SetProperty and implements six interfaces. The setters in this class add
/// no checks of their own, so any value a caller assigns is handed to SetProperty as given,
/// including null for reference and collection properties and out-of-range numbers for numeric
/// ones.
/// </summary>
public class Merlin_Contratos : EvvaRex.Modelos.Shared.Base.BaseModel,
ICaptureImages, IEntity, IImportable, IPerson, IInfoContratosBasica, IEtiquetable
	
	{
        /// <summary>
        /// Backs an in-memory companion of the persisted TerceroInactivoRazon column further down.
        /// The two are separate fields, and nothing in this class copies one into the other, so
        /// code that needs them equal has to assign both.
        /// </summary>
        private string _TerceroInactivoRazonActual;

         /// <summary>
         /// Because of [SQLite.Ignore], a value set here is neither written to nor read from the
         /// sqlite-net table. After the record is reloaded from SQLite it is null again until some
         /// caller sets it.
         /// </summary>
         [SQLite.Ignore]public string TerceroInactivoRazonActual {
			get{return this._TerceroInactivoRazonActual;}
			set{ 
				this.SetProperty(ref this._TerceroInactivoRazonActual,value);
				 
            }
		}
				 /// <summary>
				 /// Has no backing field and no setter: each get reads StrNombreUsuario, so the two
				 /// can never disagree. Because there is no setter, this class raises no separate
				 /// change through SetProperty for Descripcion when StrNombreUsuario changes.
				 /// </summary>
				 [SQLite.Ignore]public string Descripcion
		{
            get
            {
                return StrNombreUsuario;
            }
        }

        /// <summary>
        /// The constructor does not initialize this field, unlike the child collections further
        /// down, so Images is null on a new instance until a caller assigns a collection. Code that
        /// adds images must check for null or assign a collection first.
        /// </summary>
        private ObservableCollection<ImageInfo> _Images;
        /// <summary>
        /// Only replacing the whole collection goes through SetProperty. Items added to or removed
        /// from the current collection do not pass through this setter; only the
        /// ObservableCollection's own change events report them.
        /// </summary>
        [SQLite.Ignore]public ObservableCollection<ImageInfo> Images
        {
            get
            {
                return _Images;
            }
            set
            {
                SetProperty(ref _Images, value);
            }
        }

        /// <summary>
        /// Read-only and built lazily. The first get creates one group described as "Imagenes" that
        /// lists three ImagenesEstandar values and caches it in _Groups. Every later get on the
        /// same instance returns that cached collection, so edits a caller makes to it stay on this
        /// object.
        /// </summary>
        [SQLite.Ignore]
        public ObservableCollection<GrupoDeImagenes> Groups
        {
            get
            {
                // With no setter and no other writer of _Groups, this branch runs at most once per
                // instance, on first access, unless something reads Groups concurrently before the
                // field is set. Each new Merlin_Contratos gets its own separate group list.
                if(_Groups == null)
                  _Groups = new ObservableCollection<GrupoDeImagenes>() {
                    new GrupoDeImagenes() { Descripcion = "Imagenes", Imagenes= new List<ImagenesEstandar>() { ImagenesEstandar.eCommerce, ImagenesEstandar.Admin, ImagenesEstandar.Apps }  }
                };
         
                return _Groups;
            }
        }

        /// <summary>
        /// Declared after the property that uses it; field order has no effect in C#. Only the
        /// Groups getter writes this field.
        /// </summary>
        private ObservableCollection<GrupoDeImagenes> _Groups;
        /// <summary>
        /// Import bookkeeping fields. They back [SQLite.Ignore] properties, so they last only as
        /// long as the object and are never loaded from the table.
        /// </summary>
        private ImportOperations _ImportOperation;
        private bool _Existe;
        private Guid _ImportId;
        private Guid _ImportIdParent;
        /// <summary>
        /// Holds an ImportOperations value that starts at the enum's zero value until assigned.
        /// Nothing in this class changes it on its own.
        /// </summary>
        [SQLite.Ignore]public ImportOperations ImportOperation
        {
            get { return _ImportOperation; }
            set { SetProperty(ref _ImportOperation, value); }
        }

        /// <summary>
        /// Starts false on construction, and nothing in this class sets it. It reflects only what
        /// the code that builds or imports the object assigns.
        /// </summary>
        [SQLite.Ignore] public bool Existe
        {
            get
            {
                return _Existe;
            }
            set
            {

                SetProperty(ref _Existe, value);
            }
        }
        /// <summary>
        /// ImportId and ImportIdParent are two independent Guids. This class does not relate
        /// ImportIdParent to any other instance's ImportId, so any parent-child pairing between
        /// imported records has to be kept by whoever assigns them.
        /// </summary>
        [SQLite.Ignore] public Guid ImportId
        {
            get
            {
                return _ImportId;
            }
            set
            {

                SetProperty(ref _ImportId, value);
            }
        }

        [SQLite.Ignore] public Guid ImportIdParent
        {
            get
            {
                return _ImportIdParent;
            }
            set
            {

                SetProperty(ref _ImportIdParent, value);
            }
        }

        /// <summary>
        /// An in-memory flag only. It is separate from the persisted BitParent and
        /// NumIdTerceroParent columns, and nothing here derives any of the three from the others.
        /// </summary>
        private bool _EsSucursal;
        [SQLite.Ignore] public bool EsSucursal
        {
            get
            {
                return _EsSucursal;
            }
            set
            {

                SetProperty(ref _EsSucursal, value);
            }
        }

        /// <summary>
        /// A plain string held only in memory. This class puts no format on it and does not check
        /// it against the Merlin_CBC_Contrato collection.
        /// </summary>
        private string _ListaItemsCBC;
        [SQLite.Ignore] public string ListaItemsCBC { get { return _ListaItemsCBC; } set { SetProperty(ref _ListaItemsCBC,value); } }

        /// <summary>
        /// FechaNacimiento, RHSanguineo and IntIdSexo are all [SQLite.Ignore]. Unlike PrimerNombre
        /// and the other name columns further down, they are not stored in this record's table, so
        /// a value set here does not survive a save and reload through sqlite-net.
        /// </summary>
        private DateTime? _FechaNacimiento;
        [SQLite.Ignore]public DateTime? FechaNacimiento
        {
            get{return _FechaNacimiento;}
            set{ SetProperty(ref _FechaNacimiento,value); }
        }

        private string _RHSanguineo;
        [SQLite.Ignore]public string RHSanguineo
        {
            get{return _RHSanguineo;}
            set{ SetProperty(ref _RHSanguineo,value); }
        }

        /// <summary>
        /// An int that defaults to 0 when unassigned. A 0 here cannot be told apart from an
        /// explicitly assigned 0.
        /// </summary>
        private int _IntIdSexo;
        [SQLite.Ignore]public int IntIdSexo
        {
            get{return _IntIdSexo;}
            set{ SetProperty(ref _IntIdSexo,value); }
        }
    /// <summary>
    /// Gives each collection-typed property in the Child Properties region an empty
    /// ObservableCollection, so callers can Add right after construction without a null check. Each
    /// assignment runs through the property setter and therefore through SetProperty. A new
    /// collection property added to that region needs its own line here, or it will start null.
    /// </summary>
    public Merlin_Contratos()
        {
            	 this.Merlin_MovimientoDocumentos_Pedidos_Enc = new ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc>();
             	 this.Merlin_MovimientosCxC = new ObservableCollection<Merlin_MovimientosCxC>();
             	 this.Merlin_NM_NovedadesxConceptosNomina = new ObservableCollection<Merlin_NM_NovedadesxConceptosNomina>();
             	 this.Merlin_Terceros_TurnosxTercero = new ObservableCollection<Merlin_Terceros_TurnosxTercero>();
             	 this.Merlin_Nm_TurnosTrabajados = new ObservableCollection<Merlin_Nm_TurnosTrabajados>();
                 // Several properties share this element type: five here, plus
                 // Merlin_MovimientoDocumentosFacturacion_Enc31 further down. Each gets its own
                 // instance, so an item added to one never appears in another.
                 this.Merlin_MovimientoDocumentosFacturacion_Enc = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
                 this.Merlin_MovimientoDocumentosFacturacion_Enc1 = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
                 this.Merlin_MovimientoDocumentosFacturacion_Enc2 = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
                 this.Merlin_MovimientoDocumentosFacturacion_Enc3 = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
                 this.Merlin_MovimientoDocumentosFacturacion_EncShipTo = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
             	 this.Merlin_Terceros_Documentos_Informes = new ObservableCollection<Merlin_Terceros_Documentos_Informes>();
                 // Only the collection form is created here. The single-object Merlin_INV_Bodegas
                 // and Merlin_INV_BodegaCompras references of the same element type stay null.
                 this.Merlin_INV_Bodegas2 = new System.Collections.ObjectModel.ObservableCollection<Merlin_INV_Bodegas>();
             	 this.Merlin_Terceros_Tipos_de_Retencion = new ObservableCollection<Merlin_Terceros_Tipos_de_Retencion>();
             	 this.EvvaRex_NM_Contratos = new ObservableCollection<EvvaRex_NM_Contratos>();
             	 this.EvvaRex_NM_Novedades = new ObservableCollection<EvvaRex_NM_Novedades>();
                 this.Merlin_MovimientoDocumentosFacturacion_Enc31 = new System.Collections.ObjectModel.ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
             	 this.EvvaRex_Terceros_OtrasDirecciones = new ObservableCollection<EvvaRex_Terceros_OtrasDirecciones>();
             	 this.Acopio_Recogidas = new ObservableCollection<Acopio_Recogidas>();
             	 this.Merlin_BR_Mesas = new ObservableCollection<Merlin_BR_Mesas>();
                 // Three separate collections of EvvaRex_Hotel_horarios. They share no instance,
                 // so code must pick the right one by name.
                 this.EvvaRex_Hotel_horarios = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Hotel_horarios>();
                 this.EvvaRex_Hotel_horarios1 = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Hotel_horarios>();
                 this.EvvaRex_Hotel_horarios2 = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Hotel_horarios>();
             	 this.EvvaRex_Hotel_RegistroHuesped_Detalle = new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>();
                 this.EvvaRex_Predios = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Predios>();
                 this.Merlin_ServiciosEfectuados = new System.Collections.ObjectModel.ObservableCollection<Merlin_ServiciosEfectuados>();
             	 this.EvvaRex_Cartera_Saldos = new ObservableCollection<EvvaRex_Cartera_Saldos>();
             	 this.EvvaRex_Cartera_Saldos1 = new ObservableCollection<EvvaRex_Cartera_Saldos>();
             	 this.Merlin_CBC_Contrato = new ObservableCollection<Merlin_CBC_Contrato>();
             	 // Four independent EvvaRex_Cust_CompraVentaGanado collections. Which one an item
             	 // belongs in is decided by the code that fills them, not by this class.
             	 this.EvvaRex_Cust_CompraVentaGanado = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
             	 this.EvvaRex_Cust_CompraVentaGanado1 = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
             	 this.EvvaRex_Cust_CompraVentaGanado2 = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
             	 this.EvvaRex_Cust_CompraVentaGanado3 = new ObservableCollection<EvvaRex_Cust_CompraVentaGanado>();
                 // Five independent Merlin_Movimientos_GuiaTpte collections, each created empty.
                 // Emptying or replacing one leaves the others untouched.
                 this.Merlin_Movimientos_GuiaTpte = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_GuiaTpte>();
                 this.Merlin_Movimientos_GuiaTpte1 = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_GuiaTpte>();
                 this.Merlin_Movimientos_GuiaTpte2 = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_GuiaTpte>();
                 this.Merlin_Movimientos_GuiaTpte3 = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_GuiaTpte>();
                 this.Merlin_Movimientos_GuiaTpte4 = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_GuiaTpte>();
             	 this.Merlin_Movimientos_Novedades_Empaques = new ObservableCollection<Merlin_Movimientos_Novedades_Empaques>();
             	 this.Merlin_Terceros_OtrosContactos = new ObservableCollection<Merlin_Terceros_OtrosContactos>();
                 this.Merlin_vehiculos_MaestroVehiculos = new System.Collections.ObjectModel.ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
                 this.Merlin_vehiculos_MaestroVehiculos1 = new System.Collections.ObjectModel.ObservableCollection<Merlin_vehiculos_MaestroVehiculos>();
             	 this.EvvaRex_FACE_SetPruebas = new ObservableCollection<EvvaRex_FACE_SetPruebas>();
             	 this.EvvaRex_HistorialEstadosContratos = new ObservableCollection<EvvaRex_HistorialEstadosContratos>();
             	 this.EvvaRex_inv_MaestroLotes = new ObservableCollection<EvvaRex_inv_MaestroLotes>();
             	 this.Merlin_Terceros_TitulosProfesionales = new ObservableCollection<Merlin_Terceros_TitulosProfesionales>();
             	 this.Merlin_Contratos_ShippingInfo = new ObservableCollection<Merlin_Contratos_ShippingInfo>();
             	 this.Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
                 // Merlin_Citas_Encabezado and Merlin_Citas_Encabezado1 are distinct empty
                 // collections of the same type.
                 this.Merlin_Citas_Encabezado = new ObservableCollection<Merlin_Citas_Encabezado>();
                 this.Merlin_Citas_Encabezado1 = new ObservableCollection<Merlin_Citas_Encabezado>();
             	 this.EvvaRex_Salud_Contratos = new ObservableCollection<EvvaRex_Salud_Contratos>();
             	 // Merlin_Movimientos here and Merlin_Movimientos1 a few lines down are separate
             	 // empty collections of the same element type.
             	 this.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
             	 this.EvvaRex_TagsXTercero = new ObservableCollection<EvvaRex_TagsXTercero>();
             	 this.Merlin_ProyeccionPagos = new ObservableCollection<Merlin_ProyeccionPagos>();
             	 this.Segu_Usuarios_PropiedadesExtendidas = new ObservableCollection<Segu_Usuarios_PropiedadesExtendidas>();
             	 this.Merlin_Movimientos1 = new ObservableCollection<Merlin_Movimientos>();
             	 this.Merlin_ParametrosEmpresa_Estaciones = new ObservableCollection<Merlin_ParametrosEmpresa_Estaciones>();
             	 // The last collection created. The constructor does no other work, so every
             	 // scalar property keeps its type's default (0, false or null) until assigned.
             	 this.Merlin_vet_pacientes = new ObservableCollection<Merlin_vet_pacientes>();

        }

        	/// <summary>
        	/// Persisted columns begin here. None of the properties from IntIdempresa down to
        	/// ColaboradorCargo carry [SQLite.Ignore], so sqlite-net maps each one to a column
        	/// named, by default, after the property.
        	/// </summary>
        	private int _IntIdempresa;

        public int IntIdempresa
        {
			get { return _IntIdempresa; }
			set { SetProperty(ref _IntIdempresa, value); }
		}
        
        private bool _BitContratoNuevo;

        /// <summary>
        /// A bool column that defaults to false. Nothing in this class sets it or
        /// BitContratoCreado, so the two flags are independent and may hold any combination.
        /// </summary>
        public bool BitContratoNuevo
        {
			get { return _BitContratoNuevo; }
			set { SetProperty(ref _BitContratoNuevo, value); }
		}
        
        /// <summary>
        /// The decimal that TagIdEntidad returns and that KeyName names. It is 0m on a new instance
        /// until assigned, so TagIdEntidad also returns a boxed 0m at that point.
        /// </summary>
        private decimal _NumIdContrato;

        public decimal NumIdContrato
        {
			get { return _NumIdContrato; }
			set { SetProperty(ref _NumIdContrato, value); }
		}
        
        /// <summary>
        /// Kept separately from NumIdContrato. This class never derives one from the other.
        /// </summary>
        private decimal _NumContratoNumero;

        public decimal NumContratoNumero
        {
			get { return _NumContratoNumero; }
			set { SetProperty(ref _NumContratoNumero, value); }
		}
        
        private string _StrNitUsuario;

        public string StrNitUsuario
        {
			get { return _StrNitUsuario; }
			set { SetProperty(ref _StrNitUsuario, value); }
		}
        
        /// <summary>
        /// Read by both Descripcion and DescripcionEntidad, so a null or empty name here makes both
        /// of them return the same null or empty value.
        /// </summary>
        private string _StrNombreUsuario;

        public string StrNombreUsuario
        {
			get { return _StrNombreUsuario; }
			set { SetProperty(ref _StrNombreUsuario, value); }
		}
        
        private decimal _NumIdSector;

        public decimal NumIdSector
        {
			get { return _NumIdSector; }
			set { SetProperty(ref _NumIdSector, value); }
		}
        
        private string _StrDireccion;

        public string StrDireccion
        {
			get { return _StrDireccion; }
			set { SetProperty(ref _StrDireccion, value); }
		}
        
        private int _IntCantidadEquipos;

        public int IntCantidadEquipos
        {
			get { return _IntCantidadEquipos; }
			set { SetProperty(ref _IntCantidadEquipos, value); }
		}
        
        /// <summary>
        /// Typed decimal even though its name starts with Int. An explicit cast to int drops any
        /// fractional part and throws OverflowException for values outside int's range.
        /// </summary>
        private decimal _IntIdAmplificador;

        public decimal IntIdAmplificador
        {
			get { return _IntIdAmplificador; }
			set { SetProperty(ref _IntIdAmplificador, value); }
		}
        
        private int _IntTipoAsociado;

        public int IntTipoAsociado
        {
			get { return _IntTipoAsociado; }
			set { SetProperty(ref _IntTipoAsociado, value); }
		}
        
        private int _IntIdListaPrecios;

        public int IntIdListaPrecios
        {
			get { return _IntIdListaPrecios; }
			set { SetProperty(ref _IntIdListaPrecios, value); }
		}
        
        /// <summary>
        /// Nullable, so null stands for "no date assigned", which is different from
        /// DateTime.MinValue. StrFechaCrea below cannot hold null.
        /// </summary>
        private DateTime? _DatFechaInstalacion;

        public DateTime? DatFechaInstalacion
        {
			get { return _DatFechaInstalacion; }
			set { SetProperty(ref _DatFechaInstalacion, value); }
		}
        
        /// <summary>
        /// The BitEstado flags from here through BitEstadoImpreso are independent bools. This class
        /// enforces no exclusivity among them, so BitEstadoAnulado and BitEstadoTerminado, for
        /// example, can both be true. The string column EstadoContrato further down is not computed
        /// from them either.
        /// </summary>
        private bool _BitEstadoContrato;

        public bool BitEstadoContrato
        {
			get { return _BitEstadoContrato; }
			set { SetProperty(ref _BitEstadoContrato, value); }
		}
        
        private bool _BitEstadoInstalacion;

        public bool BitEstadoInstalacion
        {
			get { return _BitEstadoInstalacion; }
			set { SetProperty(ref _BitEstadoInstalacion, value); }
		}
        
        private bool _BitEstadoSuspendido;

        public bool BitEstadoSuspendido
        {
			get { return _BitEstadoSuspendido; }
			set { SetProperty(ref _BitEstadoSuspendido, value); }
		}
        
        private bool _BitEstadoAnulado;

        public bool BitEstadoAnulado
        {
			get { return _BitEstadoAnulado; }
			set { SetProperty(ref _BitEstadoAnulado, value); }
		}
        
        private bool _BitEstadoTerminado;

        public bool BitEstadoTerminado
        {
			get { return _BitEstadoTerminado; }
			set { SetProperty(ref _BitEstadoTerminado, value); }
		}
        
        private bool _BitEstadoImpreso;

        public bool BitEstadoImpreso
        {
			get { return _BitEstadoImpreso; }
			set { SetProperty(ref _BitEstadoImpreso, value); }
		}
        
        /// <summary>
        /// Typed int even though its name starts with Bit, so it can hold any int, not just 0 or 1.
        /// It is 0 on a new instance.
        /// </summary>
        private int _BitNumeroCopias;

        public int BitNumeroCopias
        {
			get { return _BitNumeroCopias; }
			set { SetProperty(ref _BitNumeroCopias, value); }
		}
        
        private bool _BitPrimerCobroGenerado;

        public bool BitPrimerCobroGenerado
        {
			get { return _BitPrimerCobroGenerado; }
			set { SetProperty(ref _BitPrimerCobroGenerado, value); }
		}
        
        private bool _BitEsplantillaCBC;

        public bool BitEsplantillaCBC
        {
			get { return _BitEsplantillaCBC; }
			set { SetProperty(ref _BitEsplantillaCBC, value); }
		}
        
        private decimal _NumCuotaInicial;

        public decimal NumCuotaInicial
        {
			get { return _NumCuotaInicial; }
			set { SetProperty(ref _NumCuotaInicial, value); }
		}
        
        private string _StrTelefono;

        public string StrTelefono
        {
			get { return _StrTelefono; }
			set { SetProperty(ref _StrTelefono, value); }
		}
        
        private string _StrEmail;

        public string StrEmail
        {
			get { return _StrEmail; }
			set { SetProperty(ref _StrEmail, value); }
		}
        
        private string _StrDireccionEstructurada;

        public string StrDireccionEstructurada
        {
			get { return _StrDireccionEstructurada; }
			set { SetProperty(ref _StrDireccionEstructurada, value); }
		}
        
        private string _StrUsuarioCrea;

        public string StrUsuarioCrea
        {
			get { return _StrUsuarioCrea; }
			set { SetProperty(ref _StrUsuarioCrea, value); }
		}
        
        /// <summary>
        /// A non-nullable DateTime even though its name starts with Str. An instance whose value is
        /// never assigned carries DateTime.MinValue and is stored with that value, not as null.
        /// </summary>
        private DateTime _StrFechaCrea;

        public DateTime StrFechaCrea
        {
			get { return _StrFechaCrea; }
			set { SetProperty(ref _StrFechaCrea, value); }
		}
        
        private string _StrUsuariomodifica;

        public string StrUsuariomodifica
        {
			get { return _StrUsuariomodifica; }
			set { SetProperty(ref _StrUsuariomodifica, value); }
		}
        
        /// <summary>
        /// Nullable, unlike StrFechaCrea. It stays null until assigned.
        /// </summary>
        private DateTime? _StrFechaModifica;

        public DateTime? StrFechaModifica
        {
			get { return _StrFechaModifica; }
			set { SetProperty(ref _StrFechaModifica, value); }
		}
        
        private int _IntPlazoPagodias;

        public int IntPlazoPagodias
        {
			get { return _IntPlazoPagodias; }
			set { SetProperty(ref _IntPlazoPagodias, value); }
		}
        
        /// <summary>
        /// The credit value and the three bool flags that follow are plain columns. This class only
        /// stores them and performs no comparison against NumCupoCredito.
        /// </summary>
        private decimal _NumCupoCredito;

        public decimal NumCupoCredito
        {
			get { return _NumCupoCredito; }
			set { SetProperty(ref _NumCupoCredito, value); }
		}
        
        private bool _BitBloquearFacturacionxCupoCredio;

        public bool BitBloquearFacturacionxCupoCredio
        {
			get { return _BitBloquearFacturacionxCupoCredio; }
			set { SetProperty(ref _BitBloquearFacturacionxCupoCredio, value); }
		}
        
        private bool _BitAdvertirCupoExcedido;

        public bool BitAdvertirCupoExcedido
        {
			get { return _BitAdvertirCupoExcedido; }
			set { SetProperty(ref _BitAdvertirCupoExcedido, value); }
		}
        
        private bool _BitBloquearPedidosxCupo;

        public bool BitBloquearPedidosxCupo
        {
			get { return _BitBloquearPedidosxCupo; }
			set { SetProperty(ref _BitBloquearPedidosxCupo, value); }
		}
        
        /// <summary>
        /// Stored exactly as given, with no range check. Nothing here fixes whether a value such as
        /// 10 or 0.10 is meant, so readers and writers must use the same scale.
        /// </summary>
        private decimal _NumPorcentajeDescuentoPieFactura;

        public decimal NumPorcentajeDescuentoPieFactura
        {
			get { return _NumPorcentajeDescuentoPieFactura; }
			set { SetProperty(ref _NumPorcentajeDescuentoPieFactura, value); }
		}
        
        private bool _BitPreguntarSiAplicaDescuento;

        public bool BitPreguntarSiAplicaDescuento
        {
			get { return _BitPreguntarSiAplicaDescuento; }
			set { SetProperty(ref _BitPreguntarSiAplicaDescuento, value); }
		}
        
        private bool _BitFijarTasaDeDescuentoEnTransaccion;

        public bool BitFijarTasaDeDescuentoEnTransaccion
        {
			get { return _BitFijarTasaDeDescuentoEnTransaccion; }
			set { SetProperty(ref _BitFijarTasaDeDescuentoEnTransaccion, value); }
		}
        
        private bool _BitEsDeclarante;

        public bool BitEsDeclarante
        {
			get { return _BitEsDeclarante; }
			set { SetProperty(ref _BitEsDeclarante, value); }
		}
        
        private string _StrNombreContacto;

        public string StrNombreContacto
        {
			get { return _StrNombreContacto; }
			set { SetProperty(ref _StrNombreContacto, value); }
		}
        
        private string _StrTelefonoContacto;

        public string StrTelefonoContacto
        {
			get { return _StrTelefonoContacto; }
			set { SetProperty(ref _StrTelefonoContacto, value); }
		}
        
        private string _StrEMailContacto;

        public string StrEMailContacto
        {
			get { return _StrEMailContacto; }
			set { SetProperty(ref _StrEMailContacto, value); }
		}
        
        private string _StrCodigoGeo;

        public string StrCodigoGeo
        {
			get { return _StrCodigoGeo; }
			set { SetProperty(ref _StrCodigoGeo, value); }
		}
        
        private int _IntIdMoneda;

        public int IntIdMoneda
        {
			get { return _IntIdMoneda; }
			set { SetProperty(ref _IntIdMoneda, value); }
		}
        
        /// <summary>
        /// The role flags BitCliente through BitOtros, together with BitPaciente, BitAseguradora
        /// and BitClientePotencial further down, are independent bools. One record may carry
        /// several roles at once or none, and nothing here requires at least one.
        /// </summary>
        private bool _BitCliente;

        public bool BitCliente
        {
			get { return _BitCliente; }
			set { SetProperty(ref _BitCliente, value); }
		}
        
        private bool _BitProveedor;

        public bool BitProveedor
        {
			get { return _BitProveedor; }
			set { SetProperty(ref _BitProveedor, value); }
		}
        
        private bool _BitEmpleado;

        public bool BitEmpleado
        {
			get { return _BitEmpleado; }
			set { SetProperty(ref _BitEmpleado, value); }
		}
        
        private bool _BitVendedor;

        public bool BitVendedor
        {
			get { return _BitVendedor; }
			set { SetProperty(ref _BitVendedor, value); }
		}
        
        private bool _BitOtros;

        public bool BitOtros
        {
			get { return _BitOtros; }
			set { SetProperty(ref _BitOtros, value); }
		}
        
        private bool _BitEsContrato;

        public bool BitEsContrato
        {
			get { return _BitEsContrato; }
			set { SetProperty(ref _BitEsContrato, value); }
		}
        
        /// <summary>
        /// A decimal column with no range check. It defaults to 0m, and this class compares it
        /// against nothing.
        /// </summary>
        private decimal _NumMinValFactAplicarDsctoComerc;

        public decimal NumMinValFactAplicarDsctoComerc
        {
			get { return _NumMinValFactAplicarDsctoComerc; }
			set { SetProperty(ref _NumMinValFactAplicarDsctoComerc, value); }
		}
        
        /// <summary>
        /// A short column kept separately from the Merlin_Terceros_Tipos_De_Identificacion object
        /// property. Assigning either one does not update the other.
        /// </summary>
        private short _IntIdTipoIdentificacion;

        public short IntIdTipoIdentificacion
        {
			get { return _IntIdTipoIdentificacion; }
			set { SetProperty(ref _IntIdTipoIdentificacion, value); }
		}
        
        private string _StrtelefonomovilContacto;

        public string StrtelefonomovilContacto
        {
			get { return _StrtelefonomovilContacto; }
			set { SetProperty(ref _StrtelefonomovilContacto, value); }
		}
        
        private string _StrTeleFonoMoviltercero;

        public string StrTeleFonoMoviltercero
        {
			get { return _StrTeleFonoMoviltercero; }
			set { SetProperty(ref _StrTeleFonoMoviltercero, value); }
		}
        
        private string _StrFaxContacto;

        public string StrFaxContacto
        {
			get { return _StrFaxContacto; }
			set { SetProperty(ref _StrFaxContacto, value); }
		}
        
        private string _StrFaxTercero;

        public string StrFaxTercero
        {
			get { return _StrFaxTercero; }
			set { SetProperty(ref _StrFaxTercero, value); }
		}
        
        private bool _BitExcentoImpuestos;

        public bool BitExcentoImpuestos
        {
			get { return _BitExcentoImpuestos; }
			set { SetProperty(ref _BitExcentoImpuestos, value); }
		}
        
        private string _StrAreaDelContacto;

        public string StrAreaDelContacto
        {
			get { return _StrAreaDelContacto; }
			set { SetProperty(ref _StrAreaDelContacto, value); }
		}
        
        private bool _BitParent;

        public bool BitParent
        {
			get { return _BitParent; }
			set { SetProperty(ref _BitParent, value); }
		}
        
        private short _IntTipoPersona;

        public short IntTipoPersona
        {
			get { return _IntTipoPersona; }
			set { SetProperty(ref _IntTipoPersona, value); }
		}
        
        /// <summary>
        /// A non-nullable decimal, so it cannot hold null, and an unassigned instance carries 0m.
        /// BitParent is stored separately rather than computed from this value.
        /// </summary>
        private decimal _NumIdTerceroParent;

        public decimal NumIdTerceroParent
        {
			get { return _NumIdTerceroParent; }
			set { SetProperty(ref _NumIdTerceroParent, value); }
		}
        
        /// <summary>
        /// The Prov-suffixed properties from here through IntIdmedioPagoProv are nullable, unlike
        /// IntIdMoneda, IntPlazoPagodias, NumCupoCredito and BitAdvertirCupoExcedido above. They
        /// can therefore record "not set" as null instead of 0 or false. Readers need .HasValue or
        /// ?? before using them.
        /// </summary>
        private int? _IntIdMonedaProv;

        public int? IntIdMonedaProv
        {
			get { return _IntIdMonedaProv; }
			set { SetProperty(ref _IntIdMonedaProv, value); }
		}
        
        private int? _IntPlazoPagodiasProv;

        public int? IntPlazoPagodiasProv
        {
			get { return _IntPlazoPagodiasProv; }
			set { SetProperty(ref _IntPlazoPagodiasProv, value); }
		}
        
        private decimal? _NumCupoCreditoProv;

        public decimal? NumCupoCreditoProv
        {
			get { return _NumCupoCreditoProv; }
			set { SetProperty(ref _NumCupoCreditoProv, value); }
		}
        
        /// <summary>
        /// A bool? has three states: true, false and null. A check such as "if (x == true)" treats
        /// null the same as false, while "x != false" treats null as true.
        /// </summary>
        private bool? _BitAdvertirCupoExcedidoProv;

        public bool? BitAdvertirCupoExcedidoProv
        {
			get { return _BitAdvertirCupoExcedidoProv; }
			set { SetProperty(ref _BitAdvertirCupoExcedidoProv, value); }
		}
        
        private decimal? _NumPorcentajeDescuentoFinancieroProv;

        public decimal? NumPorcentajeDescuentoFinancieroProv
        {
			get { return _NumPorcentajeDescuentoFinancieroProv; }
			set { SetProperty(ref _NumPorcentajeDescuentoFinancieroProv, value); }
		}
        
        private bool? _BitAplicarRetencionesProv;

        public bool? BitAplicarRetencionesProv
        {
			get { return _BitAplicarRetencionesProv; }
			set { SetProperty(ref _BitAplicarRetencionesProv, value); }
		}
        
        private int? _IntIdEntidaFinancieraProv;

        public int? IntIdEntidaFinancieraProv
        {
			get { return _IntIdEntidaFinancieraProv; }
			set { SetProperty(ref _IntIdEntidaFinancieraProv, value); }
		}
        
        private string _StrCuentaBancariaProv;

        public string StrCuentaBancariaProv
        {
			get { return _StrCuentaBancariaProv; }
			set { SetProperty(ref _StrCuentaBancariaProv, value); }
		}
        
        private string _StrCuentaBancariaNombreProv;

        public string StrCuentaBancariaNombreProv
        {
			get { return _StrCuentaBancariaNombreProv; }
			set { SetProperty(ref _StrCuentaBancariaNombreProv, value); }
		}
        
        private int? _IntIdmedioPagoProv;

        public int? IntIdmedioPagoProv
        {
			get { return _IntIdmedioPagoProv; }
			set { SetProperty(ref _IntIdmedioPagoProv, value); }
		}
        
        /// <summary>
        /// NumIdTerceroVendedor, NumIdTerceroTransportador and NumIdTerceroSocioNegocios are stored
        /// as bare decimal? ids. This class has no object property that is resolved from them.
        /// </summary>
        private decimal? _NumIdTerceroVendedor;

        public decimal? NumIdTerceroVendedor
        {
			get { return _NumIdTerceroVendedor; }
			set { SetProperty(ref _NumIdTerceroVendedor, value); }
		}
        
        private bool? _BitEnteGubernamental;

        public bool? BitEnteGubernamental
        {
			get { return _BitEnteGubernamental; }
			set { SetProperty(ref _BitEnteGubernamental, value); }
		}
        
        /// <summary>
        /// IntIdConceptoTransaccionalVentas and IntIdConceptoTransaccionalCompras are kept apart
        /// from the Merlin_ConceptosTransaccionales and Merlin_ConceptosTransaccionales1 object
        /// properties. Nothing here ties a given id to a given object or keeps them in step.
        /// </summary>
        private int? _IntIdConceptoTransaccionalVentas;

        public int? IntIdConceptoTransaccionalVentas
        {
			get { return _IntIdConceptoTransaccionalVentas; }
			set { SetProperty(ref _IntIdConceptoTransaccionalVentas, value); }
		}
        
        private int? _IntIdConceptoTransaccionalCompras;

        public int? IntIdConceptoTransaccionalCompras
        {
			get { return _IntIdConceptoTransaccionalCompras; }
			set { SetProperty(ref _IntIdConceptoTransaccionalCompras, value); }
		}
        
        private bool _BitRefAlternasCompras;

        public bool BitRefAlternasCompras
        {
			get { return _BitRefAlternasCompras; }
			set { SetProperty(ref _BitRefAlternasCompras, value); }
		}
        
        private bool _BitRefAlternasVentas;

        public bool BitRefAlternasVentas
        {
			get { return _BitRefAlternasVentas; }
			set { SetProperty(ref _BitRefAlternasVentas, value); }
		}
        
        private string _StrAliasNitTercero;

        public string StrAliasNitTercero
        {
			get { return _StrAliasNitTercero; }
			set { SetProperty(ref _StrAliasNitTercero, value); }
		}
        
        private decimal? _NumIdTerceroTransportador;

        public decimal? NumIdTerceroTransportador
        {
			get { return _NumIdTerceroTransportador; }
			set { SetProperty(ref _NumIdTerceroTransportador, value); }
		}
        
        private decimal? _NumIdTerceroSocioNegocios;

        public decimal? NumIdTerceroSocioNegocios
        {
			get { return _NumIdTerceroSocioNegocios; }
			set { SetProperty(ref _NumIdTerceroSocioNegocios, value); }
		}
        
        private string _StrCodigoDeEmpresaAsignado;

        public string StrCodigoDeEmpresaAsignado
        {
			get { return _StrCodigoDeEmpresaAsignado; }
			set { SetProperty(ref _StrCodigoDeEmpresaAsignado, value); }
		}
        
        private string _StrTipoCuentaBancaria;

        public string StrTipoCuentaBancaria
        {
			get { return _StrTipoCuentaBancaria; }
			set { SetProperty(ref _StrTipoCuentaBancaria, value); }
		}
        
        /// <summary>
        /// Stored as given. This class neither computes this value nor checks it against
        /// StrNitUsuario.
        /// </summary>
        private short? _IntDigitoVerificacion;

        public short? IntDigitoVerificacion
        {
			get { return _IntDigitoVerificacion; }
			set { SetProperty(ref _IntDigitoVerificacion, value); }
		}
        
        private string _StrDireccionFacturacion;

        public string StrDireccionFacturacion
        {
			get { return _StrDireccionFacturacion; }
			set { SetProperty(ref _StrDireccionFacturacion, value); }
		}
        
        private string _StrDireccionFacturacionEstructurada;

        public string StrDireccionFacturacionEstructurada
        {
			get { return _StrDireccionFacturacionEstructurada; }
			set { SetProperty(ref _StrDireccionFacturacionEstructurada, value); }
		}
        
        private decimal _NumTasaComision;

        public decimal NumTasaComision
        {
			get { return _NumTasaComision; }
			set { SetProperty(ref _NumTasaComision, value); }
		}
        
        private int? _IntIdListaComisiones;

        public int? IntIdListaComisiones
        {
			get { return _IntIdListaComisiones; }
			set { SetProperty(ref _IntIdListaComisiones, value); }
		}
        
        /// <summary>
        /// StrIniciales, StrSearchKey and StrSearchKeyPhoneDir are ordinary stored columns. Nothing
        /// in this class derives them from StrNombreUsuario, StrTelefono or StrDireccion, so they
        /// hold whatever was last assigned.
        /// </summary>
        private string _StrIniciales;

        public string StrIniciales
        {
			get { return _StrIniciales; }
			set { SetProperty(ref _StrIniciales, value); }
		}
        
        private string _StrSearchKey;

        public string StrSearchKey
        {
			get { return _StrSearchKey; }
			set { SetProperty(ref _StrSearchKey, value); }
		}
        
        private bool _BitEstadoTurno;

        public bool BitEstadoTurno
        {
			get { return _BitEstadoTurno; }
			set { SetProperty(ref _BitEstadoTurno, value); }
		}
        
        private decimal _NumSaldoInicialAporte;

        public decimal NumSaldoInicialAporte
        {
			get { return _NumSaldoInicialAporte; }
			set { SetProperty(ref _NumSaldoInicialAporte, value); }
		}
        
        private string _StrSearchKeyPhoneDir;

        public string StrSearchKeyPhoneDir
        {
			get { return _StrSearchKeyPhoneDir; }
			set { SetProperty(ref _StrSearchKeyPhoneDir, value); }
		}
        
        private decimal _NumTasaComisionCliente;

        public decimal NumTasaComisionCliente
        {
			get { return _NumTasaComisionCliente; }
			set { SetProperty(ref _NumTasaComisionCliente, value); }
		}

        /// <summary>
        /// Returns the same constant text for every instance. It has no setter and is not stored.
        /// </summary>
        [SQLite.Ignore]public string Titulo
        {
            get
            {
                return "Etiquetas x Tercero";

            }
        }
        /// <summary>
        /// Nullable, unlike IntIdListaPrecios above, which is a plain int. Null here means no
        /// purchase list is assigned, while IntIdListaPrecios can only fall back to 0.
        /// </summary>
        private int? _IntIdListaPreciosCompras;

        public int? IntIdListaPreciosCompras
        {
			get { return _IntIdListaPreciosCompras; }
			set { SetProperty(ref _IntIdListaPreciosCompras, value); }
		}
        
        private bool _BitParaFletesUsarMiListapreciosEnlugarDelistaDelVehiculo;

        public bool BitParaFletesUsarMiListapreciosEnlugarDelistaDelVehiculo
        {
			get { return _BitParaFletesUsarMiListapreciosEnlugarDelistaDelVehiculo; }
			set { SetProperty(ref _BitParaFletesUsarMiListapreciosEnlugarDelistaDelVehiculo, value); }
		}
        
        private decimal? _NumIdConceptoUltimoFleteUsado;

        public decimal? NumIdConceptoUltimoFleteUsado
        {
			get { return _NumIdConceptoUltimoFleteUsado; }
			set { SetProperty(ref _NumIdConceptoUltimoFleteUsado, value); }
		}
        
        private int? _IntIdUMValorSueldoBasico;

        public int? IntIdUMValorSueldoBasico
        {
			get { return _IntIdUMValorSueldoBasico; }
			set { SetProperty(ref _IntIdUMValorSueldoBasico, value); }
		}
        
        private int? _IntIdCentroDeCostos;

        public int? IntIdCentroDeCostos
        {
			get { return _IntIdCentroDeCostos; }
			set { SetProperty(ref _IntIdCentroDeCostos, value); }
		}
        
        /// <summary>
        /// A decimal column that defaults to 0m. The nullable IntIdUMValorSueldoBasico next to it
        /// is a separate column, and this class does not link the two.
        /// </summary>
        private decimal _NumValorSueldoBasico;

        public decimal NumValorSueldoBasico
        {
			get { return _NumValorSueldoBasico; }
			set { SetProperty(ref _NumValorSueldoBasico, value); }
		}
        
        private short? _IntIdCanalVentas;

        public short? IntIdCanalVentas
        {
			get { return _IntIdCanalVentas; }
			set { SetProperty(ref _IntIdCanalVentas, value); }
		}
        
        private int? _IntIdPlantillaTurnoAsociada;

        public int? IntIdPlantillaTurnoAsociada
        {
			get { return _IntIdPlantillaTurnoAsociada; }
			set { SetProperty(ref _IntIdPlantillaTurnoAsociada, value); }
		}
        
        private bool _BitLiquidarTodoTiempoTrabajadoComoOrdinario;

        public bool BitLiquidarTodoTiempoTrabajadoComoOrdinario
        {
			get { return _BitLiquidarTodoTiempoTrabajadoComoOrdinario; }
			set { SetProperty(ref _BitLiquidarTodoTiempoTrabajadoComoOrdinario, value); }
		}
        
        /// <summary>
        /// Typed int even though its name starts with Num. It is a plain column that nothing in
        /// this class counts or updates.
        /// </summary>
        private int _NumRegistrosDia;

        public int NumRegistrosDia
        {
			get { return _NumRegistrosDia; }
			set { SetProperty(ref _NumRegistrosDia, value); }
		}
        
        private int? _IntIdListaDescuentos;

        public int? IntIdListaDescuentos
        {
			get { return _IntIdListaDescuentos; }
			set { SetProperty(ref _IntIdListaDescuentos, value); }
		}
        
        private string _StrNombreComercial;

        public string StrNombreComercial
        {
			get { return _StrNombreComercial; }
			set { SetProperty(ref _StrNombreComercial, value); }
		}
        
        private bool _BitPaciente;

        public bool BitPaciente
        {
			get { return _BitPaciente; }
			set { SetProperty(ref _BitPaciente, value); }
		}
        
        private bool _BitAseguradora;

        public bool BitAseguradora
        {
			get { return _BitAseguradora; }
			set { SetProperty(ref _BitAseguradora, value); }
		}
        
        private string _StrParentesco;

        public string StrParentesco
        {
			get { return _StrParentesco; }
			set { SetProperty(ref _StrParentesco, value); }
		}
        
        private string _StrNitContacto;

        public string StrNitContacto
        {
			get { return _StrNitContacto; }
			set { SetProperty(ref _StrNitContacto, value); }
		}
        
        private string _StrDireccionContacto;

        public string StrDireccionContacto
        {
			get { return _StrDireccionContacto; }
			set { SetProperty(ref _StrDireccionContacto, value); }
		}
        
        private int? _IntIdListaPrecios_Aseguradora;

        public int? IntIdListaPrecios_Aseguradora
        {
			get { return _IntIdListaPrecios_Aseguradora; }
			set { SetProperty(ref _IntIdListaPrecios_Aseguradora, value); }
		}
        
        private bool _BitClientePotencial;

        public bool BitClientePotencial
        {
			get { return _BitClientePotencial; }
			set { SetProperty(ref _BitClientePotencial, value); }
		}
        
        /// <summary>
        /// A non-nullable short, so it cannot record "not set" and defaults to 0.
        /// </summary>
        private short _IntIdTipoGeneracionTicket;

        public short IntIdTipoGeneracionTicket
        {
			get { return _IntIdTipoGeneracionTicket; }
			set { SetProperty(ref _IntIdTipoGeneracionTicket, value); }
		}
        
        private string _StrRegistroProfesional;

        public string StrRegistroProfesional
        {
			get { return _StrRegistroProfesional; }
			set { SetProperty(ref _StrRegistroProfesional, value); }
		}
        
        /// <summary>
        /// Typed string even though its name starts with Int. It holds text like StrIdArchivoImagen
        /// and StrIdArchivo_PlantillaXml, and no numeric parsing happens here.
        /// </summary>
        private string _IntIdArchivo_Firma;

        public string IntIdArchivo_Firma
        {
			get { return _IntIdArchivo_Firma; }
			set { SetProperty(ref _IntIdArchivo_Firma, value); }
		}
        
        private string _StrIdArchivoImagen;

        public string StrIdArchivoImagen
        {
			get { return _StrIdArchivoImagen; }
			set { SetProperty(ref _StrIdArchivoImagen, value); }
		}
        
        /// <summary>
        /// A nullable decimal even though its name starts with Int.
        /// </summary>
        private decimal? _IntIdGrupoDeRegistros;

        public decimal? IntIdGrupoDeRegistros
        {
			get { return _IntIdGrupoDeRegistros; }
			set { SetProperty(ref _IntIdGrupoDeRegistros, value); }
		}
        
        private bool _BitContratoCreado;

        public bool BitContratoCreado
        {
			get { return _BitContratoCreado; }
			set { SetProperty(ref _BitContratoCreado, value); }
		}
        
        private decimal? _NumTasaComision_Recaudo;

        public decimal? NumTasaComision_Recaudo
        {
			get { return _NumTasaComision_Recaudo; }
			set { SetProperty(ref _NumTasaComision_Recaudo, value); }
		}
        
        private string _StrIdArchivo_PlantillaXml;

        public string StrIdArchivo_PlantillaXml
        {
			get { return _StrIdArchivo_PlantillaXml; }
			set { SetProperty(ref _StrIdArchivo_PlantillaXml, value); }
		}
        
        private bool _BitProveedorFacturaImpuestosIncluidos;

        public bool BitProveedorFacturaImpuestosIncluidos
        {
			get { return _BitProveedorFacturaImpuestosIncluidos; }
			set { SetProperty(ref _BitProveedorFacturaImpuestosIncluidos, value); }
		}
        
        /// <summary>
        /// SegundoNombre, PrimerApellido, SegundoApellido and PrimerNombre (declared a few
        /// properties later) are separate columns. StrNombreUsuario, which Descripcion returns, is
        /// not built from them here, so changing a name part leaves Descripcion unchanged.
        /// </summary>
        private string _SegundoNombre;

        public string SegundoNombre
        {
			get { return _SegundoNombre; }
			set { SetProperty(ref _SegundoNombre, value); }
		}
        
        private string _PrimerApellido;

        public string PrimerApellido
        {
			get { return _PrimerApellido; }
			set { SetProperty(ref _PrimerApellido, value); }
		}
        
        private string _SegundoApellido;

        public string SegundoApellido
        {
			get { return _SegundoApellido; }
			set { SetProperty(ref _SegundoApellido, value); }
		}
        
        private int? _IntIdBodega;

        public int? IntIdBodega
        {
			get { return _IntIdBodega; }
			set { SetProperty(ref _IntIdBodega, value); }
		}
        
        private string _PrimerNombre;

        public string PrimerNombre
        {
			get { return _PrimerNombre; }
			set { SetProperty(ref _PrimerNombre, value); }
		}
        
        /// <summary>
        /// ColaboradorActivo, ColaboradorIdContratoActivo and ColaboradorCargo are independent
        /// columns. Setting the flag does not require or fill the other two.
        /// </summary>
        private bool _ColaboradorActivo;

        public bool ColaboradorActivo
        {
			get { return _ColaboradorActivo; }
			set { SetProperty(ref _ColaboradorActivo, value); }
		}
        
        private string _SaludAseguradoraCodigo;

        public string SaludAseguradoraCodigo
        {
			get { return _SaludAseguradoraCodigo; }
			set { SetProperty(ref _SaludAseguradoraCodigo, value); }
		}
        
        private int? _TipoFacturacionAseguradora;

        public int? TipoFacturacionAseguradora
        {
			get { return _TipoFacturacionAseguradora; }
			set { SetProperty(ref _TipoFacturacionAseguradora, value); }
		}
        
        private int? _IntIdbodegaCompras;

        public int? IntIdbodegaCompras
        {
			get { return _IntIdbodegaCompras; }
			set { SetProperty(ref _IntIdbodegaCompras, value); }
		}
        
        /// <summary>
        /// IdTipoZonaRips, IdTipoUsuarioRips and IntIdnivelRips are bare nullable ids. The
        /// EvvaRex_Salud_TipoZonaRips and EvvaRex_Salud_TipoDeUsuario object properties further
        /// down are not synchronized with them.
        /// </summary>
        private int? _IdTipoZonaRips;

        public int? IdTipoZonaRips
        {
			get { return _IdTipoZonaRips; }
			set { SetProperty(ref _IdTipoZonaRips, value); }
		}
        
        private int? _IdTipoUsuarioRips;

        public int? IdTipoUsuarioRips
        {
			get { return _IdTipoUsuarioRips; }
			set { SetProperty(ref _IdTipoUsuarioRips, value); }
		}
        
        private int? _IntIdnivelRips;

        public int? IntIdnivelRips
        {
			get { return _IntIdnivelRips; }
			set { SetProperty(ref _IntIdnivelRips, value); }
		}
        
        /// <summary>
        /// A plain bool column. Setting it to true does not require or fill TerceroInactivoRazon,
        /// and the two can disagree, for example a reason stored while the flag is false.
        /// </summary>
        private bool _TerceroInactivo;

        public bool TerceroInactivo
        {
			get { return _TerceroInactivo; }
			set { SetProperty(ref _TerceroInactivo, value); }
		}
        
        private string _TerceroInactivoRazon;

        public string TerceroInactivoRazon
        {
			get { return _TerceroInactivoRazon; }
			set { SetProperty(ref _TerceroInactivoRazon, value); }
		}
        
        private bool _TerceroCuentasEnparticipacion;

        public bool TerceroCuentasEnparticipacion
        {
			get { return _TerceroCuentasEnparticipacion; }
			set { SetProperty(ref _TerceroCuentasEnparticipacion, value); }
		}
        
        /// <summary>
        /// Nullable and independent of TerceroCuentasEnparticipacion. A value can be stored here
        /// while that flag is false.
        /// </summary>
        private int? _IntIdDocumentoFacturaCuentasParticipacion;

        public int? IntIdDocumentoFacturaCuentasParticipacion
        {
			get { return _IntIdDocumentoFacturaCuentasParticipacion; }
			set { SetProperty(ref _IntIdDocumentoFacturaCuentasParticipacion, value); }
		}
        
        /// <summary>
        /// A bare decimal? id. The EvvaRex_PH_Inmuebles object property is not loaded or cleared
        /// when this value changes.
        /// </summary>
        private decimal? _IdInmueble;

        public decimal? IdInmueble
        {
			get { return _IdInmueble; }
			set { SetProperty(ref _IdInmueble, value); }
		}
        
        private string _ObservacionesFacturar;

        public string ObservacionesFacturar
        {
			get { return _ObservacionesFacturar; }
			set { SetProperty(ref _ObservacionesFacturar, value); }
		}
        
        private bool _CarteraEvvaRexInicializada;

        public bool CarteraEvvaRexInicializada
        {
			get { return _CarteraEvvaRexInicializada; }
			set { SetProperty(ref _CarteraEvvaRexInicializada, value); }
		}
        
        /// <summary>
        /// Nothing here checks that the id exists or that it differs from this record's own
        /// NumIdContrato.
        /// </summary>
        private decimal? _IdContratoRelacionado;

        public decimal? IdContratoRelacionado
        {
			get { return _IdContratoRelacionado; }
			set { SetProperty(ref _IdContratoRelacionado, value); }
		}
        
        /// <summary>
        /// A free-text column that is not computed from the BitEstado flags above. It can disagree
        /// with them.
        /// </summary>
        private string _EstadoContrato;

        public string EstadoContrato
        {
			get { return _EstadoContrato; }
			set { SetProperty(ref _EstadoContrato, value); }
		}
        
        /// <summary>
        /// IpAddress and MacAddress are plain strings. This class does not check their format.
        /// </summary>
        private string _IpAddress;

        public string IpAddress
        {
			get { return _IpAddress; }
			set { SetProperty(ref _IpAddress, value); }
		}
        
        private string _MacAddress;

        public string MacAddress
        {
			get { return _MacAddress; }
			set { SetProperty(ref _MacAddress, value); }
		}
        
        private int? _Estrato;

        public int? Estrato
        {
			get { return _Estrato; }
			set { SetProperty(ref _Estrato, value); }
		}
        
        private decimal? _AnchoDeBanda;

        public decimal? AnchoDeBanda
        {
			get { return _AnchoDeBanda; }
			set { SetProperty(ref _AnchoDeBanda, value); }
		}
        
        /// <summary>
        /// IdGrupoDireccion and IdGrupoDireccionFact are two ids, but only one
        /// Merlin_ContratosGruposDirecciones object property exists below. This class does not say
        /// which id that object corresponds to.
        /// </summary>
        private int? _IdGrupoDireccion;

        public int? IdGrupoDireccion
        {
			get { return _IdGrupoDireccion; }
			set { SetProperty(ref _IdGrupoDireccion, value); }
		}
        
        private int? _IdGrupoDireccionFact;

        public int? IdGrupoDireccionFact
        {
			get { return _IdGrupoDireccionFact; }
			set { SetProperty(ref _IdGrupoDireccionFact, value); }
		}
        
        private DateTime? _FechaRetiro;

        public DateTime? FechaRetiro
        {
			get { return _FechaRetiro; }
			set { SetProperty(ref _FechaRetiro, value); }
		}
        
        private string _ActividadEconomica;

        public string ActividadEconomica
        {
			get { return _ActividadEconomica; }
			set { SetProperty(ref _ActividadEconomica, value); }
		}
        
        /// <summary>
        /// Separate from StrCodigoGeo. The two codes pair with two separate object properties of
        /// the same type, Merlin_Geo_Ubicaciones and Merlin_Geo_Ubicaciones_LugarExpedicion, and
        /// nothing here synchronizes them.
        /// </summary>
        private string _StrCodigoGeoExpedicionIdentificacion;

        public string StrCodigoGeoExpedicionIdentificacion
        {
			get { return _StrCodigoGeoExpedicionIdentificacion; }
			set { SetProperty(ref _StrCodigoGeoExpedicionIdentificacion, value); }
		}
        
        private DateTime? _FechaExpedicionIdentificacion;

        public DateTime? FechaExpedicionIdentificacion
        {
			get { return _FechaExpedicionIdentificacion; }
			set { SetProperty(ref _FechaExpedicionIdentificacion, value); }
		}
        
        private string _PostalZone;

        public string PostalZone
        {
			get { return _PostalZone; }
			set { SetProperty(ref _PostalZone, value); }
		}
        
        private string _MyColor;

        public string MyColor
        {
			get { return _MyColor; }
			set { SetProperty(ref _MyColor, value); }
		}
        
        /// <summary>
        /// A stored string column, while Images near the top is an in-memory collection. Neither
        /// one is filled from the other here.
        /// </summary>
        private string _ImageSet;

        public string ImageSet
        {
			get { return _ImageSet; }
			set { SetProperty(ref _ImageSet, value); }
		}
        
        private int? _ECommerceId;

        public int? ECommerceId
        {
			get { return _ECommerceId; }
			set { SetProperty(ref _ECommerceId, value); }
		}
        
        private DateTime? _FechaUltimoRegControlAcceso;

        public DateTime? FechaUltimoRegControlAcceso
        {
			get { return _FechaUltimoRegControlAcceso; }
			set { SetProperty(ref _FechaUltimoRegControlAcceso, value); }
		}
        
        private decimal? _ColaboradorIdContratoActivo;

        public decimal? ColaboradorIdContratoActivo
        {
			get { return _ColaboradorIdContratoActivo; }
			set { SetProperty(ref _ColaboradorIdContratoActivo, value); }
		}
        
        private string _ColaboradorCargo;

        public string ColaboradorCargo
        {
			get { return _ColaboradorCargo; }
			set { SetProperty(ref _ColaboradorCargo, value); }
		}
        
        #region Child Properties
        
        /// <summary>
        /// Related objects from here to the end of the region are [SQLite.Ignore] and virtual, so
        /// sqlite-net neither stores nor loads them. They hold only what a caller attaches. Setting
        /// one does not change the matching id column above, and changing an id does not clear or
        /// reload the object.
        /// </summary>
        private Merlin_Geo_Ubicaciones _Merlin_Geo_Ubicaciones;

        /// <summary>
        /// This and Merlin_Geo_Ubicaciones_LugarExpedicion near the end of the region are two
        /// independent references of the same type. Assigning one leaves the other as it was.
        /// </summary>
        [SQLite.Ignore]public virtual Merlin_Geo_Ubicaciones Merlin_Geo_Ubicaciones
        {
			get { return _Merlin_Geo_Ubicaciones; }
			set { SetProperty(ref _Merlin_Geo_Ubicaciones, value); }
		}
        
        private Merlin_nm_enc_PlantillasTurnos _Merlin_nm_enc_PlantillasTurnos;

        [SQLite.Ignore]public virtual Merlin_nm_enc_PlantillasTurnos Merlin_nm_enc_PlantillasTurnos
        {
			get { return _Merlin_nm_enc_PlantillasTurnos; }
			set { SetProperty(ref _Merlin_nm_enc_PlantillasTurnos, value); }
		}
        
        /// <summary>
        /// Each collection in this region is replaced only through its setter. Assigning null here
        /// is accepted and undoes the empty collection the constructor set up.
        /// </summary>
        private ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> _Merlin_MovimientoDocumentos_Pedidos_Enc;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentos_Pedidos_Enc> Merlin_MovimientoDocumentos_Pedidos_Enc
        {
			get { return _Merlin_MovimientoDocumentos_Pedidos_Enc; }
			set { SetProperty(ref _Merlin_MovimientoDocumentos_Pedidos_Enc, value); }
		}
        
        private ObservableCollection<Merlin_MovimientosCxC> _Merlin_MovimientosCxC;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientosCxC> Merlin_MovimientosCxC
        {
			get { return _Merlin_MovimientosCxC; }
			set { SetProperty(ref _Merlin_MovimientosCxC, value); }
		}
        
        private ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> _Merlin_NM_NovedadesxConceptosNomina;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_NM_NovedadesxConceptosNomina> Merlin_NM_NovedadesxConceptosNomina
        {
			get { return _Merlin_NM_NovedadesxConceptosNomina; }
			set { SetProperty(ref _Merlin_NM_NovedadesxConceptosNomina, value); }
		}
        
        private ObservableCollection<Merlin_Terceros_TurnosxTercero> _Merlin_Terceros_TurnosxTercero;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Terceros_TurnosxTercero> Merlin_Terceros_TurnosxTercero
        {
			get { return _Merlin_Terceros_TurnosxTercero; }
			set { SetProperty(ref _Merlin_Terceros_TurnosxTercero, value); }
		}
        
        private ObservableCollection<Merlin_Nm_TurnosTrabajados> _Merlin_Nm_TurnosTrabajados;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Nm_TurnosTrabajados> Merlin_Nm_TurnosTrabajados
        {
			get { return _Merlin_Nm_TurnosTrabajados; }
			set { SetProperty(ref _Merlin_Nm_TurnosTrabajados, value); }
		}
        
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
			get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
		}
        
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc1;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc1
        {
			get { return _Merlin_MovimientoDocumentosFacturacion_Enc1; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value); }
		}
        
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc2;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc2
        {
			get { return _Merlin_MovimientoDocumentosFacturacion_Enc2; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc2, value); }
		}
        
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc3;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc3
        {
			get { return _Merlin_MovimientoDocumentosFacturacion_Enc3; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc3, value); }
		}
        
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_EncShipTo;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_EncShipTo
        {
			get { return _Merlin_MovimientoDocumentosFacturacion_EncShipTo; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_EncShipTo, value); }
		}
        
        /// <summary>
        /// A single object reference that the constructor leaves null, like every non-collection
        /// property in this region.
        /// </summary>
        private Merlin_UnidadesDeMedida _Merlin_UnidadesDeMedida;

        [SQLite.Ignore]public virtual Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida
        {
			get { return _Merlin_UnidadesDeMedida; }
			set { SetProperty(ref _Merlin_UnidadesDeMedida, value); }
		}
        
        private ObservableCollection<Merlin_Terceros_Documentos_Informes> _Merlin_Terceros_Documentos_Informes;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Terceros_Documentos_Informes> Merlin_Terceros_Documentos_Informes
        {
			get { return _Merlin_Terceros_Documentos_Informes; }
			set { SetProperty(ref _Merlin_Terceros_Documentos_Informes, value); }
		}
        
        private Merlin_Terceros_DatosPaciente _Merlin_Terceros_DatosPaciente;

        [SQLite.Ignore]public virtual Merlin_Terceros_DatosPaciente Merlin_Terceros_DatosPaciente
        {
			get { return _Merlin_Terceros_DatosPaciente; }
			set { SetProperty(ref _Merlin_Terceros_DatosPaciente, value); }
		}
        
        private Merlin_Terceros_Tipos_De_Identificacion _Merlin_Terceros_Tipos_De_Identificacion;

        [SQLite.Ignore]public virtual Merlin_Terceros_Tipos_De_Identificacion Merlin_Terceros_Tipos_De_Identificacion
        {
			get { return _Merlin_Terceros_Tipos_De_Identificacion; }
			set { SetProperty(ref _Merlin_Terceros_Tipos_De_Identificacion, value); }
		}
        
        /// <summary>
        /// Merlin_INV_Bodegas and Merlin_INV_BodegaCompras are two separate references of the same
        /// type, while Merlin_INV_Bodegas2 below is a collection of it. Each is assigned on its
        /// own.
        /// </summary>
        private Merlin_INV_Bodegas _Merlin_INV_Bodegas;

        [SQLite.Ignore]public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
        {
			get { return _Merlin_INV_Bodegas; }
			set { SetProperty(ref _Merlin_INV_Bodegas, value); }
		}
        
        private Merlin_INV_Bodegas _Merlin_INV_BodegaCompras;

        [SQLite.Ignore]public virtual Merlin_INV_Bodegas Merlin_INV_BodegaCompras
        {
			get { return _Merlin_INV_BodegaCompras; }
			set { SetProperty(ref _Merlin_INV_BodegaCompras, value); }
		}
        
        private ObservableCollection<Merlin_INV_Bodegas> _Merlin_INV_Bodegas2;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_INV_Bodegas> Merlin_INV_Bodegas2
        {
			get { return _Merlin_INV_Bodegas2; }
			set { SetProperty(ref _Merlin_INV_Bodegas2, value); }
		}
        
        private ObservableCollection<Merlin_Terceros_Tipos_de_Retencion> _Merlin_Terceros_Tipos_de_Retencion;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Terceros_Tipos_de_Retencion> Merlin_Terceros_Tipos_de_Retencion
        {
			get { return _Merlin_Terceros_Tipos_de_Retencion; }
			set { SetProperty(ref _Merlin_Terceros_Tipos_de_Retencion, value); }
		}
        
        /// <summary>
        /// Kept apart from the IntTipoAsociado column. Assigning an object here does not write its
        /// id back.
        /// </summary>
        private Merlin_TipoAsociado _Merlin_TipoAsociado;

        [SQLite.Ignore]public virtual Merlin_TipoAsociado Merlin_TipoAsociado
        {
			get { return _Merlin_TipoAsociado; }
			set { SetProperty(ref _Merlin_TipoAsociado, value); }
		}
        
        private ObservableCollection<EvvaRex_NM_Contratos> _EvvaRex_NM_Contratos;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_NM_Contratos> EvvaRex_NM_Contratos
        {
			get { return _EvvaRex_NM_Contratos; }
			set { SetProperty(ref _EvvaRex_NM_Contratos, value); }
		}
        
        private ObservableCollection<EvvaRex_NM_Novedades> _EvvaRex_NM_Novedades;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_NM_Novedades> EvvaRex_NM_Novedades
        {
			get { return _EvvaRex_NM_Novedades; }
			set { SetProperty(ref _EvvaRex_NM_Novedades, value); }
		}
        
        private Merlin_ListasDescuentos _Merlin_ListasDescuentos;

        [SQLite.Ignore]public virtual Merlin_ListasDescuentos Merlin_ListasDescuentos
        {
			get { return _Merlin_ListasDescuentos; }
			set { SetProperty(ref _Merlin_ListasDescuentos, value); }
		}
        
        private Merlin_Ventas_Canales _Merlin_Ventas_Canales;

        [SQLite.Ignore]public virtual Merlin_Ventas_Canales Merlin_Ventas_Canales
        {
			get { return _Merlin_Ventas_Canales; }
			set { SetProperty(ref _Merlin_Ventas_Canales, value); }
		}
        
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc31;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc31
        {
			get { return _Merlin_MovimientoDocumentosFacturacion_Enc31; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc31, value); }
		}
        
        private ObservableCollection<EvvaRex_Terceros_OtrasDirecciones> _EvvaRex_Terceros_OtrasDirecciones;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Terceros_OtrasDirecciones> EvvaRex_Terceros_OtrasDirecciones
        {
			get { return _EvvaRex_Terceros_OtrasDirecciones; }
			set { SetProperty(ref _EvvaRex_Terceros_OtrasDirecciones, value); }
		}
        
        /// <summary>
        /// The constructor does not set it, and it is not synchronized with IntIdempresa.
        /// </summary>
        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;

        [SQLite.Ignore]public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
			get { return _Merlin_ParametrosEmpresa; }
			set { SetProperty(ref _Merlin_ParametrosEmpresa, value); }
		}
        
        /// <summary>
        /// A single Merlin_Monedas reference, even though the class stores two currency ids,
        /// IntIdMoneda and IntIdMonedaProv. This class does not fix which one the object matches.
        /// </summary>
        private Merlin_Monedas _Merlin_Monedas;

        [SQLite.Ignore]public virtual Merlin_Monedas Merlin_Monedas
        {
			get { return _Merlin_Monedas; }
			set { SetProperty(ref _Merlin_Monedas, value); }
		}
        
        private ObservableCollection<Acopio_Recogidas> _Acopio_Recogidas;

        [SQLite.Ignore]public virtual ObservableCollection<Acopio_Recogidas> Acopio_Recogidas
        {
			get { return _Acopio_Recogidas; }
			set { SetProperty(ref _Acopio_Recogidas, value); }
		}
        
        private ObservableCollection<Merlin_BR_Mesas> _Merlin_BR_Mesas;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
			get { return _Merlin_BR_Mesas; }
			set { SetProperty(ref _Merlin_BR_Mesas, value); }
		}
        
        private ObservableCollection<EvvaRex_Hotel_horarios> _EvvaRex_Hotel_horarios;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Hotel_horarios> EvvaRex_Hotel_horarios
        {
			get { return _EvvaRex_Hotel_horarios; }
			set { SetProperty(ref _EvvaRex_Hotel_horarios, value); }
		}
        
        private ObservableCollection<EvvaRex_Hotel_horarios> _EvvaRex_Hotel_horarios1;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Hotel_horarios> EvvaRex_Hotel_horarios1
        {
			get { return _EvvaRex_Hotel_horarios1; }
			set { SetProperty(ref _EvvaRex_Hotel_horarios1, value); }
		}
        
        private ObservableCollection<EvvaRex_Hotel_horarios> _EvvaRex_Hotel_horarios2;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Hotel_horarios> EvvaRex_Hotel_horarios2
        {
			get { return _EvvaRex_Hotel_horarios2; }
			set { SetProperty(ref _EvvaRex_Hotel_horarios2, value); }
		}
        
        private ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle> _EvvaRex_Hotel_RegistroHuesped_Detalle;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle> EvvaRex_Hotel_RegistroHuesped_Detalle
        {
			get { return _EvvaRex_Hotel_RegistroHuesped_Detalle; }
			set { SetProperty(ref _EvvaRex_Hotel_RegistroHuesped_Detalle, value); }
		}
        
        private ObservableCollection<EvvaRex_Predios> _EvvaRex_Predios;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Predios> EvvaRex_Predios
        {
			get { return _EvvaRex_Predios; }
			set { SetProperty(ref _EvvaRex_Predios, value); }
		}
        
        private Merlin_ContratosGruposDirecciones _Merlin_ContratosGruposDirecciones;

        [SQLite.Ignore]public virtual Merlin_ContratosGruposDirecciones Merlin_ContratosGruposDirecciones
        {
			get { return _Merlin_ContratosGruposDirecciones; }
			set { SetProperty(ref _Merlin_ContratosGruposDirecciones, value); }
		}
        
        private ObservableCollection<Merlin_ServiciosEfectuados> _Merlin_ServiciosEfectuados;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_ServiciosEfectuados> Merlin_ServiciosEfectuados
        {
			get { return _Merlin_ServiciosEfectuados; }
			set { SetProperty(ref _Merlin_ServiciosEfectuados, value); }
		}
        
        private ObservableCollection<EvvaRex_Cartera_Saldos> _EvvaRex_Cartera_Saldos;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Cartera_Saldos> EvvaRex_Cartera_Saldos
        {
			get { return _EvvaRex_Cartera_Saldos; }
			set { SetProperty(ref _EvvaRex_Cartera_Saldos, value); }
		}
        
        private ObservableCollection<EvvaRex_Cartera_Saldos> _EvvaRex_Cartera_Saldos1;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Cartera_Saldos> EvvaRex_Cartera_Saldos1
        {
			get { return _EvvaRex_Cartera_Saldos1; }
			set { SetProperty(ref _EvvaRex_Cartera_Saldos1, value); }
		}
        
        private ObservableCollection<Merlin_CBC_Contrato> _Merlin_CBC_Contrato;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_CBC_Contrato> Merlin_CBC_Contrato
        {
			get { return _Merlin_CBC_Contrato; }
			set { SetProperty(ref _Merlin_CBC_Contrato, value); }
		}
        
        private ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado
        {
			get { return _EvvaRex_Cust_CompraVentaGanado; }
			set { SetProperty(ref _EvvaRex_Cust_CompraVentaGanado, value); }
		}
        
        private ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado1;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado1
        {
			get { return _EvvaRex_Cust_CompraVentaGanado1; }
			set { SetProperty(ref _EvvaRex_Cust_CompraVentaGanado1, value); }
		}
        
        private ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado2;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado2
        {
			get { return _EvvaRex_Cust_CompraVentaGanado2; }
			set { SetProperty(ref _EvvaRex_Cust_CompraVentaGanado2, value); }
		}
        
        private ObservableCollection<EvvaRex_Cust_CompraVentaGanado> _EvvaRex_Cust_CompraVentaGanado3;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Cust_CompraVentaGanado> EvvaRex_Cust_CompraVentaGanado3
        {
			get { return _EvvaRex_Cust_CompraVentaGanado3; }
			set { SetProperty(ref _EvvaRex_Cust_CompraVentaGanado3, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte
        {
			get { return _Merlin_Movimientos_GuiaTpte; }
			set { SetProperty(ref _Merlin_Movimientos_GuiaTpte, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte1;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte1
        {
			get { return _Merlin_Movimientos_GuiaTpte1; }
			set { SetProperty(ref _Merlin_Movimientos_GuiaTpte1, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte2;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte2
        {
			get { return _Merlin_Movimientos_GuiaTpte2; }
			set { SetProperty(ref _Merlin_Movimientos_GuiaTpte2, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte3;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte3
        {
			get { return _Merlin_Movimientos_GuiaTpte3; }
			set { SetProperty(ref _Merlin_Movimientos_GuiaTpte3, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos_GuiaTpte> _Merlin_Movimientos_GuiaTpte4;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos_GuiaTpte> Merlin_Movimientos_GuiaTpte4
        {
			get { return _Merlin_Movimientos_GuiaTpte4; }
			set { SetProperty(ref _Merlin_Movimientos_GuiaTpte4, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos_Novedades_Empaques> _Merlin_Movimientos_Novedades_Empaques;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos_Novedades_Empaques> Merlin_Movimientos_Novedades_Empaques
        {
			get { return _Merlin_Movimientos_Novedades_Empaques; }
			set { SetProperty(ref _Merlin_Movimientos_Novedades_Empaques, value); }
		}
        
        private ObservableCollection<Merlin_Terceros_OtrosContactos> _Merlin_Terceros_OtrosContactos;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Terceros_OtrosContactos> Merlin_Terceros_OtrosContactos
        {
			get { return _Merlin_Terceros_OtrosContactos; }
			set { SetProperty(ref _Merlin_Terceros_OtrosContactos, value); }
		}
        
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos
        {
			get { return _Merlin_vehiculos_MaestroVehiculos; }
			set { SetProperty(ref _Merlin_vehiculos_MaestroVehiculos, value); }
		}
        
        private ObservableCollection<Merlin_vehiculos_MaestroVehiculos> _Merlin_vehiculos_MaestroVehiculos1;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_vehiculos_MaestroVehiculos> Merlin_vehiculos_MaestroVehiculos1
        {
			get { return _Merlin_vehiculos_MaestroVehiculos1; }
			set { SetProperty(ref _Merlin_vehiculos_MaestroVehiculos1, value); }
		}
        
        private ObservableCollection<EvvaRex_FACE_SetPruebas> _EvvaRex_FACE_SetPruebas;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_FACE_SetPruebas> EvvaRex_FACE_SetPruebas
        {
			get { return _EvvaRex_FACE_SetPruebas; }
			set { SetProperty(ref _EvvaRex_FACE_SetPruebas, value); }
		}
        
        private ObservableCollection<EvvaRex_HistorialEstadosContratos> _EvvaRex_HistorialEstadosContratos;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_HistorialEstadosContratos> EvvaRex_HistorialEstadosContratos
        {
			get { return _EvvaRex_HistorialEstadosContratos; }
			set { SetProperty(ref _EvvaRex_HistorialEstadosContratos, value); }
		}
        
        private ObservableCollection<EvvaRex_inv_MaestroLotes> _EvvaRex_inv_MaestroLotes;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_inv_MaestroLotes> EvvaRex_inv_MaestroLotes
        {
			get { return _EvvaRex_inv_MaestroLotes; }
			set { SetProperty(ref _EvvaRex_inv_MaestroLotes, value); }
		}
        
        /// <summary>
        /// Not synchronized with the IntIdCentroDeCostos column. Either one can be set without the
        /// other.
        /// </summary>
        private Merlin_ParametrosEmpresa_CentrosDeCosto _Merlin_ParametrosEmpresa_CentrosDeCosto;

        [SQLite.Ignore]public virtual Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto
        {
			get { return _Merlin_ParametrosEmpresa_CentrosDeCosto; }
			set { SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }
		}
        
        /// <summary>
        /// One of three separate person-type representations in this class, along with the
        /// IntTipoPersona short column and the NumContratoTipoPersonaNumero decimal column. Nothing
        /// keeps them consistent.
        /// </summary>
        private EvvaRex_TipoPersona _EvvaRex_TipoPersona;

        [SQLite.Ignore]public virtual EvvaRex_TipoPersona EvvaRex_TipoPersona
        {
			get { return _EvvaRex_TipoPersona; }
			set { SetProperty(ref _EvvaRex_TipoPersona, value); }
		}
        
        private ObservableCollection<Merlin_Terceros_TitulosProfesionales> _Merlin_Terceros_TitulosProfesionales;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Terceros_TitulosProfesionales> Merlin_Terceros_TitulosProfesionales
        {
			get { return _Merlin_Terceros_TitulosProfesionales; }
			set { SetProperty(ref _Merlin_Terceros_TitulosProfesionales, value); }
		}
        
        private ObservableCollection<Merlin_Contratos_ShippingInfo> _Merlin_Contratos_ShippingInfo;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Contratos_ShippingInfo> Merlin_Contratos_ShippingInfo
        {
			get { return _Merlin_Contratos_ShippingInfo; }
			set { SetProperty(ref _Merlin_Contratos_ShippingInfo, value); }
		}
        
        /// <summary>
        /// Merlin_ListasPrecios and Merlin_ListasPrecios1 are two independent references of the
        /// same type. Which one callers fill is decided outside this class.
        /// </summary>
        private Merlin_ListasPrecios _Merlin_ListasPrecios;

        [SQLite.Ignore]public virtual Merlin_ListasPrecios Merlin_ListasPrecios
        {
			get { return _Merlin_ListasPrecios; }
			set { SetProperty(ref _Merlin_ListasPrecios, value); }
		}
        
        private Merlin_ListasPrecios _Merlin_ListasPrecios1;

        [SQLite.Ignore]public virtual Merlin_ListasPrecios Merlin_ListasPrecios1
        {
			get { return _Merlin_ListasPrecios1; }
			set { SetProperty(ref _Merlin_ListasPrecios1, value); }
		}
        
        private Merlin_ConceptosTransaccionales _Merlin_ConceptosTransaccionales;

        [SQLite.Ignore]public virtual Merlin_ConceptosTransaccionales Merlin_ConceptosTransaccionales
        {
			get { return _Merlin_ConceptosTransaccionales; }
			set { SetProperty(ref _Merlin_ConceptosTransaccionales, value); }
		}
        
        private Merlin_ConceptosTransaccionales _Merlin_ConceptosTransaccionales1;

        [SQLite.Ignore]public virtual Merlin_ConceptosTransaccionales Merlin_ConceptosTransaccionales1
        {
			get { return _Merlin_ConceptosTransaccionales1; }
			set { SetProperty(ref _Merlin_ConceptosTransaccionales1, value); }
		}
        
        private ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
			get { return _Merlin_Citas_Detalle; }
			set { SetProperty(ref _Merlin_Citas_Detalle, value); }
		}
        
        private ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado
        {
			get { return _Merlin_Citas_Encabezado; }
			set { SetProperty(ref _Merlin_Citas_Encabezado, value); }
		}
        
        private ObservableCollection<Merlin_Citas_Encabezado> _Merlin_Citas_Encabezado1;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Citas_Encabezado> Merlin_Citas_Encabezado1
        {
			get { return _Merlin_Citas_Encabezado1; }
			set { SetProperty(ref _Merlin_Citas_Encabezado1, value); }
		}
        
        private Merlin_Salud_NivelSalarial _Merlin_Salud_NivelSalarial;

        [SQLite.Ignore]public virtual Merlin_Salud_NivelSalarial Merlin_Salud_NivelSalarial
        {
			get { return _Merlin_Salud_NivelSalarial; }
			set { SetProperty(ref _Merlin_Salud_NivelSalarial, value); }
		}
        
        private Merlin_SaludModoFacturacionAseguradora _Merlin_SaludModoFacturacionAseguradora;

        [SQLite.Ignore]public virtual Merlin_SaludModoFacturacionAseguradora Merlin_SaludModoFacturacionAseguradora
        {
			get { return _Merlin_SaludModoFacturacionAseguradora; }
			set { SetProperty(ref _Merlin_SaludModoFacturacionAseguradora, value); }
		}
        
        private EvvaRex_Salud_TipoDeUsuario _EvvaRex_Salud_TipoDeUsuario;

        [SQLite.Ignore]public virtual EvvaRex_Salud_TipoDeUsuario EvvaRex_Salud_TipoDeUsuario
        {
			get { return _EvvaRex_Salud_TipoDeUsuario; }
			set { SetProperty(ref _EvvaRex_Salud_TipoDeUsuario, value); }
		}
        
        private EvvaRex_Salud_TipoZonaRips _EvvaRex_Salud_TipoZonaRips;

        [SQLite.Ignore]public virtual EvvaRex_Salud_TipoZonaRips EvvaRex_Salud_TipoZonaRips
        {
			get { return _EvvaRex_Salud_TipoZonaRips; }
			set { SetProperty(ref _EvvaRex_Salud_TipoZonaRips, value); }
		}
        
        /// <summary>
        /// A single object reference, not a collection. Assigning a new one replaces the previous
        /// reference.
        /// </summary>
        private Merlin_Terceros_HuellasDactilares _Merlin_Terceros_HuellasDactilares;

        [SQLite.Ignore]public virtual Merlin_Terceros_HuellasDactilares Merlin_Terceros_HuellasDactilares
        {
			get { return _Merlin_Terceros_HuellasDactilares; }
			set { SetProperty(ref _Merlin_Terceros_HuellasDactilares, value); }
		}
        
        private ObservableCollection<EvvaRex_Salud_Contratos> _EvvaRex_Salud_Contratos;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_Salud_Contratos> EvvaRex_Salud_Contratos
        {
			get { return _EvvaRex_Salud_Contratos; }
			set { SetProperty(ref _EvvaRex_Salud_Contratos, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
			get { return _Merlin_Movimientos; }
			set { SetProperty(ref _Merlin_Movimientos, value); }
		}
        
        /// <summary>
        /// Not synchronized with the NumIdSector column.
        /// </summary>
        private Merlin_Sectores _Merlin_Sectores;

        [SQLite.Ignore]public virtual Merlin_Sectores Merlin_Sectores
        {
			get { return _Merlin_Sectores; }
			set { SetProperty(ref _Merlin_Sectores, value); }
		}
        
        private ObservableCollection<EvvaRex_TagsXTercero> _EvvaRex_TagsXTercero;

        [SQLite.Ignore]public virtual ObservableCollection<EvvaRex_TagsXTercero> EvvaRex_TagsXTercero
        {
			get { return _EvvaRex_TagsXTercero; }
			set { SetProperty(ref _EvvaRex_TagsXTercero, value); }
		}
        
        private EvvaRex_PH_Inmuebles _EvvaRex_PH_Inmuebles;

        [SQLite.Ignore]public virtual EvvaRex_PH_Inmuebles EvvaRex_PH_Inmuebles
        {
			get { return _EvvaRex_PH_Inmuebles; }
			set { SetProperty(ref _EvvaRex_PH_Inmuebles, value); }
		}
        
        private ObservableCollection<Merlin_ProyeccionPagos> _Merlin_ProyeccionPagos;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_ProyeccionPagos> Merlin_ProyeccionPagos
        {
			get { return _Merlin_ProyeccionPagos; }
			set { SetProperty(ref _Merlin_ProyeccionPagos, value); }
		}
        
        private ObservableCollection<Segu_Usuarios_PropiedadesExtendidas> _Segu_Usuarios_PropiedadesExtendidas;

        [SQLite.Ignore]public virtual ObservableCollection<Segu_Usuarios_PropiedadesExtendidas> Segu_Usuarios_PropiedadesExtendidas
        {
			get { return _Segu_Usuarios_PropiedadesExtendidas; }
			set { SetProperty(ref _Segu_Usuarios_PropiedadesExtendidas, value); }
		}
        
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos1;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos1
        {
			get { return _Merlin_Movimientos1; }
			set { SetProperty(ref _Merlin_Movimientos1, value); }
		}
        
        /// <summary>
        /// Shares its type with Merlin_Geo_Ubicaciones above but is a separate reference, null
        /// until assigned.
        /// </summary>
        private Merlin_Geo_Ubicaciones _Merlin_Geo_Ubicaciones_LugarExpedicion;

        [SQLite.Ignore]public virtual Merlin_Geo_Ubicaciones Merlin_Geo_Ubicaciones_LugarExpedicion
        {
			get { return _Merlin_Geo_Ubicaciones_LugarExpedicion; }
			set { SetProperty(ref _Merlin_Geo_Ubicaciones_LugarExpedicion, value); }
		}
        
        private ObservableCollection<Merlin_ParametrosEmpresa_Estaciones> _Merlin_ParametrosEmpresa_Estaciones;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_ParametrosEmpresa_Estaciones> Merlin_ParametrosEmpresa_Estaciones
        {
			get { return _Merlin_ParametrosEmpresa_Estaciones; }
			set { SetProperty(ref _Merlin_ParametrosEmpresa_Estaciones, value); }
		}
        
        private ObservableCollection<Merlin_vet_pacientes> _Merlin_vet_pacientes;

        [SQLite.Ignore]public virtual ObservableCollection<Merlin_vet_pacientes> Merlin_vet_pacientes
        {
			get { return _Merlin_vet_pacientes; }
			set { SetProperty(ref _Merlin_vet_pacientes, value); }
		}
        
        #endregion Child Properties
        
        #region declaraciones IEtiquetable


        /// <summary>
        /// Returns NumIdContrato boxed as a decimal. For example, for an id of 5,
        /// ((object)5m).Equals(5) is false because the boxed types differ, so consumers must
        /// compare it as a decimal, not as an int.
        /// </summary>
        [SQLite.Ignore]public object TagIdEntidad
        {
            get
            {
                return NumIdContrato; 
            }

        }

        /// <summary>
        /// An auto-property, so assignments bypass SetProperty, unlike most properties in this
        /// class. It is null until set.
        /// </summary>
        [SQLite.Ignore]public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }

        /// <summary>
        /// A literal string, not nameof, so it does not follow a rename of the class. If the class
        /// is renamed, it and the class name no longer match.
        /// </summary>
        [SQLite.Ignore]public string ClassName
        {
            get
            {
                return "Merlin_Contratos";

            }
        }

        /// <summary>
        /// Names the property whose value TagIdEntidad returns. It is a literal, so renaming
        /// NumIdContrato needs this string changed by hand as well.
        /// </summary>
        [SQLite.Ignore]public string KeyName
        {
            get
            {
                return "NumIdContrato";
            }
        }

        /// <summary>
        /// Returns the int value of one TipoEntidadEtiquetable member. The number therefore depends
        /// on that enum's definition, and reordering the enum changes what this returns.
        /// </summary>
        [SQLite.Ignore]public int TagTipoEntidad
        {
            get
            {
                return (int)TipoEntidadEtiquetable.Merlin_Contratos;
            }
        }

        /// <summary>
        /// Reads StrNombreUsuario on each get, exactly as Descripcion does, so the two always
        /// return the same value.
        /// </summary>
        [SQLite.Ignore]public string DescripcionEntidad
        {
            get
            {
                return StrNombreUsuario;
            }
        }

       

        /// <summary>
        /// A plain auto-property that defaults to false. Nothing in this class reads it or acts on
        /// it.
        /// </summary>
        [SQLite.Ignore]public bool LockQueryTags { get; set; }

        /// <summary>
        /// An auto-property, null until set, and bypasses SetProperty. It is a separate list from
        /// the Etiquetas collection just below, and nothing copies between the two.
        /// </summary>
        [SQLite.Ignore]public List<EvvaRex_Tags> Tags
        {
            get; set;
        }

        /// <summary>
        /// Not initialized by the constructor, so Etiquetas is null until assigned, even though
        /// most collections in this class start empty.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [SQLite.Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get
            {
                return _Etiquetas;
            }

            set
            {
                SetProperty(ref _Etiquetas, value);
              
            }
        }

        /// <summary>
        /// Builds a new collection of eight group definitions on every get, so two reads return
        /// different instances, and changes made to a returned collection are lost on the next
        /// read. The entries marked "=" or "&lt;=" carry CantidadEsperada 1 and the "+" entries
        /// carry 0. This getter only declares them and checks nothing.
        /// </summary>
        [SQLite.Ignore]public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                return new ObservableCollection<EvvaRex_GrupoTag>()
            {
            new EvvaRex_GrupoTag(){IdGrupoTag=2,CanUserAddNew=true,NombreGrupoTag="Terceros",CantidadEsperada=0,Multiplicidad="+" },
            new EvvaRex_GrupoTag(){IdGrupoTag=18,CanUserAddNew=false,NombreGrupoTag="FACE Tipo Responsabilidad",CantidadEsperada=1,Multiplicidad="=" },
            new EvvaRex_GrupoTag(){IdGrupoTag=36,CanUserAddNew=true,NombreGrupoTag="FACE Actividades Economicas",CantidadEsperada=0,Multiplicidad="+" },
            new EvvaRex_GrupoTag(){IdGrupoTag=37,CanUserAddNew=false,NombreGrupoTag="FACE Regimen Fiscal",CantidadEsperada=1,Multiplicidad="=" },
            new EvvaRex_GrupoTag(){IdGrupoTag=59,CanUserAddNew=false,NombreGrupoTag="Rol de Nómina",CantidadEsperada=0,Multiplicidad="+" },
            new EvvaRex_GrupoTag(){IdGrupoTag=61,CanUserAddNew=false,NombreGrupoTag="FACE Tipos Impuestos (PartyTaxScheme)",CantidadEsperada=1,Multiplicidad="=" },
            new EvvaRex_GrupoTag(){IdGrupoTag=62,CanUserAddNew=false,NombreGrupoTag="FACE Procedencia del Vendedor Doc Soporte",CantidadEsperada=1,Multiplicidad="<=" },
            new EvvaRex_GrupoTag(){IdGrupoTag=63,CanUserAddNew=false,NombreGrupoTag="FACE Forma Generacion y Transmision Doc Soporte",CantidadEsperada=1,Multiplicidad="<=" },
            };
            }
        }

        #endregion

        // Notes that processes append to the third party's record (e.g. "[AsignarNumeroDeContrato]").
        private string _ObservacionGestion;
        /// <summary>
        /// Unlike the tag members above, it has no [SQLite.Ignore], so it is a stored column. This
        /// class only holds the text and adds nothing to it itself.
        /// </summary>
        public string ObservacionGestion { get => _ObservacionGestion; set => SetProperty(ref _ObservacionGestion, value); }

        // Person type of the third party (Merlin_Tipos_Persona.NumIdTipoPersona).
        private decimal _NumContratoTipoPersonaNumero;
        /// <summary>
        /// A stored decimal column, independent of the IntTipoPersona short column and the
        /// EvvaRex_TipoPersona object. None of the three is derived from another here.
        /// </summary>
        public decimal NumContratoTipoPersonaNumero { get => _NumContratoTipoPersonaNumero; set => SetProperty(ref _NumContratoTipoPersonaNumero, value); }

        // Price-list tag of the contract (the lot text copied to StrTagged/StrNumLote of the lines) and what it applies.
        private string _StrTagged;
        /// <summary>
        /// StrTagged, AplicaPrecios and AplicaCondiciones are all in memory only. Both flags
        /// default to false, and neither is set from StrTagged by this class.
        /// </summary>
        [SQLite.Ignore] public string StrTagged { get => _StrTagged; set => SetProperty(ref _StrTagged, value); }
        private bool _AplicaPrecios;
        [SQLite.Ignore] public bool AplicaPrecios { get => _AplicaPrecios; set => SetProperty(ref _AplicaPrecios, value); }
        private bool _AplicaCondiciones;
        [SQLite.Ignore] public bool AplicaCondiciones { get => _AplicaCondiciones; set => SetProperty(ref _AplicaCondiciones, value); }
        // Benchmark (reference price-list tag) that documents of this third party take.
        private string _Benchmark;
        /// <summary>
        /// An in-memory string that is separate from StrTagged. Nothing here copies one into the
        /// other.
        /// </summary>
        [SQLite.Ignore] public string Benchmark { get => _Benchmark; set => SetProperty(ref _Benchmark, value); }
        private Merlin_Terceros_EstadoCivil _EstadoCivil;
        /// <summary>
        /// An object property that is [SQLite.Ignore] and null until assigned. The class has no
        /// matching id column for it.
        /// </summary>
        [SQLite.Ignore] public Merlin_Terceros_EstadoCivil EstadoCivil { get => _EstadoCivil; set => SetProperty(ref _EstadoCivil, value); }

        // Contracts of this third party, when loaded.
        private List<Merlin_Contratos> _Contratos;
        /// <summary>
        /// A List, not an ObservableCollection, so adding or removing items raises no collection
        /// events; only replacing the list goes through SetProperty. It is null until assigned and
        /// holds objects of this same class.
        /// </summary>
        [SQLite.Ignore] public List<Merlin_Contratos> Contratos { get => _Contratos; set => SetProperty(ref _Contratos, value); }
        /// <summary>
        /// Returns null when Contratos is null, so callers need ?. or a null check before
        /// enumerating. Otherwise the filter runs lazily on each enumeration against the list's
        /// current contents. A null filtro throws ArgumentNullException only when Contratos is not
        /// null.
        /// </summary>
        public IEnumerable<Merlin_Contratos> GetContratos(Func<Merlin_Contratos, bool> filtro) => Contratos?.Where(filtro);

        // Identification type shown at the point of sale (the same table as Merlin_Terceros_Tipos_De_Identificacion).
        private Merlin_Terceros_Tipos_De_Identificacion _Merlin_Terceros_Tipos_De_Identificacion_PDV;
        /// <summary>
        /// A separate reference from Merlin_Terceros_Tipos_De_Identificacion. Assigning one does
        /// not fill the other, and neither follows IntIdTipoIdentificacion.
        /// </summary>
        [SQLite.Ignore] public virtual Merlin_Terceros_Tipos_De_Identificacion Merlin_Terceros_Tipos_De_Identificacion_PDV { get => _Merlin_Terceros_Tipos_De_Identificacion_PDV; set => SetProperty(ref _Merlin_Terceros_Tipos_De_Identificacion_PDV, value); }

        // Classifications of this third party, when loaded, and the one that governs it.
        private List<Nomina.ClasificacionesDeTercero> _ClasificacionesDeTercero;
        /// <summary>
        /// GetClasificacionFromClasificacionesDeTercero below reads this list on every access, with
        /// no caching. Example: for [A active not mandatory, B inactive mandatory, C active
        /// mandatory], the Where keeps A and C and the descending sort puts C first, so C is
        /// returned. OrderByDescending is stable, so between two active mandatory entries the
        /// earlier one in the list wins.
        /// </summary>
        [SQLite.Ignore] public List<Nomina.ClasificacionesDeTercero> ClasificacionesDeTercero { get => _ClasificacionesDeTercero; set => SetProperty(ref _ClasificacionesDeTercero, value); }
        /// <summary>
        /// Excluded from both the sqlite-net table and Newtonsoft JSON. Nothing in this class sets
        /// it, and the classification getter below does not read it.
        /// </summary>
        [SQLite.Ignore, JsonIgnore] public Nomina.ClasificacionesDeTercero _clasificacion { get; set; }
        /// <summary>
        /// The classification that governs the third party: its active mandatory one first, else its
        /// first active one; null when none is active or none is loaded.
        /// </summary>
        [SQLite.Ignore, JsonIgnore] public Nomina.ClasificacionesDeTercero GetClasificacionFromClasificacionesDeTercero
            => ClasificacionesDeTercero?.Where(c => c.Activa).OrderByDescending(c => c.Obligatoria).FirstOrDefault();

        /// <summary>
        /// Columns the electronic invoice's period lookup joins on (FaceFuncsGen.GetPeriodType): the
        /// document type the contract settles with and its company. Read only; not written back.
        /// </summary>
        [SQLite.Ignore] public int? IntIdtipodocumento_Liquidar { get; set; }
    }
} // END NAMESPACE
