/*
 * Models one appointment detail line: its timing, status, billing value, price list, links to the
 * header and related service, and a set of nullable health classifier ids. Each classifier id has
 * a matching object link. Two child collections hold attached files and diagnoses. All link and
 * collection properties are marked [Ignore], so only the scalar values are mapped and the related
 * objects must be filled in by id. The trailing plain properties carry the values read when a
 * consultation record is built.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Citas_Detalle : BaseModel
    {
        /// <summary>
        /// Only the two collections are created here; every single-object link such as
        /// Merlin_Citas_Encabezado or Merlin_ListasPrecios starts null until assigned.
        /// </summary>
        public Merlin_Citas_Detalle()
        {
            this.Merlin_Citas_Detalle_Archivos = new ObservableCollection<Merlin_Citas_Detalle_Archivos>();
            this.Merlin_Citas_Detalle_Diagnostico = new ObservableCollection<Merlin_Citas_Detalle_Diagnostico>();
        }
        /// <summary>
        /// NumIdConcepto and NumIdTerceroVendedor are nullable decimals, so a detail can exist
        /// without a concept or seller.
        /// </summary>
        public decimal? NumIdConcepto { get => _NumIdConcepto; set => this.SetProperty(ref _NumIdConcepto, value); }
        public decimal? NumIdTerceroVendedor { get => _NumIdTerceroVendedor; set => this.SetProperty(ref _NumIdTerceroVendedor, value); }
        /// <summary>
        /// DatFechaIni and DatFechaFin are non-nullable and default to DateTime.MinValue. No check
        /// here keeps Fin at or after Ini.
        /// </summary>
        public DateTime DatFechaIni { get => _DatFechaIni; set => this.SetProperty(ref _DatFechaIni, value); }
        public DateTime DatFechaFin { get => _DatFechaFin; set => this.SetProperty(ref _DatFechaFin, value); }
        /// <summary>
        /// NumEstado is an int status value held alongside the ignored Merlin_Citas_Estados link;
        /// changing one does not update the other.
        /// </summary>
        public int NumEstado { get => _NumEstado; set => this.SetProperty(ref _NumEstado, value); }
        /// <summary>
        /// NumIdEncCita holds the header's id and Merlin_Citas_Encabezado the header object; both
        /// must be kept in step by the caller.
        /// </summary>
        public decimal NumIdEncCita { get => _NumIdEncCita; set => this.SetProperty(ref _NumIdEncCita, value); }
        public string StrDescripcion { get => _StrDescripcion; set => this.SetProperty(ref _StrDescripcion, value); }
        /// <summary>
        /// NumValorFacturacion is a non-nullable decimal and reads 0 until set, so an unpriced line
        /// is indistinguishable from a zero-valued one.
        /// </summary>
        public decimal NumValorFacturacion { get => _NumValorFacturacion; set => this.SetProperty(ref _NumValorFacturacion, value); }
        /// <summary>
        /// IntIdListaPrecios is optional; when it is null, the ignored Merlin_ListasPrecios link
        /// has no id to be loaded from.
        /// </summary>
        public int? IntIdListaPrecios { get => _IntIdListaPrecios; set => this.SetProperty(ref _IntIdListaPrecios, value); }
        /// <summary>
        /// NumIdDetCita is the key that Merlin_Citas_Detalle_Archivos repeats, together with
        /// NumIdEncCita, to point back at this line.
        /// </summary>
        public decimal NumIdDetCita { get => _NumIdDetCita; set => this.SetProperty(ref _NumIdDetCita, value); }
        public decimal? NumIdServicioAsociado { get => _NumIdServicioAsociado; set => this.SetProperty(ref _NumIdServicioAsociado, value); }
        /// <summary>
        /// Merlin_Citas_Detalle_Archivos carries its own StrArchivoHistorialXML for each file; the
        /// two values are stored separately.
        /// </summary>
        public string StrArchivoHistorialXML { get => _StrArchivoHistorialXML; set => this.SetProperty(ref _StrArchivoHistorialXML, value); }
        /// <summary>
        /// These health classifiers are nullable ids; each matching EvvaRex_Salud_* link below is
        /// ignored and must be loaded by id.
        /// </summary>
        public int? IdAmbitoProcedimiento { get => _IdAmbitoProcedimiento; set => this.SetProperty(ref _IdAmbitoProcedimiento, value); }
        public int? IdFinalidadprocedimiento { get => _IdFinalidadprocedimiento; set => this.SetProperty(ref _IdFinalidadprocedimiento, value); }
        public int? IdTipoPersonaQueAtiende { get => _IdTipoPersonaQueAtiende; set => this.SetProperty(ref _IdTipoPersonaQueAtiende, value); }
        public int? IdFinalidadConsulta { get => _IdFinalidadConsulta; set => this.SetProperty(ref _IdFinalidadConsulta, value); }
        public int? IdCausaExterna { get => _IdCausaExterna; set => this.SetProperty(ref _IdCausaExterna, value); }
        public int? IdFormarealizacion { get => _IdFormarealizacion; set => this.SetProperty(ref _IdFormarealizacion, value); }
        /// <summary>
        /// Child files; the collection's contents are not persisted with this row and must be added
        /// by the caller.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Detalle_Archivos> Merlin_Citas_Detalle_Archivos { get => _Merlin_Citas_Detalle_Archivos; set => this.SetProperty(ref _Merlin_Citas_Detalle_Archivos, value); }
        [Ignore]
        public virtual ObservableCollection<Merlin_Citas_Detalle_Diagnostico> Merlin_Citas_Detalle_Diagnostico { get => _Merlin_Citas_Detalle_Diagnostico; set => this.SetProperty(ref _Merlin_Citas_Detalle_Diagnostico, value); }
        [Ignore]
        public virtual Merlin_Citas_Estados Merlin_Citas_Estados { get => _Merlin_Citas_Estados; set => this.SetProperty(ref _Merlin_Citas_Estados, value); }
        /// <summary>
        /// The property name adds _Actividad to the Merlin_ConceptosFacturacion type name, so it
        /// differs from the naming of the other links.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion_Actividad { get => _Merlin_ConceptosFacturacion_Actividad; set => this.SetProperty(ref _Merlin_ConceptosFacturacion_Actividad, value); }
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos { get => _Merlin_Contratos; set => this.SetProperty(ref _Merlin_Contratos, value); }
        [Ignore]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios { get => _Merlin_ListasPrecios; set => this.SetProperty(ref _Merlin_ListasPrecios, value); }
        /// <summary>
        /// The six EvvaRex_Salud_* links mirror the Id* classifier fields. Setting a link does not
        /// change its id field, and setting an id does not change its link.
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Salud_AmbitoProcedimiento EvvaRex_Salud_AmbitoProcedimiento { get => _EvvaRex_Salud_AmbitoProcedimiento; set => this.SetProperty(ref _EvvaRex_Salud_AmbitoProcedimiento, value); }
        [Ignore]
        public virtual EvvaRex_Salud_CausaExterna EvvaRex_Salud_CausaExterna { get => _EvvaRex_Salud_CausaExterna; set => this.SetProperty(ref _EvvaRex_Salud_CausaExterna, value); }
        [Ignore]
        public virtual EvvaRex_Salud_FinalidadDeLaConsulta EvvaRex_Salud_FinalidadDeLaConsulta { get => _EvvaRex_Salud_FinalidadDeLaConsulta; set => this.SetProperty(ref _EvvaRex_Salud_FinalidadDeLaConsulta, value); }
        [Ignore]
        public virtual EvvaRex_Salud_FinalidadDelProcedimiento EvvaRex_Salud_FinalidadDelProcedimiento { get => _EvvaRex_Salud_FinalidadDelProcedimiento; set => this.SetProperty(ref _EvvaRex_Salud_FinalidadDelProcedimiento, value); }
        [Ignore]
        public virtual EvvaRex_Salud_FormaRealizacionActoQuirurgico EvvaRex_Salud_FormaRealizacionActoQuirurgico { get => _EvvaRex_Salud_FormaRealizacionActoQuirurgico; set => this.SetProperty(ref _EvvaRex_Salud_FormaRealizacionActoQuirurgico, value); }
        [Ignore]
        public virtual EvvaRex_Salud_TipoPersonaQueAtiende EvvaRex_Salud_TipoPersonaQueAtiende { get => _EvvaRex_Salud_TipoPersonaQueAtiende; set => this.SetProperty(ref _EvvaRex_Salud_TipoPersonaQueAtiende, value); }
        /// <summary>
        /// Back-reference to the header object; like the other links, it stays null unless
        /// assigned.
        /// </summary>
        [Ignore]
        public virtual Merlin_Citas_Encabezado Merlin_Citas_Encabezado { get => _Merlin_Citas_Encabezado; set => this.SetProperty(ref _Merlin_Citas_Encabezado, value); }

        /// <summary>
        /// Backing fields for the SetProperty-based properties; nullable ones start null and
        /// numeric ones start at 0.
        /// </summary>
        private decimal? _NumIdConcepto;
        private decimal? _NumIdTerceroVendedor;
        private DateTime _DatFechaIni;
        private DateTime _DatFechaFin;
        private int _NumEstado;
        private decimal _NumIdEncCita;
        private string _StrDescripcion;
        private decimal _NumValorFacturacion;
        private int? _IntIdListaPrecios;
        private decimal _NumIdDetCita;
        private decimal? _NumIdServicioAsociado;
        private string _StrArchivoHistorialXML;
        private int? _IdAmbitoProcedimiento;
        private int? _IdFinalidadprocedimiento;
        private int? _IdTipoPersonaQueAtiende;
        private int? _IdFinalidadConsulta;
        private int? _IdCausaExterna;
        private int? _IdFormarealizacion;
        private ObservableCollection<Merlin_Citas_Detalle_Archivos> _Merlin_Citas_Detalle_Archivos;
        private ObservableCollection<Merlin_Citas_Detalle_Diagnostico> _Merlin_Citas_Detalle_Diagnostico;
        private Merlin_Citas_Estados _Merlin_Citas_Estados;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion_Actividad;
        private Merlin_Contratos _Merlin_Contratos;
        private Merlin_ListasPrecios _Merlin_ListasPrecios;
        private EvvaRex_Salud_AmbitoProcedimiento _EvvaRex_Salud_AmbitoProcedimiento;
        private EvvaRex_Salud_CausaExterna _EvvaRex_Salud_CausaExterna;
        private EvvaRex_Salud_FinalidadDeLaConsulta _EvvaRex_Salud_FinalidadDeLaConsulta;
        private EvvaRex_Salud_FinalidadDelProcedimiento _EvvaRex_Salud_FinalidadDelProcedimiento;
        private EvvaRex_Salud_FormaRealizacionActoQuirurgico _EvvaRex_Salud_FormaRealizacionActoQuirurgico;
        private EvvaRex_Salud_TipoPersonaQueAtiende _EvvaRex_Salud_TipoPersonaQueAtiende;
        private Merlin_Citas_Encabezado _Merlin_Citas_Encabezado;

        /// <summary>
        /// Columns of the RIPS appointment read when the consultation file is built (SaludFuncs.RipsFuncsFacturar):
        /// appointment number, date and start time, office, service and specialist codes, purpose
        /// of the consultation and external cause.
        /// </summary>
        public decimal? N_CITA { get; set; }
        /// <summary>
        /// D_CITA and H_INI are both DateTime? and are held separately, one for the date and one
        /// for the start time.
        /// </summary>
        public DateTime? D_CITA { get; set; }
        public DateTime? H_INI { get; set; }
        /// <summary>
        /// These, like the ones above, are plain auto-properties that do not call SetProperty,
        /// unlike every other property of this class. They are also not marked [Ignore].
        /// </summary>
        public string StrConsultorio { get; set; }
        public string StrServicio { get; set; }
        public string StrEspecialista { get; set; }
        public string StrFinConsulta { get; set; }
        public string StrCausaExterna { get; set; }
    }
}
