/*
 * Holds one location row for SQLite-net, whose stored columns are the properties without [Ignore].
 * The [Ignore] members are view state, the ICanBeLocked and IEtiquetable adapters, and related
 * entities that callers fill in. The lock adapters have no fields of their own: they read and
 * write the Bloquea columns, so a lock set through Locked or LockId lands in BitBloqueada or
 * StrIdBloqueo. Both the lock and the tag members identify the row by IntIdMesa. The constructor
 * creates the two related collections; the other related members stay null until assigned.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Locks;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A table, room or personal location of the restaurant/hotel (table Merlin_BR_Mesas, key IntIdMesa).
    /// The lock of ICanBeLocked is kept in the Bit/Str/DatFecha ...Bloquea columns named in Map.
    /// </summary>
    public class Merlin_BR_Mesas : BaseModel, ICanBeLocked, IEtiquetable
    {
        /// <summary>
        /// Both collections start empty, so callers can add documents or invoices without a null
        /// check. Merlin_BR_Ubicaciones, EvvaRex_Hotel_RegistroHuesped and _Etiquetas are not
        /// created here and start null.
        /// </summary>
        public Merlin_BR_Mesas()
        {
            Merlin_BR_Documentos_Mesa = new ObservableCollection<Merlin_BR_Documentos_Mesa>();
            Merlin_Br_FacturasMesa = new ObservableCollection<Merlin_Br_FacturasMesa>();
        }

        /// <summary>
        /// Backing fields for the properties below. In a new instance the value types start at 0,
        /// false or DateTime.MinValue (DatFechacrea and DatFechaUltimoCambio), and the nullable
        /// ones start at null.
        /// </summary>
        private int _IntIdMesa;
        private int _IntIdUbicacion;
        private string _StrNombreMesa;
        private int _IntIdMesaParent;
        private int _IntTipoUbicacion;
        /// <summary>
        /// These are nullable, unlike IntTipoUbicacion and IdEstadoMesa, so null can mean no tag
        /// value was set, while the int fields read 0 in that case.
        /// </summary>
        private int? _TagTipoUbicacion;
        private int? _TagEstado;
        private bool _BitAbierta;
        private string _StrUsuarioAbre;
        private DateTime? _DatFechaAbierta;
        /// <summary>
        /// These five fields are the lock's only storage. Locked, LockedDate, LockedFrom, LockedFor
        /// and LockId below forward to them.
        /// </summary>
        private bool _BitBloqueada;
        private string _StrUsuarioBloquea;
        private string _StrEstacionBloquea;
        private DateTime? _DatFechaBloquea;
        private string _StrIdBloqueo;
        private bool _BitDomicilio;
        private bool _BitFacturada;
        private bool _BitFusionada;
        private bool _BitBloquearDescuentos;
        private decimal _NumIdTercero;
        private string _StrIdDocumentoFactura;
        private string _StrIdDocumentoPedido;
        private int _IntNumeroPersonas;
        /// <summary>
        /// Nullable while IntNumeroPersonas is not, so a count that was never entered (null) stays
        /// distinct from an entered count of 0.
        /// </summary>
        private int? _IntNumeroPersonasReales;
        private int _IntNumeroPersonasQuePagan;
        private decimal? _IdRegistroHuesped;
        private decimal _NumValorPropina;
        private string _StrLinkImage;
        private DateTime _DatFechacrea;
        private string _StrusuarioCrea;
        private DateTime _DatFechaUltimoCambio;
        private DateTime? _Fecha;
        private DateTime? _FechaRetiroTeorico;
        private bool _Reserva;
        private string _IdReservaHabitacion;
        private DateTime? _FechaAbre;
        private string _StrUsuarioCierre;
        private DateTime? _FechaCierre;
        private int _CantidadHuespedesSuite;
        private bool _BitEnMantenimiento;
        private decimal _ValorTiempo;
        private int _IdEstadoMesa;
        private int? _IntIdComandaItemPendiente;
        private int? _IntIdComandaItemIngresado;
        private DateTime? _DatHoraCheckIn;
        private DateTime? _DatHoraCheckOut;
        private bool _EsSeleccionable;
        private string _ColorDelModo;

        /// <summary>
        /// The primary key. KeyValue, KeyName and TagIdEntidad all report this value, so changing
        /// it also changes the identity used for locks and tag links.
        /// </summary>
        public int IntIdMesa { get => _IntIdMesa; set => SetProperty(ref _IntIdMesa, value); }
        public int IntIdUbicacion { get => _IntIdUbicacion; set => SetProperty(ref _IntIdUbicacion, value); }
        public string StrNombreMesa { get => _StrNombreMesa; set => SetProperty(ref _StrNombreMesa, value); }
        /// <summary>
        /// The table this one is joined to; a table on its own is its own parent.
        /// </summary>
        public int IntIdMesaParent { get => _IntIdMesaParent; set => SetProperty(ref _IntIdMesaParent, value); }
        public int IntTipoUbicacion { get => _IntTipoUbicacion; set => SetProperty(ref _IntTipoUbicacion, value); }
        public int? TagTipoUbicacion { get => _TagTipoUbicacion; set => SetProperty(ref _TagTipoUbicacion, value); }
        public int? TagEstado { get => _TagEstado; set => SetProperty(ref _TagEstado, value); }
        public bool BitAbierta { get => _BitAbierta; set => SetProperty(ref _BitAbierta, value); }
        public string StrUsuarioAbre { get => _StrUsuarioAbre; set => SetProperty(ref _StrUsuarioAbre, value); }
        public DateTime? DatFechaAbierta { get => _DatFechaAbierta; set => SetProperty(ref _DatFechaAbierta, value); }
        /// <summary>
        /// This is the same value as Locked; setting either one sets the other through this
        /// property's SetProperty.
        /// </summary>
        public bool BitBloqueada { get => _BitBloqueada; set => SetProperty(ref _BitBloqueada, value); }
        public string StrUsuarioBloquea { get => _StrUsuarioBloquea; set => SetProperty(ref _StrUsuarioBloquea, value); }
        public string StrEstacionBloquea { get => _StrEstacionBloquea; set => SetProperty(ref _StrEstacionBloquea, value); }
        public DateTime? DatFechaBloquea { get => _DatFechaBloquea; set => SetProperty(ref _DatFechaBloquea, value); }
        public string StrIdBloqueo { get => _StrIdBloqueo; set => SetProperty(ref _StrIdBloqueo, value); }
        public bool BitDomicilio { get => _BitDomicilio; set => SetProperty(ref _BitDomicilio, value); }
        public bool BitFacturada { get => _BitFacturada; set => SetProperty(ref _BitFacturada, value); }
        public bool BitFusionada { get => _BitFusionada; set => SetProperty(ref _BitFusionada, value); }
        public bool BitBloquearDescuentos { get => _BitBloquearDescuentos; set => SetProperty(ref _BitBloquearDescuentos, value); }
        public decimal NumIdTercero { get => _NumIdTercero; set => SetProperty(ref _NumIdTercero, value); }
        public string StrIdDocumentoFactura { get => _StrIdDocumentoFactura; set => SetProperty(ref _StrIdDocumentoFactura, value); }
        public string StrIdDocumentoPedido { get => _StrIdDocumentoPedido; set => SetProperty(ref _StrIdDocumentoPedido, value); }
        public int IntNumeroPersonas { get => _IntNumeroPersonas; set => SetProperty(ref _IntNumeroPersonas, value); }
        public int? IntNumeroPersonasReales { get => _IntNumeroPersonasReales; set => SetProperty(ref _IntNumeroPersonasReales, value); }
        public int IntNumeroPersonasQuePagan { get => _IntNumeroPersonasQuePagan; set => SetProperty(ref _IntNumeroPersonasQuePagan, value); }
        public decimal? IdRegistroHuesped { get => _IdRegistroHuesped; set => SetProperty(ref _IdRegistroHuesped, value); }
        public decimal NumValorPropina { get => _NumValorPropina; set => SetProperty(ref _NumValorPropina, value); }
        public string StrLinkImage { get => _StrLinkImage; set => SetProperty(ref _StrLinkImage, value); }
        /// <summary>
        /// Not nullable, so a new instance holds DateTime.MinValue here until a date is assigned.
        /// </summary>
        public DateTime DatFechacrea { get => _DatFechacrea; set => SetProperty(ref _DatFechacrea, value); }
        public string StrusuarioCrea { get => _StrusuarioCrea; set => SetProperty(ref _StrusuarioCrea, value); }
        public DateTime DatFechaUltimoCambio { get => _DatFechaUltimoCambio; set => SetProperty(ref _DatFechaUltimoCambio, value); }

        #region Habitación
        public DateTime? Fecha { get => _Fecha; set => SetProperty(ref _Fecha, value); }
        public DateTime? FechaRetiroTeorico { get => _FechaRetiroTeorico; set => SetProperty(ref _FechaRetiroTeorico, value); }
        public bool Reserva { get => _Reserva; set => SetProperty(ref _Reserva, value); }
        public string IdReservaHabitacion { get => _IdReservaHabitacion; set => SetProperty(ref _IdReservaHabitacion, value); }
        public DateTime? FechaAbre { get => _FechaAbre; set => SetProperty(ref _FechaAbre, value); }
        public string StrUsuarioCierre { get => _StrUsuarioCierre; set => SetProperty(ref _StrUsuarioCierre, value); }
        public DateTime? FechaCierre { get => _FechaCierre; set => SetProperty(ref _FechaCierre, value); }
        public int CantidadHuespedesSuite { get => _CantidadHuespedesSuite; set => SetProperty(ref _CantidadHuespedesSuite, value); }
        public bool BitEnMantenimiento { get => _BitEnMantenimiento; set => SetProperty(ref _BitEnMantenimiento, value); }
        public decimal ValorTiempo { get => _ValorTiempo; set => SetProperty(ref _ValorTiempo, value); }
        public int IdEstadoMesa { get => _IdEstadoMesa; set => SetProperty(ref _IdEstadoMesa, value); }
        public int? IntIdComandaItemPendiente { get => _IntIdComandaItemPendiente; set => SetProperty(ref _IntIdComandaItemPendiente, value); }
        public int? IntIdComandaItemIngresado { get => _IntIdComandaItemIngresado; set => SetProperty(ref _IntIdComandaItemIngresado, value); }
        public DateTime? DatHoraCheckIn { get => _DatHoraCheckIn; set => SetProperty(ref _DatHoraCheckIn, value); }
        public DateTime? DatHoraCheckOut { get => _DatHoraCheckOut; set => SetProperty(ref _DatHoraCheckOut, value); }
        #endregion Habitación

        #region Visor
        /// <summary>
        /// [Ignore] keeps EsSeleccionable and ColorDelModo out of the SQLite-net mapping. They
        /// exist only in memory and are not restored when the row is read again.
        /// </summary>
        [Ignore]
        public bool EsSeleccionable { get => _EsSeleccionable; set => SetProperty(ref _EsSeleccionable, value); }
        [Ignore]
        public string ColorDelModo { get => _ColorDelModo; set => SetProperty(ref _ColorDelModo, value); }
        #endregion Visor

        #region ICanBeLocked
        /// <summary>
        /// Lock property name -> column of Merlin_BR_Mesas, used by the lock manager to build its SQL.
        /// </summary>
        [Ignore]
        public Dictionary<string, string> Map { get; set; } = new Dictionary<string, string>
        {
            { nameof(Locked), nameof(BitBloqueada) },
            { nameof(LockedDate), nameof(DatFechaBloquea) },
            { nameof(LockedFrom), nameof(StrEstacionBloquea) },
            { nameof(LockedFor), nameof(StrUsuarioBloquea) },
            { nameof(LockId), nameof(StrIdBloqueo) },
        };
        /// <summary>
        /// Boxes IntIdMesa as object. Together with KeyName it names the key column and its current
        /// value.
        /// </summary>
        [Ignore]
        public object KeyValue => IntIdMesa;
        [Ignore]
        public string KeyName => nameof(IntIdMesa);
        /// <summary>
        /// nameof yields the class name as text, so renaming the class changes this value too.
        /// </summary>
        [Ignore]
        public string ClassName => nameof(Merlin_BR_Mesas);
        /// <summary>
        /// Forwards to BitBloqueada, so the column's setter runs and only one value exists for the
        /// lock flag.
        /// </summary>
        [Ignore]
        public bool Locked { get => BitBloqueada; set => BitBloqueada = value; }
        [Ignore]
        public DateTime? LockedDate { get => DatFechaBloquea; set => DatFechaBloquea = value; }
        [Ignore]
        public string LockedFrom { get => StrEstacionBloquea; set => StrEstacionBloquea = value; }
        [Ignore]
        public string LockedFor { get => StrUsuarioBloquea; set => StrUsuarioBloquea = value; }
        /// <summary>
        /// LockId is kept in StrIdBloqueo, the column that the LockId entry of Map points to.
        /// </summary>
        [Ignore]
        public string LockId { get => StrIdBloqueo; set => StrIdBloqueo = value; }
        #endregion ICanBeLocked

        #region IEtiquetable
        /// <summary>
        /// The constructor does not create this collection, so Etiquetas is null until something
        /// assigns it.
        /// </summary>
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
        [Ignore]
        public object TagIdEntidad => IntIdMesa;
        /// <summary>
        /// Casts the enum member named after this class to the int that IEtiquetable expects.
        /// </summary>
        [Ignore]
        public int TagTipoEntidad => (int)TipoEntidadEtiquetable.Merlin_BR_Mesas;
        /// <summary>No tag group is named for the locations; the tags come from the stored links only.</summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos => new ObservableCollection<EvvaRex_GrupoTag>();
        /// <summary>
        /// Returns StrNombreMesa directly, so a location with no name gives a null description.
        /// </summary>
        [Ignore]
        public string DescripcionEntidad => StrNombreMesa;
        /// <summary>
        /// A fixed text, the same for every location.
        /// </summary>
        [Ignore]
        public string Titulo => "Etiquetas por ubicacion";
        [Ignore]
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas { get => _Etiquetas; set => SetProperty(ref _Etiquetas, value); }
        /// <summary>
        /// FiltroGrupo, LockQueryTags and Tags are plain auto-properties without SetProperty,
        /// unlike Etiquetas. They start as null or false.
        /// </summary>
        [Ignore]
        public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
        [Ignore]
        public bool LockQueryTags { get; set; }
        [Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }
        #endregion IEtiquetable

        #region Entidades Relacionadas
        private Merlin_BR_Ubicaciones _Merlin_BR_Ubicaciones;
        private ObservableCollection<Merlin_BR_Documentos_Mesa> _Merlin_BR_Documentos_Mesa;
        private ObservableCollection<Merlin_Br_FacturasMesa> _Merlin_Br_FacturasMesa;
        private EvvaRex_Hotel_RegistroHuesped _EvvaRex_Hotel_RegistroHuesped;

        /// <summary>
        /// The related entities are [Ignore] for SQLite-net, so reading a row never fills them and
        /// they hold only what a caller assigns. Because they are virtual, a subclass can override
        /// them.
        /// </summary>
        [Ignore]
        public virtual Merlin_BR_Ubicaciones Merlin_BR_Ubicaciones { get => _Merlin_BR_Ubicaciones; set => SetProperty(ref _Merlin_BR_Ubicaciones, value); }
        /// <summary>
        /// The constructor creates this collection. Assigning through the setter replaces the whole
        /// collection, not its contents.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_BR_Documentos_Mesa> Merlin_BR_Documentos_Mesa { get => _Merlin_BR_Documentos_Mesa; set => SetProperty(ref _Merlin_BR_Documentos_Mesa, value); }
        [Ignore]
        public virtual ObservableCollection<Merlin_Br_FacturasMesa> Merlin_Br_FacturasMesa { get => _Merlin_Br_FacturasMesa; set => SetProperty(ref _Merlin_Br_FacturasMesa, value); }
        [Ignore]
        public virtual EvvaRex_Hotel_RegistroHuesped EvvaRex_Hotel_RegistroHuesped { get => _EvvaRex_Hotel_RegistroHuesped; set => SetProperty(ref _EvvaRex_Hotel_RegistroHuesped, value); }
        #endregion Entidades Relacionadas
    }
}
