/*
 * Reads accounting rule configuration from the database for the rules engine. One query returns
 * the active classification rules of a module and target. The other returns the active posting
 * templates for a module and classification. Each row maps onto DbClasificacionRegla or
 * DbPostingTemplate by column name. The table names are constants joined into the SQL text, and
 * every filter value is passed as a query parameter.
 */
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    internal static class AccountingRulesDbProvider
    {
        /// <summary>
        /// The three rule tables. Only the classification and template tables are queried here.
        /// </summary>
        internal const string TableModulo = "dbo.EvvaRex_Contabilidad_ReglasModulo";
        internal const string TableClasif = "dbo.EvvaRex_Contabilidad_ClasificacionReglas";
        internal const string TableTpl = "dbo.EvvaRex_Contabilidad_PostingTemplates";

        public static async Task<List<DbClasificacionRegla>> LoadClasificacionReglasAsync(int intIdModulo, int aplicaA, DapperContext context, CancellationToken ct)
        {
            // Only active rules are returned, lowest Prioridad first, so a caller that takes the
            // first match gets the rule with the smallest number. with(nolock) reads without
            // waiting on locks and can see rows that are not yet committed.
            var cmd =
@"select * from " + TableClasif + @" with(nolock) 
 where IntIdModulo = @IntIdModulo and AplicaA = @AplicaA and Activo = 1 
 order by Prioridad asc ";

            // The query runs on the object returned by Cx.Clone(context), which is disposed when
            // the block ends.
            using (var dpCx = Cx.Clone(context))
            {
                var rows = (await dpCx.QueryAsync<DbClasificacionRegla>(cmd, new { IntIdModulo = intIdModulo, AplicaA = aplicaA })).ToList();
                return rows ?? new List<DbClasificacionRegla>();
            }
        }

        /// <summary>
        /// Returns the active templates for one module and classification, ordered by Secuencia
        /// ascending, so the postings come out in sequence order.
        /// </summary>
        public static async Task<List<DbPostingTemplate>> LoadPostingTemplatesAsync(int intIdModulo, string clasificacion, DapperContext context, CancellationToken ct)
        {
            var cmd =
@"select * from " + TableTpl + @" with(nolock) 
 where IntIdModulo = @IntIdModulo and Clasificacion = @Clasificacion and Activo = 1 
 order by Secuencia asc ";

            using (var dpCx = Cx.Clone(context))
            {
                var rows = (await dpCx.QueryAsync<DbPostingTemplate>(cmd, new { IntIdModulo = intIdModulo, Clasificacion = clasificacion })).ToList();
                return rows ?? new List<DbPostingTemplate>();
            }
        }
    }

    /// <summary>
    /// One row of the classification rules table. Prioridad orders the rules, and the Doc_ and Mov_
    /// columns are nullable, so a row can leave any of them empty. Clasificacion is the value used
    /// to look up templates.
    /// </summary>
    internal sealed class DbClasificacionRegla
    {
        public decimal IdClasificacionRegla { get; set; }
        public int IntIdModulo { get; set; }
        public int AplicaA { get; set; }
        public int Prioridad { get; set; }
        public bool Activo { get; set; }

        public bool? Doc_BitEstadoAnulado { get; set; }
        public bool? Doc_BitAnticipos { get; set; }
        public bool? Doc_BitOtrosIngresosEgresosNoCausados { get; set; }
        public bool? Doc_BitLegalizarAnticipos { get; set; }

        public bool? Mov_BitOtrosItms_Anticipos { get; set; }
        public bool? Mov_BitEsretencion { get; set; }

        public int? Mov_IntTipoEspecialItem { get; set; }
        public int? Mov_IntTipoRegistro { get; set; }

        public string Clasificacion { get; set; }
    }

    /// <summary>
    /// One posting template row. Each posting field comes as a pair: an int Src_ column and a Cte_
    /// column of the field's own type.
    /// </summary>
    internal sealed class DbPostingTemplate
    {
        public decimal IdPostingTemplate { get; set; }
        public int IntIdModulo { get; set; }
        public string Clasificacion { get; set; }
        public int Secuencia { get; set; }
        public bool Activo { get; set; }

        public string StrTipoDetalleTotal { get; set; }
        public string StrIdCrDb { get; set; }
        public int CurrencyPolicy { get; set; }
        public int? DecimalPlaces { get; set; }

        public int Src_StrCuenta { get; set; }
        public string Cte_StrCuenta { get; set; }

        public int Src_StrDetalle { get; set; }
        public string Cte_StrDetalle { get; set; }

        public int Src_StrIdDocContableCruce { get; set; }
        public string Cte_StrIdDocContableCruce { get; set; }

        public int Src_NumValor { get; set; }
        public decimal? Cte_NumValor { get; set; }

        public int Src_NumValorBase { get; set; }
        public decimal? Cte_NumValorBase { get; set; }

        public int Src_NumPorcentajeImpuesto { get; set; }
        public decimal? Cte_NumPorcentajeImpuesto { get; set; }

        public int Src_IntIdCentroDeCostos { get; set; }
        public int? Cte_IntIdCentroDeCostos { get; set; }

        public int Src_IntPlazo { get; set; }
        public int? Cte_IntPlazo { get; set; }
    }
}
