/*
 * Describes one row of an electronic-document pivot dataset. Each row is a send-queue entry joined
 * to its document, module, receiver and document type. The constructor stores the SQL in Query,
 * GetQuery returns it as is, and GetParms supplies the two date parameters under the names this
 * SQL expects. Two computed 0/1 properties let the pivot count approved and sent documents by
 * summing.
 */
using System;
using EvvaRex.Modelos.Shared.Pivot;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class DocumentosElectronicosOlapModel : OlapModelBase
    {

        /// <summary>
        /// The query starts from the send queue, so there is one row per queue entry, and the
        /// document date filter keeps only entries whose document falls in the range. TotalDoc
        /// comes from dbo.fn_TotalDocumento per document. Semestre uses the same rule as the
        /// commissions model: month 7 and later gives 2, earlier gives 1.
        /// </summary>
        static readonly string DocumentosQuery =
@"select md.EnumDescripcion as Modulo 
    , tdc.StrNombreDocumento as NombreDoc 
    , tdc.StrPrefijoDocumento as PrefijoDoc 
    , d.NumDocumentonumero NumeroDocumento 
    , dbo.Merlin_fn_ReducirIdDocumentoV3(d.StrIdDocumentoFinal,16) as Documento 
    , q.UUID 
    , d.DatFechaDocumento FechaDocumento 
    , q.FechaEnviado FechaEnviadoDian 
    , q.FechaValidacion FechaValidadoDian 
    , ter.StrNitUsuario NitReceptor 
    , ter.StrNombreUsuario NombreReceptor 
    , q.Enviado Enviado 
    , q.Aprobado AprobadoDian 
    , dbo.fn_TotalDocumento(d.StrIdDocumento) as TotalDoc 
    , d.IntIdYear as Year 
    , case when month(d.DatFechaDocumento) >=7 then 2 else 1 end as Semestre 
    , d.IntIdBimestre as Bimestre 
    , d.IntIdMes as Mes 
    , d.IntIdDia as DiaSemana 
    , d.IntIdTrimestre as Trimestre 
from EvvaRex_FACE_SendQueue as q 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as d on q.StrIdDocumento = d.StrIdDocumento 
    left outer join Merlin_Modulos as md on md.IntIdModulo= d.IntIdModulo 
    left outer join Merlin_Contratos as ter on ter.NumIdContrato = d.NumIdContrato 
    left outer join Merlin_TiposDocumentos as tdc on tdc.IntIdDocumento = d.IntIdDocumento 
where d.DatFechaDocumento between @FechaInicial and @FechaFinal 
order by DatFechaDocumento 
";


        public DocumentosElectronicosOlapModel()
        {
            // The SQL has no placeholder, so getAll has no effect on it.
            Query = DocumentosQuery;
        }

        [PivotColumn(PivotPosition.Row)]
        public string Modulo { get; set; }

        [PivotColumn]
        public string NombreDoc { get; set; }

        [PivotColumn]
        public string PrefijoDoc { get; set; }

        [PivotColumn]
        public decimal NumeroDocumento { get; set; }

        [PivotColumn]
        public string Documento { get; set; }

        [PivotColumn]
        public string UUID { get; set; }

        [PivotColumn]
        public DateTime? FechaDocumento { get; set; }

        [PivotColumn]
        public DateTime? FechaEnviadoDian { get; set; }

        [PivotColumn]
        public DateTime? FechaValidadoDian { get; set; }

        [PivotColumn]
        public string NitReceptor { get; set; }

        [PivotColumn]
        public string NombreReceptor { get; set; }

        [PivotColumn]
        public bool Enviado { get; set; }

        [PivotColumn]
        public bool AprobadoDian { get; set; }

        [PivotColumn(PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal TotalDoc { get; set; }

        /// <summary>
        /// Gives 1 for an approved document and 0 otherwise. The summed measure therefore counts
        /// approvals: three approved rows out of five give Aprobados = 3.
        /// </summary>
        [PivotColumn("Aprobados", PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal DocumentosAprobados => AprobadoDian ? 1 : 0;
        /// <summary>
        /// Works the same way as DocumentosAprobados, but for the Enviado flag, under the header
        /// "Enviados".
        /// </summary>
        [PivotColumn("Enviados", PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal DocumentosEnviados => Enviado ? 1 : 0;

        public override object GetParms(DateTime startDate, DateTime endDate)
        {
            dynamic atrributes = new System.Dynamic.ExpandoObject();
            atrributes.FechaInicial = startDate;
            atrributes.FechaFinal = endDate;
            return atrributes;
        }

        public override string GetQuery(bool getAll)
        {
            return Query;
        }
    }
}
