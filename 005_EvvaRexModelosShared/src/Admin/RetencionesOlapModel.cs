/*
 * An OLAP model for withholding movements. The constructor puts a fixed query into the inherited
 * Query, and the PivotColumn attributes tell the pivot which result columns are dimensions, rows
 * or measures: Modulo and Item are rows, Base and ValorRetencion are summed measures and Tasa is
 * an averaged measure.
 */
using EvvaRex.Modelos.Shared.Pivot;
using System;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class RetencionesOlapModel : OlapModelBase
    {
        public RetencionesOlapModel()
        {
            // RetencionesQuery is static, so it is initialized before any instance constructor
            // runs and Query receives the full text.
            Query = RetencionesQuery;
        }
        [PivotColumn]
        public string Key { get; set; }
        [PivotColumn(PivotPosition.Row)]
        public string Modulo { get; set; }
        [PivotColumn(PivotPosition.Row)]
        public string Item { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal Base { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory,PivotPosition.Measure)]
        public decimal ValorRetencion { get; set; }
        /// <summary>
        /// This is an average of per-row rates, which differs from summed retention over summed
        /// base. For example, 1% on 1000 and 3% on 3000 average to 2%, while 100 over 4000 is 2.5%.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Average,PivotPosition.Measure)]
        public decimal Tasa { get; set; }
        [PivotColumn]
        public string Documento { get; set; }
        [PivotColumn]
        public string DocReferencia { get; set; }
        [PivotColumn]
        public string Identificacion { get; set; }
        [PivotColumn]
        public string Nombre { get; set; }
        [PivotColumn]
        public string Telefono { get; set; }
        [PivotColumn]
        public string Email { get; set; }
        [PivotColumn]
        public string Direccion { get; set; }
        private static readonly string RetencionesQuery =
        "select \n" +
        "    enc.IntIdYear as Year, \n" +
        "    case when month(enc.DatFechaDocumento) >=7 then 2 else 1 end as Semestre, \n" +
        "    enc.IntIdTrimestre as Trimestre, \n" +
        "    enc.IntIdBimestre as Bimestre, \n" +
        "    enc.IntIdMes as Mes, \n" +
        "    dia.StrDescripcionDiaDeLaSemana as DiaSemana, \n" +
        "    mdl.NombreCorto as Modulo, \n" +
        "    itm.StrDescripcionConcepto as Item, \n" +
        "    mov.NumCantidad as Base, \n" +
        "    mov.NumValor as ValorRetencion, \n" +
        "    case when mov.NumCantidad = 0 then ROUND(mov.NumValor / 1 * 100, 2) else ROUND(mov.NumValor / mov.NumCantidad * 100, 2) end as Tasa, \n" +
        "    dbo.Merlin_fn_ReducirIdDocumentoV3(enc.StrIdDocumentoFinal,14) as Documento, \n" +
        "    enc.StrDocReferenciaCompras as DocReferencia, \n" +
        "    ter.StrNitUsuario as Identificacion, \n" +
        "    ter.StrNombreUsuario as Nombre, \n" +
        "    ter.StrTelefono as Telefono, \n" +
        "    ter.StrEmail as Email, \n" +
        "    ter.StrDireccion as Direccion, \n" +
        "    enc.StrIdDocumento as [Key] \n"+
        "from Merlin_Movimientos as mov \n" +
        "    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as enc on mov.StrIdDocumento = enc.StrIdDocumento \n" +
        "    left outer join Merlin_Contratos as ter on enc.NumIdContrato = ter.NumIdContrato \n" +
        "    left outer join Merlin_ConceptosFacturacion as itm on mov.NumIdConcepto = itm.NumIdConcepto \n" +
        "    left outer join Merlin_DiasDeLaSemana as dia on enc.IntIdDia = dia.IntIdDia \n" +
        "    left outer join Merlin_Modulos as mdl on mdl.IntIdModulo = enc.IntIdModulo \n" +
        "where enc.DatFechaDocumento between @FechaIni and @FechaFin \n" +
        "    and BitEsretencion = 1 \n";
        /// <summary>
        /// When getAll is true the "***consultarZeros***" marker is deleted; when false, " and
        /// NumValorPagado &gt; 0 " takes its place. Text without the marker comes back unchanged.
        /// </summary>
        public override string GetQuery(bool getAll)
        {           
            return getAll?Query.Replace("***consultarZeros***",string.Empty) : Query.Replace("***consultarZeros***", " and NumValorPagado > 0 ");
        }
    }
}
