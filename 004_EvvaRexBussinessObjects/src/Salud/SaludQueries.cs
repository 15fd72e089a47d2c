using Dapper;
using EvvaRex.Tools.Dapper;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace EvvaRex.BussinessObjects.Salud
{
    /// <summary>
    /// One condition of a query: the column (and parameter) name and the value it must hold.
    /// </summary>
    public class Filter : DbParam
    {
        public Filter(string name, object value) : base(name, value) { }
    }

    /// <summary>
    /// The conditions of a query, handed to the command as its parameters (one per filter).
    /// </summary>
    public class MerlinFilter : DynamicParameters
    {
        public MerlinFilter Add(Filter filter)
        {
            Add(filter.Name, filter.Value);
            return this;
        }
    }

    /// <summary>
    /// A command with the parameters its conditions read.
    /// </summary>
    public class SqlQuery
    {
        public string Command { get; init; }
        public MerlinFilter Parameters { get; init; }
    }

    public static class SqlQueryExtensions
    {
        public static Task<T> QueryFirstOrDefaultAsync<T>(this DapperContext context, SqlQuery query)
            => context.QueryFirstOrDefaultAsync<T>(query.Command, query.Parameters);
    }

    /// <summary>
    /// Reads of whole tables: the rows whose columns hold each filter's value.
    /// </summary>
    public static class SQL
    {
        public static class Tables
        {
            public static SqlQuery EvvaRex_Tags(MerlinFilter filter, string columns = "*") => Select(nameof(EvvaRex_Tags), filter, columns);

            public static SqlQuery Merlin_Contratos(MerlinFilter filter, string columns = "*") => Select(nameof(Merlin_Contratos), filter, columns);

            public static SqlQuery Merlin_Terceros_Tipos_De_Identificacion(MerlinFilter filter, string columns = "*") => Select(nameof(Merlin_Terceros_Tipos_De_Identificacion), filter, columns);

            static SqlQuery Select(string table, MerlinFilter filter, string columns)
            {
                var where = string.Join(" and ", filter.ParameterNames.Select(p => $"{p} = @{p}"));
                return new SqlQuery
                {
                    Command = $"select {columns} from {table}" + (where.Length > 0 ? $" where {where}" : ""),
                    Parameters = filter
                };
            }
        }
    }

    /// <summary>
    /// The health module's named queries.
    /// </summary>
    public static class Queries
    {
        public static class Citas
        {
            /// <summary>
            /// The appointments of @arrCitas (ids separated by commas) that have no invoice yet, one row a detail,
            /// with the concept billed and the professional who attends it.
            /// </summary>
            public const string FacturaFevRipsPorCitas =
                "select E.NumIdTercero, E.NumIdCita, D.NumIdConcepto, E.StrIdDocumentoFacturacion, " +
                "       E.StrIdDocumento_PresupuestoRelacionado, D.NumIdTerceroVendedor, D.DatFechaIni, D.NumIdDetCita " +
                "  from Merlin_Citas_Encabezado as E " +
                "       inner join Merlin_Citas_Detalle as D on E.NumIdCita = D.NumIdEncCita " +
                " where E.NumIdCita in (select cast(value as numeric(18, 0)) from string_split(@arrCitas, ',')) " +
                "   and E.StrIdDocumentoFacturacion is null";
        }

        public static class Rips
        {
            /// <summary>
            /// The diagnoses of appointment @numId: codigo, and tipo "Principal" for the one that carries the
            /// principal diagnosis type, "Relacionado" for the others.
            /// </summary>
            public const string ListadoDiagnosticos =
                "select ltrim(rtrim(dx.IdDiagnostico)) as codigo, " +
                "       case when dx.IdTipoDiagnosticoPrincipal is null then 'Relacionado' else 'Principal' end as tipo " +
                "  from Merlin_Citas_Detalle_Diagnostico as dx " +
                " where dx.NumIdEncCita = @numId " +
                "   and ltrim(rtrim(isnull(dx.IdDiagnostico, ''))) <> '' " +
                " order by case when dx.IdTipoDiagnosticoPrincipal is null then 1 else 0 end, dx.IdDiagnostico";
        }
    }

    /// <summary>
    /// The installation's settings read from ConfigurationsXml.xml beside the program; without the file
    /// every value is empty.
    /// </summary>
    public static class ConfigurationsXml
    {
        static readonly Lazy<ConfiguracionPrincipal> principal = new(() =>
        {
            var path = Path.Combine(AppContext.BaseDirectory, "ConfigurationsXml.xml");
            if (!File.Exists(path)) return new ConfiguracionPrincipal();
            using var stream = File.OpenRead(path);
            return (ConfiguracionPrincipal)new XmlSerializer(typeof(ConfiguracionPrincipal)).Deserialize(stream);
        });

        public static ConfiguracionPrincipal Principal => principal.Value;

        [XmlRoot("Principal")]
        public class ConfiguracionPrincipal
        {
            public Regimen PrincipalRegimen { get; set; } = new();
        }

        public class Regimen
        {
            public string DescripcionSede { get; set; }
            public string CodigoDavidBarrera { get; set; }
        }
    }
}
