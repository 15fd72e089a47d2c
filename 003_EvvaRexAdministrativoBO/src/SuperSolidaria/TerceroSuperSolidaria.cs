/*
 * Flattens one Merlin_Contratos record into a row of string and integer values, each assigned
 * through the inherited SetProperty. Load fills every property in one pass and must run before the
 * values are read. Booleans become 1 or 0 and dates become strings through ToBritish. Coded
 * attributes come from meta tags through GetMetaTagValue, which yields 0 when a tag or its value
 * is missing. The meta-tag reads and the attendance check share one cloned DapperContext that is
 * disposed when Load ends.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;
using EvvaRex.Helpers;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using System.Linq;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Administrativo.BO.SuperSolidaria
{
    /// <summary>
    /// A row of text and number fields that holds a copy of the contract's data, with nothing
    /// linking it back to the source record once Load has run.
    /// </summary>
    public class TerceroSuperSolidaria : BaseModel
    {
        /// <summary>
        /// Dates are kept here as already formatted strings, flags as 1 or 0, and coded attributes
        /// as integer codes where 0 means no tag or no value was found.
        /// </summary>
        private string _TipoIdentificacion;
        private string _Identificacion;
        private string _PrimerApellido;
        private string _SegundoApellido;
        private string _Nombres;
        private string _FechaIngreso;
        private string _Telefono;
        private string _Direccion;
        private int _Asociado;
        private int _Activo;
        private string _ActividadEconomica;
        private string _CodigoMunicipio;
        private string _EMail;
        private int _Genero;
        private int _Empleado;
        private int _TipoContrato;
        private int _Escolaridad;
        private int _Estrato;
        private int _NivelIngresos;
        private string _FechaNacimiento;
        private int _EstadoCivil;
        private int _MujerCabezaDeFamilia;
        private int _Ocupacion;
        private int _SectorEconomico;
        private int _JornadaLaboral;
        private string _FechaRetiroAsociado;
        private int _AsisitioUltimaAsamblea;
        private string _TelefonoMovil;

        /// <summary>
        /// Each property has a plain getter and a setter that goes through SetProperty, so a value
        /// written directly bypasses whatever that base method does.
        /// </summary>
        public string TipoIdentificacion
        {
            get { return _TipoIdentificacion; }
            set { SetProperty(ref _TipoIdentificacion, value); }
        }
        
        public string Identificacion
        {
            get { return _Identificacion; }
            set { SetProperty(ref _Identificacion, value); }
        }
        
        public string PrimerApellido
        {
            get { return _PrimerApellido; }
            set { SetProperty(ref _PrimerApellido, value); }
        }
        
        public string SegundoApellido
        {
            get { return _SegundoApellido; }
            set { SetProperty(ref _SegundoApellido, value); }
        }
        
        public string Nombres
        {
            get { return _Nombres; }
            set { SetProperty(ref _Nombres, value); }
        }
        
        public string FechaIngreso
        {
            get { return _FechaIngreso; }
            set { SetProperty(ref _FechaIngreso, value); }
        }
        
        public string Telefono
        {
            get { return _Telefono; }
            set { SetProperty(ref _Telefono, value); }
        }
        
        public string Direccion
        {
            get { return _Direccion; }
            set { SetProperty(ref _Direccion, value); }
        }
        
        public int Asociado
        {
            get { return _Asociado; }
            set { SetProperty(ref _Asociado, value); }
        }
        
        public int Activo
        {
            get { return _Activo; }
            set { SetProperty(ref _Activo, value); }
        }
        
        public string ActividadEconomica
        {
            get { return _ActividadEconomica; }
            set { SetProperty(ref _ActividadEconomica, value); }
        }
        
        public string CodigoMunicipio
        {
            get { return _CodigoMunicipio; }
            set { SetProperty(ref _CodigoMunicipio, value); }
        }
        
        public string EMail
        {
            get { return _EMail; }
            set { SetProperty(ref _EMail, value); }
        }
        
        public int Genero
        {
            get { return _Genero; }
            set { SetProperty(ref _Genero, value); }
        }
        
        public int Empleado
        {
            get { return _Empleado; }
            set { SetProperty(ref _Empleado, value); }
        }
        
        public int TipoContrato
        {
            get { return _TipoContrato; }
            set { SetProperty(ref _TipoContrato, value); }
        }
        
        public int Escolaridad
        {
            get { return _Escolaridad; }
            set { SetProperty(ref _Escolaridad, value); }
        }
        
        public int Estrato
        {
            get { return _Estrato; }
            set { SetProperty(ref _Estrato, value); }
        }
        
        public int NivelIngresos
        {
            get { return _NivelIngresos; }
            set { SetProperty(ref _NivelIngresos, value); }
        }
        
        public string FechaNacimiento
        {
            get { return _FechaNacimiento; }
            set { SetProperty(ref _FechaNacimiento, value); }
        }
        
        public int EstadoCivil
        {
            get { return _EstadoCivil; }
            set { SetProperty(ref _EstadoCivil, value); }
        }
        
        public int MujerCabezaDeFamilia
        {
            get { return _MujerCabezaDeFamilia; }
            set { SetProperty(ref _MujerCabezaDeFamilia, value); }
        }
        
        public int Ocupacion
        {
            get { return _Ocupacion; }
            set { SetProperty(ref _Ocupacion, value); }
        }
        
        public int SectorEconomico
        {
            get { return _SectorEconomico; }
            set { SetProperty(ref _SectorEconomico, value); }
        }
        
        public int JornadaLaboral
        {
            get { return _JornadaLaboral; }
            set { SetProperty(ref _JornadaLaboral, value); }
        }
        
        public string FechaRetiroAsociado
        {
            get { return _FechaRetiroAsociado; }
            set { SetProperty(ref _FechaRetiroAsociado, value); }
        }
        
        public int AsisitioUltimaAsamblea
        {
            get { return _AsisitioUltimaAsamblea; }
            set { SetProperty(ref _AsisitioUltimaAsamblea, value); }
        }
        
        public string TelefonoMovil
        {
            get { return _TelefonoMovil; }
            set { SetProperty(ref _TelefonoMovil, value); }
        }
        
        /// <summary>
        /// Load requires the Merlin_Terceros_Tipos_De_Identificacion, Merlin_Geo_Ubicaciones and
        /// Merlin_Terceros_DatosPaciente navigations and StrNitUsuario to be non-null, because they
        /// are dereferenced or trimmed without checks and a null would throw a
        /// NullReferenceException partway through.
        /// </summary>
        public async Task Load(Merlin_Contratos tercero, int idTagAsistencia, DapperContext context)
        {
            // The clone is passed to every awaited lookup below, and the using block disposes it
            // even if one of those lookups throws.
            using (var dpCx = Cx.Clone(context))
            {
                TipoIdentificacion = tercero.Merlin_Terceros_Tipos_De_Identificacion.StrCodigoTipoIdentificacion.Trim();
                // A legal person (Juridica) is formatted as the number split into groups of three with hyphens, then
                // a final hyphen and the verification digit. Every other type is sent as the
                // trimmed number alone.
                if (tercero.IntTipoPersona == (int)TipoPersona.Juridica)
                    Identificacion =
                        tercero.StrNitUsuario.StringSplitBySize(3, "-") + "-" +
                        tercero.IntDigitoVerificacion.ToString().Trim();
                else
                    Identificacion = tercero.StrNitUsuario.Trim();

                // Only the two surnames are coalesced to empty strings. Telefono, EMail,
                // ActividadEconomica and TelefonoMovil are copied as they are and may stay null.
                PrimerApellido = tercero.PrimerApellido ?? "";
                SegundoApellido = tercero.SegundoApellido ?? "";
                // C# concatenation treats a null as empty, so PrimerNombre "Ana" with no
                // SegundoNombre gives "Ana " with a trailing space before control characters are
                // stripped.
                Nombres = (tercero.PrimerNombre + " " + tercero.SegundoNombre)
                    .RemoveControlCharacters();
                // The formatted string is whatever the ToBritish extension produces.
                // FechaNacimiento and FechaRetiroAsociado use the same helper, so all three dates
                // share one format.
                FechaIngreso = tercero.DatFechaInstalacion.ToBritish();
                Telefono = tercero.StrTelefono;
                Direccion = tercero.StrDireccion.RemoveControlCharacters();
                // Asociado mirrors BitEsContrato directly, while Activo is inverted: a contract
                // with BitEstadoTerminado true gives Activo 0, and a contract that is not
                // terminated gives 1.
                Asociado = tercero.BitEsContrato ? 1 : 0;
                Activo = tercero.BitEstadoTerminado ? 0 : 1;
                ActividadEconomica = tercero.ActividadEconomica;
                CodigoMunicipio = tercero.Merlin_Geo_Ubicaciones.StrCodigoGeo2;
                EMail = tercero.StrEmail;
                // The meta-tag reads run one after another, each awaited before the next starts,
                // all on the same cloned context. An untagged attribute leaves its property at 0
                // rather than throwing.
                Genero = await GetMetaTagValue(tercero,
                    MetaTagsEnum.Identificacion_Genero,
                    dpCx);
                Empleado = tercero.BitEmpleado ? 1: 0;
                TipoContrato = await GetMetaTagValue(tercero,
                    MetaTagsEnum.Trabajadores_TipoContrato,
                    dpCx);
                Escolaridad = await GetMetaTagValue(tercero,
                    MetaTagsEnum.SocioDemografico_NivelEducativo,
                    dpCx);
                Estrato = await GetMetaTagValue(tercero,
                    MetaTagsEnum.LocalDeResidencia_EstratoSocio,
                    dpCx);
                NivelIngresos = await GetMetaTagValue(tercero,
                    MetaTagsEnum.Generacion_Ingresos_Rango_Ganancias,
                    dpCx);
                FechaNacimiento = tercero.Merlin_Terceros_DatosPaciente.DatFechaNacimiento.ToBritish();
                EstadoCivil = await GetMetaTagValue(tercero,
                    MetaTagsEnum.SocioDemografico_EstadoCivil,
                    dpCx);
                // Unlike the coded attributes, this flag is read from the patient data record, not
                // from a meta tag.
                MujerCabezaDeFamilia = tercero.Merlin_Terceros_DatosPaciente.MujerCabezaDeFamilia ? 1 : 0;
                Ocupacion = await GetMetaTagValue(tercero,
                    MetaTagsEnum.DatosPrincipales_Ocupacion,
                    dpCx);
                SectorEconomico = await GetMetaTagValue(tercero,
                    MetaTagsEnum.Generacion_Ingresos_Sector_Economico,
                    dpCx);
                JornadaLaboral = await GetMetaTagValue(tercero,
                    MetaTagsEnum.Trabajadores_Genero_Jornada_Laboral,
                    dpCx);
                FechaRetiroAsociado = tercero.FechaRetiro.ToBritish();
                // Any int is accepted by the cast to EvvaRexTags, even one that matches no named
                // member. The property is 1 only when IsTaggedAsync reports the contract as
                // carrying that tag.
                AsisitioUltimaAsamblea = await tercero.IsTaggedAsync((EvvaRexTags) idTagAsistencia, dpCx)? 1 : 0;
                TelefonoMovil = tercero.StrTeleFonoMoviltercero;

            }
        }

        /// <summary>
        /// GetMetaTagValue resolves one coded attribute in two steps: it finds the contract's tag
        /// in the given meta category, then reads the value attached to that tag and parses it as
        /// an integer.
        /// </summary>
        private async Task<int> GetMetaTagValue(
            Merlin_Contratos tercero, MetaTagsEnum meta, DapperContext context)
        {
            // When the contract has several tags in the category, only the first one in the order
            // MetaTags returns is used and the rest are ignored.
            var tag = (await tercero.MetaTags(meta, context)).FirstOrDefault();
            
            if (tag == null)
                    return 0;

            var idTag = tag.IdTag;
                
            // The attached value is read through Cx.CloneOrDefault(null), not through the context
            // parameter that the tag lookup used.
            var valor = await Funcs.MetaTagAttachedValue(idTag, meta, Cx.CloneOrDefault(null));

            if (valor == null)
                return 0;
            // int.Parse accepts surrounding whitespace, so " 3 " gives 3. An empty or non-numeric
            // string throws FormatException, and a value beyond the int range throws
            // OverflowException. Either exception propagates out of Load.
            return int.Parse(valor);
        }

    }
}
