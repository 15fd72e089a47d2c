using OfficeOpenXml;
using OfficeOpenXml.Style;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Pos;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;

namespace EvvaRex.BussinessObjects;

/// <summary>
/// Definición de funciones de la empresa
/// </summary>
public static partial class Funcs
{
    /// <summary>
    /// Obtiene el valor adjunto a un Tag de SuperListas específico
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="etiquetable"></param>
    /// <param name="idTag"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<T> GetTagAttachedValue<T>(IEtiquetable etiquetable, int idTag, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        var cmd = @"SELECT ValorAdjunto 
   FROM EvvaRex_Tags_EntidadesEtiquetadas with(nolock) 
   WHERE IdTag = @IdTag and IdEntidad = @IdEntidad and IdTipoEntidad = @IdTipoEntidad ";
        var valorAdjunto = (await dpCx.QueryAsync<string>(cmd, new { IdTag = idTag, IdEntidad = etiquetable.TagIdEntidad, IdTipoEntidad = etiquetable.TagTipoEntidad })).FirstOrDefault();

        try
        {
            // Convert.ChangeType returns null for a null input only when T is a reference type.
            // When no row matches and T is a value type, it throws InvalidCastException instead,
            // and the catch turns that into default(T).
            return (T)Convert.ChangeType(valorAdjunto, typeof(T));
        }
        catch (InvalidCastException)
        {
            // Only InvalidCastException is caught here. A text value that cannot be parsed into T,
            // such as "abc" read as int, throws FormatException, and that exception reaches the
            // caller.
            return default;
        }

    }

    /// <summary>
    /// Obtiene los grupos de tags de acuerdo con el tipo de entidad que se le pase por parámetro
    /// </summary>
    /// <param name="idTipoEntidad"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<List<EvvaRex_GrupoTag>> GetTagsPorTipoDeEntidadAsync(int idTipoEntidad, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        var groupDictionary = new Dictionary<int, EvvaRex_GrupoTag>();

        var cmd = "select g.*, t.IdTag as _SplitPoint_, t.*" +
    "    from EvvaRex_GrupoTag as g left outer join EvvaRex_Tags as t on g.IdGrupoTag = t.IdGrupoTag" +
    "    where g.IdGrupoTag in (select Grupo from EvvaRex_Tags_GruposEntidad where IdEntidad = @IdEntidad) ";

        // Dapper calls the mapper once per joined row, so one group comes back as many references
        // to the same instance. Distinct() collapses these by reference, leaving one entry per
        // group. For example, 2 groups with 3 tags each give 6 rows and 2 groups.
        var res = (await dpCx.QueryAsync<EvvaRex_GrupoTag, EvvaRex_Tags, EvvaRex_GrupoTag>(cmd,
                                                                                                    (G, T) =>
                                                                                                    {
                                                                                                        // The dictionary is keyed by IdGrupoTag, so every
                                                                                                        // row of a group adds its tag to the first instance
                                                                                                        // seen for that group. Later copies of G are
                                                                                                        // discarded.
                                                                                                        if (!groupDictionary.TryGetValue(G.IdGrupoTag, out var grupEntry))
                                                                                                        {
                                                                                                            grupEntry = G;
                                                                                                            G.EvvaRex_Tags = G.EvvaRex_Tags ?? new ObservableCollection<EvvaRex_Tags>();
                                                                                                            groupDictionary.Add(G.IdGrupoTag, grupEntry);
                                                                                                        }
                                                                                                        // Because of the left outer join, a group with no
                                                                                                        // tags still yields one row. In that case T is
                                                                                                        // null and nothing is added to the group's
                                                                                                        // collection.
                                                                                                        if (T != null)
                                                                                                            grupEntry.EvvaRex_Tags.Add(T);
                                                                                                        return grupEntry;
                                                                                                    },
                                                                                                    new { IdEntidad = idTipoEntidad },
                                                                                                    splitOn: "_SplitPoint_")).Distinct().ToList();


        return res;
    }

    /// <summary>
    /// Obtiene todas las entidades parametrizadas de un tipo en particular
    /// </summary>
    /// <param name="tipo"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<List<IEtiquetable>> GetEtiquetablesPorTipoAsync(Etiquetables tipo, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);
        return await EvvaRex.BussinessObjects.DataRepository.Tags.EtiquetablesInfo.GetIEtiquetablesByTypeAsync(tipo, dpCx);
    }

    /// <summary>
    /// Validar si el tag existe y devolver la entidad para ser utilizada
    /// </summary>
    /// <param name="tagGroup"></param>
    /// <param name="tagName"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<EvvaRex_Tags> TagExistsInGroupByNameAsync(this int tagGroup, string tagName, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        var cmd = @"select * 
    from EvvaRex_Tags with (nolock) 
        where IdGrupoTag = @IdGrupoTag 
            and lower(NombreTag) = @NombreTag 
