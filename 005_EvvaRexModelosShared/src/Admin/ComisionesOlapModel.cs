/*
 * Describes one row of a commission pivot dataset. The SQL text sums paid commissions per
 * document, seller, client, item and module, and each property mirrors one column alias of that
 * SQL. The constructor stores the SQL in the inherited Query. GetQuery resolves the
 * ***consultarZeros*** placeholder, and the inherited GetParms supplies @FechaIni and @FechaFin.
 * GetOlapModel picks up the properties marked PivotColumn by reflection, together with the Year to
 * DiaSemana period columns declared on OlapModelBase.
 */
using System;
using EvvaRex.Modelos.Shared.Pivot;

namespace EvvaRex.Modelos.Shared.Admin
{

    public class ComisionesOlapModel : OlapModelBase
    {
        /// <summary>
        /// Each alias matches a property name below. Rows are grouped by every non-summed column,
        /// so BaseComision and ValorComision are totals per document, seller, item and percentage.
        /// Porcentaje takes NumPorcentajePagado_Recaudo when the module's BitAplicaRecaudos is 1
        /// and NumPorcentajePagado otherwise. Semestre is 2 for months 7 to 12 and 1 for months 1
        /// to 6, so a July date gives 2. The ***consultarZeros*** marker is not valid SQL, so the
        /// text must pass through GetQuery before it runs.
        /// </summary>
        static readonly string ComisionesQuery = @"select 
    doc.StrIdDocumento as [Key], 
    doc.StrIdDocumentoFinal DocumentoClienteKey, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(doc.StrIdDocumentoFinal,14) as DocumentoCliente, 
    doc.DatFechaDocumento as FechaDocumento, 
    cru.StrIdDocumentoFinal as DocumentoBase, 
    cru.DatFechaDocumento as FechaDocumentoBase, 
    ven.StrNitUsuario as IdVendedor, 
    ven.StrNombreUsuario as NombreVendedor, 
    ven.BitEmpleado as EsEmpleado, 
    ven.BitVendedor as EsVendedor, 
    cli.StrNitUsuario as IdCliente, 
    ltrim(rtrim(cli.StrNitUsuario))+'-'+ltrim(rtrim(cli.StrNombreUsuario)) as NombreCliente, 
    ltrim(rtrim(cli.StrNitUsuario))+'-'+ltrim(rtrim(cli.StrNombreComercial))+' ('+ltrim(rtrim(str(cli.NumContratoNumero)))+')' as NombreSucursal, 
    mov.NumIdConcepto as Iditem , 
    mov.StrObservacionConcepto as NombreItem , 
    CASE WHEN BitAplicaRecaudos = 1 THEN NumPorcentajePagado_Recaudo ELSE NumPorcentajePagado END as Porcentaje, 
    mod.IntIdModulo as IdModulo , 
    mod.NombreCorto as Modulo , 
    sum(com.NumValorBase) as BaseComision, 
    sum(com.NumValorPagado) as ValorComision , 
    doc.IntIdYear as Year, 
    case when month(doc.DatFechaDocumento) >=7 then 2 else 1 end as Semestre, 
    doc.IntIdTrimestre as Trimestre, 
    doc.IntIdBimestre as Bimestre, 
    doc.IntIdMes as Mes, 
    dias.StrDescripcionDiaDeLaSemana as DiaSemana 
from 
    Merlin_Movimientos_Comisiones as com 
    left outer join Merlin_Movimientos as mov on com.NumIdTransaccion = mov.NumIdTransaccion 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as doc on mov.StrIdDocumento = doc.StrIdDocumento 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as cru on mov.StrIdDocumentoCruce = cru.StrIdDocumento 
    left outer join Merlin_Contratos as cli on cli.NumIdContrato = doc.NumIdContrato 
    left outer join Merlin_Contratos as ven on ven.NumIdContrato = mov.NumIdTerceroVendedor 
    left outer join Merlin_Modulos as mod on mod.IntIdModulo = doc.IntIdModulo 
    left outer join Merlin_DiasDeLaSemana as dias on dias.IntIdDia = doc.IntIdDia 
where doc.DatFechaDocumento between @FechaIni and @FechaFin ***consultarZeros*** 
group by 
    doc.StrIdDocumento, 
    doc.StrIdDocumentoFinal, 
    doc.DatFechaDocumento, 
    cru.DatFechaDocumento, 
    cru.StrIdDocumentoFinal, 
    cli.StrNitUsuario, 
    cli.StrNombreUsuario, 
    cli.NumContratoNumero, 
    cli.StrNombreComercial, 
    ven.StrNitUsuario, 
    ven.StrNombreUsuario, 
    ven.BitEmpleado, 
    ven.BitVendedor, 
    mov.NumIdconcepto, 
    mov.StrObservacionConcepto, 
    mod.BitAplicaRecaudos, 
    com.NumPorcentajePagado, 
    mod.IntIdModulo, 
    mod.NombreCorto, 
    com.NumPorcentajePagado_Recaudo, 
    doc.IntIdYear, 
    doc.IntIdTrimestre, 
    doc.IntIdBimestre, 
    doc.IntIdMes, 
    dias.StrDescripcionDiaDeLaSemana 
";
        public ComisionesOlapModel()
        {
            // Query is declared on the base class, which has no default SQL of its own, so every
            // derived model must assign it.
            Query = ComisionesQuery;
        }

        [PivotColumn]
        public string Key { get; set; }

        [PivotColumn]
        public string DocumentoClienteKey { get; set; }

        [PivotColumn]
        public string DocumentoCliente { get; set; }

        [PivotColumn]
        public DateTime FechaDocumento { get; set; }

        [PivotColumn]
        public string DocumentoBase { get; set; }

        [PivotColumn]
        public string FechaDocumentoBase { get; set; }

        [PivotColumn]
        public string IdVendedor { get; set; }

        /// <summary>
        /// The Row position puts sellers on the pivot's row axis by default.
        /// </summary>
        [PivotColumn(PivotPosition.Row)]
        public string NombreVendedor { get; set; }

        [PivotColumn]
        public bool EsEmpleado { get; set; }

        [PivotColumn]
        public bool EsVendedor { get; set; }

        [PivotColumn]
        public string IdCliente { get; set; }

        [PivotColumn]
        public string NombreSucursal { get; set; }

        [PivotColumn]
        public string NombreCliente { get; set; }

        [PivotColumn]
        public decimal Iditem { get; set; }

        [PivotColumn]
        public string NombreItem { get; set; }

        [PivotColumn]
        public int IdModulo { get; set; }

        [PivotColumn]
        public string Modulo { get; set; }

        [PivotColumn]
        public decimal Porcentaje { get; set; }

        /// <summary>
        /// Sumatory sets the calculation function, and no position is given, so this column keeps
        /// the attribute's default position.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal BaseComision { get; set; }

        /// <summary>
        /// ValorComision is the measure shown by default and is summed across the grouped cells.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal ValorComision { get; set; }

        public override string GetQuery(bool getAll)
        {
            // With getAll true the marker is removed and zero-value commissions stay in. Otherwise
            // " and NumValorPagado > 0 " is appended to the date filter, which drops rows with no
            // paid amount.
            return getAll ?  Query.Replace("***consultarZeros***",string.Empty) :Query.Replace("***consultarZeros***", " and NumValorPagado > 0 ");
        }
    }
}
