/*
 * Holds one appointment header row: scalar columns kept in backing fields and written through
 * BaseModel.SetProperty. It also has [Ignore] references and collections for contracts, billing
 * documents, patient, RIPS lookup tables, detail lines, worksheet lines, grams headers and orders,
 * which sqlite-net leaves out of the table. The constructor creates four of those collections
 * empty, and every single reference starts out null. The IEtiquetable members describe the
 * appointment to tagging code: the key name and value come from NumIdCita, the type comes from the
 * TipoEntidadEtiquetable enum, and TagGrupos lists the RIPS tag groups expected on each
 * appointment.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    using SQLite;

    using System;


    public class Merlin_Citas_Encabezado  : BaseModel  , IEtiquetable
{
    /// <summary>
    /// Only these four collections are created here, so code can add child rows without a null
    /// check. Etiquetas, FiltroGrupo, Tags and all single references still start out null.
    /// </summary>
    public Merlin_Citas_Encabezado()
    {
        Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
        Merlin_Citas_HojaDeTrabajo = new ObservableCollection<Merlin_Citas_HojaDeTrabajo>();
            EvvaRex_Gramas_Encabezado = new ObservableCollection<EvvaRex_Gramas_Encabezado>();
            Merlin_Movimientos_Pedidos = new ObservableCollection<Merlin_Movimientos_Pedidos>();
    }
    /// <summary>
    /// Nullable, so a header can be stored before its third party is known.
    /// </summary>
    decimal? _NumIdTercero;
    public decimal? NumIdTercero
    {
        get { return _NumIdTercero; }
        set { SetProperty(ref _NumIdTercero , value); }
    }
    string _StrIdDocumentoFacturacion;
    public string StrIdDocumentoFacturacion
    {
        get { return _StrIdDocumentoFacturacion; }
        set { SetProperty(ref _StrIdDocumentoFacturacion , value); }
    }
    int? _IntIdEmpresa;
    public int? IntIdEmpresa
    {
        get { return _IntIdEmpresa; }
        set { SetProperty(ref _IntIdEmpresa , value); }
    }
    string _StrUsuario;
    public string StrUsuario
    {
        get { return _StrUsuario; }
        set { SetProperty(ref _StrUsuario , value); }
    }
    decimal _NumIdCita;
    public decimal NumIdCita
    {
        get { return _NumIdCita; }
        set { SetProperty(ref _NumIdCita , value); }
    }
    string _StrIdDocumento_Presupuesto;
    public string StrIdDocumento_Presupuesto
    {
        get { return _StrIdDocumento_Presupuesto; }
        set { SetProperty(ref _StrIdDocumento_Presupuesto , value); }
    }
    string _StrNombreVentana;
    public string StrNombreVentana
    {
        get { return _StrNombreVentana; }
        set { SetProperty(ref _StrNombreVentana , value); }
    }
    decimal? _NumIdPacienteVeterinario;
    public decimal? NumIdPacienteVeterinario
    {
        get { return _NumIdPacienteVeterinario; }
        set { SetProperty(ref _NumIdPacienteVeterinario , value); }
    }
    decimal? _NumIdTerceroAseguradora;
    public decimal? NumIdTerceroAseguradora
    {
        get { return _NumIdTerceroAseguradora; }
        set { SetProperty(ref _NumIdTerceroAseguradora , value); }
    }
    int? _IdTipoZona;
    public int? IdTipoZona
    {
        get { return _IdTipoZona; }
        set { SetProperty(ref _IdTipoZona , value); }
    }
    int? _IdTipoUsuario;
    public int? IdTipoUsuario
    {
        get { return _IdTipoUsuario; }
        set { SetProperty(ref _IdTipoUsuario , value); }
    }
    int? _IntIdnivel;
    public int? IntIdnivel
    {
        get { return _IntIdnivel; }
        set { SetProperty(ref _IntIdnivel , value); }
    }
    DateTime? _DatFechaAsignada;
    public DateTime? DatFechaAsignada
    {
        get { return _DatFechaAsignada; }
        set { SetProperty(ref _DatFechaAsignada , value); }
    }
    string _OrdenEntidad;
    public string OrdenEntidad
    {
        get { return _OrdenEntidad; }
        set { SetProperty(ref _OrdenEntidad , value); }
    }
    decimal? _IdContrato;
    public decimal? IdContrato
    {
        get { return _IdContrato; }
        set { SetProperty(ref _IdContrato , value); }
    }
    string _Poliza;
    public string Poliza
    {
        get { return _Poliza; }
        set { SetProperty(ref _Poliza , value); }
    }
    string _StrIdDocumento_PresupuestoRelacionado;
    public string StrIdDocumento_PresupuestoRelacionado
    {
        get { return _StrIdDocumento_PresupuestoRelacionado; }
        set { SetProperty(ref _StrIdDocumento_PresupuestoRelacionado , value); }
    }
    bool _Incapacidad;
    public bool Incapacidad
    {
        get { return _Incapacidad; }
        set { SetProperty(ref _Incapacidad , value); }
    }
    ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
    [Ignore]
    public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
    {
        get { return _Merlin_Citas_Detalle; }
        set { SetProperty(ref _Merlin_Citas_Detalle , value); }
    }
    /// <summary>
    /// Same type as the next property; only the name separates the patient contract from the
    /// insurer contract.
    /// </summary>
    Merlin_Contratos _Merlin_Contratos_Paciente;
    [Ignore]
    public virtual Merlin_Contratos Merlin_Contratos_Paciente
    {
        get { return _Merlin_Contratos_Paciente; }
        set { SetProperty(ref _Merlin_Contratos_Paciente , value); }
    }
    Merlin_Contratos _Merlin_Contratos_Aseguradora;
    [Ignore]
    public virtual Merlin_Contratos Merlin_Contratos_Aseguradora
    {
        get { return _Merlin_Contratos_Aseguradora; }
        set { SetProperty(ref _Merlin_Contratos_Aseguradora , value); }
    }
    Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
    [Ignore]
    public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
    {
        get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
        set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc , value); }
    }
    /// <summary>
    /// A second billing document of the same type as the one above; neither is set by this class,
    /// so code must keep the two apart by name.
    /// </summary>
    Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc1;
    [Ignore]
    public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc1
    {
        get { return _Merlin_MovimientoDocumentosFacturacion_Enc1; }
        set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1 , value); }
    }
    /// <summary>
    /// File id of the appointment's clinical-history XML (SaludFuncs.GetInfoCitaByIdAsync), not a column.
    /// </summary>
    string _HistoriaClinicaXml;
    [Ignore]
    public string HistoriaClinicaXml
    {
        get { return _HistoriaClinicaXml; }
        set { SetProperty(ref _HistoriaClinicaXml , value); }
    }
    Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
    [Ignore]
    public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
    {
        get { return _Merlin_ParametrosEmpresa; }
        set { SetProperty(ref _Merlin_ParametrosEmpresa , value); }
    }
    Merlin_Salud_NivelSalarial _Merlin_Salud_NivelSalarial;
    [Ignore]
    public virtual Merlin_Salud_NivelSalarial Merlin_Salud_NivelSalarial
    {
        get { return _Merlin_Salud_NivelSalarial; }
        set { SetProperty(ref _Merlin_Salud_NivelSalarial , value); }
    }
    Merlin_vet_pacientes _Merlin_vet_pacientes;
    [Ignore]
    public virtual Merlin_vet_pacientes Merlin_vet_pacientes
    {
        get { return _Merlin_vet_pacientes; }
        set { SetProperty(ref _Merlin_vet_pacientes , value); }
    }
    EvvaRex_Salud_Contratos _EvvaRex_Salud_Contratos;
    [Ignore]
    public virtual EvvaRex_Salud_Contratos EvvaRex_Salud_Contratos
    {
        get { return _EvvaRex_Salud_Contratos; }
        set { SetProperty(ref _EvvaRex_Salud_Contratos , value); }
    }
    EvvaRex_Salud_TipoDeUsuario _EvvaRex_Salud_TipoDeUsuario;
    [Ignore]
    public virtual EvvaRex_Salud_TipoDeUsuario EvvaRex_Salud_TipoDeUsuario
    {
        get { return _EvvaRex_Salud_TipoDeUsuario; }
        set { SetProperty(ref _EvvaRex_Salud_TipoDeUsuario , value); }
    }
    EvvaRex_Salud_TipoZonaRips _EvvaRex_Salud_TipoZonaRips;
    [Ignore]
    public virtual EvvaRex_Salud_TipoZonaRips EvvaRex_Salud_TipoZonaRips
    {
        get { return _EvvaRex_Salud_TipoZonaRips; }
        set { SetProperty(ref _EvvaRex_Salud_TipoZonaRips , value); }
    }
    ObservableCollection<Merlin_Citas_HojaDeTrabajo> _Merlin_Citas_HojaDeTrabajo;
    [Ignore]
    public virtual ObservableCollection<Merlin_Citas_HojaDeTrabajo> Merlin_Citas_HojaDeTrabajo
    {
        get { return _Merlin_Citas_HojaDeTrabajo; }
        set { SetProperty(ref _Merlin_Citas_HojaDeTrabajo , value); }
    }
    ObservableCollection<EvvaRex_Gramas_Encabezado> _EvvaRex_Gramas_Encabezado;
    [Ignore]
    public virtual ObservableCollection<EvvaRex_Gramas_Encabezado> EvvaRex_Gramas_Encabezado
    {
        get { return _EvvaRex_Gramas_Encabezado; }
        set { SetProperty(ref _EvvaRex_Gramas_Encabezado , value); }
    }
    ObservableCollection<Merlin_Movimientos_Pedidos> _Merlin_Movimientos_Pedidos;
    [Ignore]
    public virtual ObservableCollection<Merlin_Movimientos_Pedidos> Merlin_Movimientos_Pedidos
    {
        get { return _Merlin_Movimientos_Pedidos; }
        set { SetProperty(ref _Merlin_Movimientos_Pedidos , value); }
    }
    /// <summary>
    /// Returns NumIdCita boxed as object, so an Equals check against it needs a decimal. For
    /// example, ((object)5m).Equals(5) is false because the boxed int is a different type.
    /// </summary>
    [Ignore]
    public object TagIdEntidad
    {
        get
        {
            return NumIdCita;
        }
    }

    /// <summary>
    /// Auto-property with no initializer, so it stays null until tagging code assigns it.
    /// </summary>
    [Ignore]
    public List<EvvaRexTagsGroups> FiltroGrupo { get; set; }
    /// <summary>
    /// Kept in step by hand with the class name, since nameof is not used here.
    /// </summary>
    [Ignore]
    public string ClassName
    {
        get
        {
            return "Merlin_Citas_Encabezado";
        }
    }

    /// <summary>
    /// Text name of the property whose value TagIdEntidad returns; it and NumIdCita must be renamed
    /// together.
    /// </summary>
    [Ignore]
    public string KeyName
    {
        get
        {
            return "NumIdCita";
        }
    }

    /// <summary>
    /// Casts the enum member named after this class to int, so the number follows that member's
    /// value in TipoEntidadEtiquetable.
    /// </summary>
    [Ignore]
    public int TagTipoEntidad
    {
        get
        {
            return (int)TipoEntidadEtiquetable.Merlin_Citas_Encabezado;
        }
    }

    /// <summary>
    /// Returns StrNombreVentana as is, so it is null or empty whenever that column is.
    /// </summary>
    [Ignore]
    public string DescripcionEntidad
    {
        get
        {
            return StrNombreVentana;
        }
    }
    /// <summary>
    /// Fixed display title; it does not change with the appointment's data.
    /// </summary>
    [Ignore]
    public string Titulo
    {
        get
        {
            return "Citas /Calendario";
        }
    }

    /// <summary>
    /// Defaults to false, and nothing in this class reads or sets it.
    /// </summary>
    [Ignore]
    public bool LockQueryTags { get; set; }

        /// <summary>
        /// Starts null, like FiltroGrupo, until assigned.
        /// </summary>
        [Ignore]
        public List<EvvaRex_Tags> Tags { get; set; }

        /// <summary>
        /// Unlike the collections built in the constructor, this one starts null. It goes through
        /// SetProperty only when replaced as a whole; adding items changes it in place.
        /// </summary>
        ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;
    /// <summary>
    /// Gets or sets the collection of tags associated with this entity.
    /// </summary>
    [Ignore]
    public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get { return _Etiquetas; }
            set { SetProperty(ref _Etiquetas, value); }
        }

        /// <summary>
        /// Builds a fresh collection on every read, so edits to the returned list or its items are
        /// lost on the next get, and two reads never return the same instance. It lists eight
        /// groups with ids 69 to 74, 79 and 80. None lets the user add new tags, and all expect a
        /// count of 1. The first uses the "&lt;=" multiplicity, while the other seven use "=".
        /// </summary>
        [Ignore]
        public ObservableCollection<EvvaRex_GrupoTag> TagGrupos
        {
            get
            {
                return new ObservableCollection<EvvaRex_GrupoTag>
            {
                new EvvaRex_GrupoTag {IdGrupoTag=69, CanUserAddNew = false, NombreGrupoTag="RIPSCausaExternaVersion2", CantidadEsperada=1,Multiplicidad="<="},
                new EvvaRex_GrupoTag {IdGrupoTag=70, CanUserAddNew = false, NombreGrupoTag="RIPSModalidadAtencion", CantidadEsperada=1,Multiplicidad="="},
                new EvvaRex_GrupoTag {IdGrupoTag=71, CanUserAddNew = false, NombreGrupoTag="RIPSGrupoServicios", CantidadEsperada=1,Multiplicidad="="},
                new EvvaRex_GrupoTag {IdGrupoTag=72, CanUserAddNew = false, NombreGrupoTag="RIPSServicios", CantidadEsperada=1,Multiplicidad="="},
                new EvvaRex_GrupoTag {IdGrupoTag=73, CanUserAddNew = false, NombreGrupoTag="RIPSFinalidad ConsultaV2", CantidadEsperada=1,Multiplicidad="="},
                new EvvaRex_GrupoTag {IdGrupoTag=74, CanUserAddNew = false, NombreGrupoTag="RIPSCups", CantidadEsperada=1,Multiplicidad="="},
                new EvvaRex_GrupoTag {IdGrupoTag=79, CanUserAddNew = false, NombreGrupoTag="RIPS Cobertura Plan", CantidadEsperada=1,Multiplicidad="="},
                new EvvaRex_GrupoTag {IdGrupoTag=80, CanUserAddNew = false, NombreGrupoTag="RIPS Modalidad de Pago", CantidadEsperada=1,Multiplicidad="="},
            };
            }
        }

        /// <summary>
        /// Columns of the RIPS appointment read when the consultation file is built (SaludFuncs.RipsFuncsFacturar),
        /// as on Merlin_Citas_Detalle, plus the diagnosis text that sets the principal diagnosis type.
        /// </summary>
        public DateTime? D_CITA { get; set; }
        /// <summary>
        /// Like D_CITA, these are auto-properties that bypass SetProperty and carry no [Ignore], so
        /// sqlite-net maps them as table columns.
        /// </summary>
        public DateTime? H_INI { get; set; }
        public string StrConsultorio { get; set; }
        public string StrServicio { get; set; }
        public string StrEspecialista { get; set; }
        public string StrFinConsulta { get; set; }
        public string StrCausaExterna { get; set; }
        public string StrDiagnostico { get; set; }
    }
}