";

        // The column is lowered in SQL and the argument is lowered and trimmed here, which makes
        // the match case-insensitive. Spaces stored inside NombreTag still count, and a null
        // tagName throws before the query runs.
        var existe = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd, new { IdGrupoTag = tagGroup, NombreTag = tagName.ToLower().Trim() })).FirstOrDefault();
        return existe;

    }

    /// <summary>
    /// Crear un tag si no existe previamente para utilizarlo en el uso que se le quiera dar. El código generado puede ser utilizado por desarrolladores en funcionalidades específicas.
    /// </summary>
    /// <param name="grupo"></param>
    /// <param name="tagName"></param>
    /// <param name="tagCode"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<EvvaRex_Tags> CreateNewTagAsync(EvvaRex_GrupoTag grupo, string tagName, string tagCode, DapperContext context)
    {
        return await CreateNewTagAsync(grupo.IdGrupoTag, tagName, tagCode, context);
    }

    /// <summary>
    /// Crear un tag si no existe previamente para utilizarlo en el uso que se le quiera dar. El código generado puede ser utilizado por desarrolladores en funcionalidades específicas.
    /// </summary>
    /// <param name="grupo"></param>
    /// <param name="tagName"></param>
    /// <param name="tagCode"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<EvvaRex_Tags> CreateNewTagAsync(int grupo, string tagName, string tagCode, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        // The existence check and the insert are separate statements with no transaction between
        // them. Two concurrent calls with the same name can therefore both insert.
        var tag = await TagExistsInGroupByNameAsync(grupo, tagName, dpCx);
        if (tag == null)
        {
            tag = new()
            {
                IdGrupoTag = grupo,
                NombreTag = tagName,
                Codigo = tagCode ?? string.Empty
            };
            // The Id is assigned before InsertAsync, which means the insert does not rely on the
            // database generating it.
            await AsignarIdTag(tag, dpCx);

            await dpCx.InsertAsync(tag);
        }


        return tag;
    }




    /// <summary>
    /// Consulta los parámetros a nivel de empresa
    /// </summary>    
    /// <returns></returns>
    public async static Task<List<Merlin_parametrosEmpresa_Flex>> GetParametrosByGrupoAsync(ParametrosFlexGrupo grupo, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        var cmd = @$"select p.*, '.' as _SplitPoint_ , 
    e.* 
from Merlin_parametrosEmpresa_Flex as p 
    left outer join Merlin_parametrosEmpresa_Flex_Enc as e on p.IntIdGrupoParametros = e.IntIdGrupoParametros 
where e.IntIdGrupoParametros = @IntIdGrupoParametros and p.Deprecated = 0 
order by IntOrden";
        var parms = (await dpCx.QueryAsync<Merlin_parametrosEmpresa_Flex>(cmd, new[] { typeof(Merlin_parametrosEmpresa_Flex), typeof(Merlin_parametrosEmpresa_Flex_Enc) }, (obs) =>
        {
            var parametro = (Merlin_parametrosEmpresa_Flex)obs[0];
            parametro.Merlin_parametrosEmpresa_Flex_Enc = (Merlin_parametrosEmpresa_Flex_Enc)obs[1];
            return parametro;
        }, new { IntIdGrupoParametros = (int)grupo, }, splitOn: "_SplitPoint_")).ToList();
        return parms;
    }

    /// <summary>
    /// Consulta los parámetros a nivel de empresa
    /// </summary>    
    /// <returns></returns>
    public async static Task<List<Merlin_parametrosEmpresa_Flex>> GetParametrosEmpresaAsync(DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        var cmd = @"select p.*, '.' as _SplitPoint_ , 
    e.* 
from Merlin_parametrosEmpresa_Flex as p 
    left outer join Merlin_parametrosEmpresa_Flex_Enc as e on p.IntIdGrupoParametros = e.IntIdGrupoParametros 
order by e.IntIdGrupoParametros, p.IntOrden ";
        var parms = (await dpCx.QueryAsync<Merlin_parametrosEmpresa_Flex>(cmd, new[] { typeof(Merlin_parametrosEmpresa_Flex), typeof(Merlin_parametrosEmpresa_Flex_Enc) }, (obs) =>
        {
            var parametro = (Merlin_parametrosEmpresa_Flex)obs[0];
            // The header can be null when a parameter has no matching
            // Merlin_parametrosEmpresa_Flex_Enc row.
            parametro.Merlin_parametrosEmpresa_Flex_Enc = (Merlin_parametrosEmpresa_Flex_Enc)obs[1];
            return parametro;
        }, null, splitOn: "_SplitPoint_")).ToList();
        return parms;
    }

    /// <summary>
    /// Consultar los grupos de parámetros
    /// </summary> 
    public async static Task<List<Merlin_parametrosEmpresa_Flex_Enc>> GetGruposParametrosAsyn(DapperContext context)
    {
        using var dpCx = Cx.Clone(context);

        return await dpCx.Select<Merlin_parametrosEmpresa_Flex_Enc>().ToListAsync();
    }

    /// <summary>
    /// Método para generar nombre Unico para el documento
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="archivo"></param>
    private static void GenerarNombreUnico<T>(ref (string path, T owner) archivo)
    {
        bool i = true;
        int Ver = 1;
        string path = archivo.path;

        while (i)
        {
            // Numbering starts at _Ver002, because the unversioned name counts as the first
            // version. For example, if "report.xlsx" and "report_Ver002.xlsx" already exist, the
            // result is "report_Ver003.xlsx".
            if (File.Exists(archivo.path + ".xlsx"))
            {
                Ver = Ver + 1;
                // Each version is built from the original path rather than the previous attempt,
                // so suffixes never stack. PadLeft(3) keeps names sortable up to 999.
                archivo.path = path + "_Ver" + Ver.ToString().PadLeft(3, '0');
            }
            else

                i = false;
        }

        // During the loop the path is kept without an extension, and ".xlsx" is appended only once
        // at the end.
        archivo.path = archivo.path + ".xlsx";
    }

    private class AproximarParameters
    {
        public ModoAproximarCifra Modo { get; set; }
        public string Funcion { get; set; }
        public int Rango { get; set; }
    }

    internal static void InstalarComponentesGraficos()
    {
    }

    /// <summary>
    /// Inicializar las credenciales por defecto para conectarse con el servidor de servicios
    /// </summary>
    internal static void InicializarCredenciales()
    {
        UserCredentials loginDefecto = new()
        {
            Usuario = InitialUser,
            Password = InitialPassword,
            MachineName = Environment.MachineName,
            ServiceToken = Settings.CustomerToken,
            AppMode = Settings.EndpointInfo.AppModeId,
            CustomerId = Settings.CustomerId
        };
        // The credentials are encrypted in place before they are handed to Cx. After this call the
        // object holds the crypted values, not the plain ones.
        loginDefecto.Crypt(string.Empty, false);

        // Settings is assigned to Cx before the default credentials are set.
        Cx.Settings = Settings;
        Cx.SetDefaultUserCredentials(loginDefecto, false);
    }

    /// <summary>
    /// Inicializar las credenciales por defecto para conectarse con el servidor de servicios
    /// </summary>
    internal static void InicializarCredencialesPorDefecto()
    {
        UserCredentials loginDefecto = new()
        {
            Usuario = InitialUser,
            Password = InitialPassword,
            MachineName = Environment.MachineName,
            ServiceToken = Settings.CustomerToken,
            AppMode = Settings.EndpointInfo.AppModeId,
            CustomerId = Settings.CustomerId
        };
        loginDefecto.Crypt(string.Empty, false);

        Cx.Settings = Settings;
        Cx.SetDefaultUserCredentials(loginDefecto, false);
    }

    /// <summary>
    /// Prueba la conexión con el servidor de servicios
    /// </summary>
    /// <returns></returns>
    internal static async Task ProbarConexionAsync()
    {
        // The client comes from ServicesFactory (url from the local/cloud settings, service
        // credentials attached); its Security operation group runs the test.
        using var apiService = await ServicesFactory.GetAPIService();
        var securityService = apiService.Security;

        try
        {
            using var dapperContext = Cx.Default();

            ApiGenericModel body = new(dapperContext.GetCredentials())
            {
                Creds = dapperContext.GetCredentials()
            };

            // Any failure of the connection test is swallowed, so this method never reports an
            // error to the caller.
            await securityService.TestServicesAsync(body.ToZJson());
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Devuelve la notación esperada para el tipo de datos que se le pase por parámetro.
    /// "I" = int
    /// "N" = decimal
    /// "D" = DateTime
    /// "B" = bool
    /// "S" = string
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    /// <exception cref="ArgumentOutOfRangeException">Se produce cuando el T no es int, decimal, bool, DateTime o string</exception>
    internal static string ObtenerNotacionTipo<T>()
    {
        // The comparison uses the short type name, lowered. A different type that shares a name
        // with one of the five listed, such as another type called "Decimal", would map to the
        // same code. Nullable types like int? have the name "nullable`1" and throw.
        var genericType = typeof(T).Name.ToLower();
        var integer = typeof(int).Name.ToLower();
        var decimalType = typeof(decimal).Name.ToLower();
        var date = typeof(DateTime).Name.ToLower();
        var boolean = typeof(bool).Name.ToLower();
        var strType = typeof(string).Name.ToLower();

        if (genericType == integer)
            return "I";
        else if (genericType == decimalType)
            return "N";
        else if (genericType == date)
            return "D";
        else if (genericType == boolean)
            return "B";
        else if (genericType == strType)
            return "S";
        else
            throw new ArgumentOutOfRangeException("Allowed values:" + integer + "," + decimalType + "," + boolean + "," + date + "," + strType);
    }

    /// <summary>
    /// Clase InstallInfo
    /// </summary>
    public class InstallInfo
    {
        /// <summary>
        /// Inicialización de InstallInfo
        /// </summary>
        /// <param name="version"></param>
        public InstallInfo(string version) => Version = version;

        /// <summary>
        /// Retorna la versión
        /// </summary>
        public string Version { get; }

        /// <summary>
        /// Retorna el tipo de instalación
        /// </summary>
        /// <returns></returns>
        public Funcs.InstallType InstallType()
        {
            // A null Version is treated as empty, which makes it NotInstalled rather than
            // throwing.
            var stringVersion = Version ?? string.Empty;
            // The checks run in order and are case-sensitive, so a version containing both "dev"
            // and "beta" is classified as Dev. The empty check comes after them, and any other
            // non-empty version counts as WebView2.
            if (stringVersion.Contains("dev"))
                return Funcs.InstallType.EdgeChromiumDev;
            else if (stringVersion.Contains("beta"))
                return Funcs.InstallType.EdgeChromiumBeta;
            else if (stringVersion.Contains("canary"))
                return Funcs.InstallType.EdgeChromiumCanary;
            else if (stringVersion.IsNullOrEmptyOrWhiteSpace())
                return Funcs.InstallType.NotInstalled;



            return Funcs.InstallType.WebView2;
        }
    }
}
