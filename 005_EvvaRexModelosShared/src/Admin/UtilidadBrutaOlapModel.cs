/*
 * An OLAP model for gross profit on sales, where each query row is one movement from a sales-only
 * module. A row holds the sale value, last and average cost, the profit under each cost,
 * quantities, discounts, taxes, date parts, and customer and item descriptions, plus every tag
 * column of both. The constructor stores the query in the inherited Query, and GetQuery hands it
 * back untouched. The PivotColumn attributes mark which properties are summed or averaged
 * measures, rows or plain dimensions, and two formula attributes turn profit and sale columns into
 * margin percentages.
 */
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Pivot;
using System;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class UtilidadBrutaOlapModel : OlapModelBase, IOlapItemDimensions, IOlapTerceroDimensions
    {
        /// <summary>
        /// UtilidadQuery's instance initializer runs before this body, so Query receives the text
        /// rather than null.
        /// </summary>
        public UtilidadBrutaOlapModel()
        {
            Query = UtilidadQuery;
        }
        /// <summary>
        /// Always the literal 'M' in the query, the same code passed to the per-transaction tax
        /// function.
        /// </summary>
        [PivotColumn()]
        public string Origen { get; set; }
        [PivotColumn()]
        public decimal IdItem { get; set; }
        [PivotColumn()]
        public string Documento { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory,PivotPosition.Measure)]
        public string ValorVenta { get; set; }
        /// <summary>
        /// No PivotPosition is passed here or on the similar attributes below, so Position stays at
        /// the enum's zero value.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Average)]
        public decimal UltimoCostoUnitario { get; set; }
        /// <summary>
        /// Last unit cost times CantidadDigitada, or times Cantidad when the typed quantity is
        /// null: cost 1500, CantidadDigitada null and Cantidad 4 give 6000.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal UltimoCostoTotal { get; set; }
        /// <summary>
        /// ValorVenta minus UltimoCostoTotal. With the row above and a sale of 10000 it is 4000,
        /// and it is the numerator of the last-cost margin.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal UtilidadCostoUltimo { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal Cantidad { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal CantidadDigitada { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal CantidadObsequio { get; set; }
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal Descuentos { get; set; }
        [PivotColumn(PivotCalculationFuncs.Average)]
        public decimal CostoUnitarioPromedio { get; set; }
        /// <summary>
        /// Taken directly from the movement's NumCostoTotal, not rebuilt from a unit cost and a
        /// quantity as the last-cost total is.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory)]
        public decimal CostoTotalPromedio { get; set; }
        /// <summary>
        /// ValorVenta minus CostoTotalPromedio: a sale of 10000 with an average total cost of 5200
        /// gives 4800.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal UtilidadCostoPromedio { get; set; }
        /// <summary>
        /// Computed per row by dbo.Fn_TotalImpuestosPorTransaccion from origin 'M' and the
        /// movement's transaction id.
        /// </summary>
        [PivotColumn(PivotCalculationFuncs.Sumatory, PivotPosition.Measure)]
        public decimal Impuestos { get; set; }
        [PivotColumn()]//date
        public DateTime FechaDocumento { get; set; }
        /// <summary>
        /// No query column carries this name. The pivot value comes from the PercentOf aggregator
        /// built from the UtilidadCostoUltimo and ValorVenta columns, and this attribute overload
        /// sets Position to Measure.
        /// </summary>
        [PivotColumn("Margen Ultimo Costo", PivotCalculationFuncs.PercentOf, ValidFormulaParms.Numerator, "UtilidadCostoUltimo", ValidFormulaParms.Denominator, "ValorVenta")]
        public decimal MargenUtilidadUltimoCosto { get; set; }
        [PivotColumn("Margen Costo Promedio", PivotCalculationFuncs.PercentOf, ValidFormulaParms.Numerator, "UtilidadCostoPromedio", ValidFormulaParms.Denominator, "ValorVenta")]
        public decimal MargenUtilidadCostoPromedio { get; set; }
        [PivotColumn()]//dimension tercero
        public string Modulo { get; set; }
        [PivotColumn()]
        public string IdCliente { get; set; }
        [PivotColumn()]
        public string NombreCliente { get; set; }
        [PivotColumn()]
        public string CanalVentas { get; set; }
        /// <summary>
        /// Built by concatenating tax id, name, phones and email, each trimmed; under T-SQL's
        /// default null handling, one null part makes the whole value null.
        /// </summary>
        [PivotColumn()]
        public string InfoContactoTercero { get; set; }
        [PivotColumn()]//dimension item
        public string Item { get; set; }
        [PivotColumn()]
        public string Grupo { get; set; }
        /// <summary>
        /// Linea is the only property in this class placed on the pivot's rows.
        /// </summary>
        [PivotColumn(PivotPosition.Row)]
        public string Linea { get; set; }
        [PivotColumn()]
        public string Clase { get; set; }
        [PivotColumn()]
        public string CodigoBarras { get; set; }
        /// <summary>
        /// This and the following unaliased dimensions can only be filled from itmTags.* or
        /// terTags.*, which return every column of the two tag tables.
        /// </summary>
        [PivotColumn()]
        public string CatergoriasdeItem { get; set; }
        [PivotColumn()]
        public string FACETiposretencionesPartyTaxScheme { get; set; }
        [PivotColumn()]
        public string Genero { get; set; }
        [PivotColumn()]
        public string GenerosDecreto6822020DiasinIva { get; set; }
        [PivotColumn()]
        public string Items { get; set; }
        [PivotColumn()]
        public string MarcasItem { get; set; }
        [PivotColumn()]
        public string ServiciosoAtracciones { get; set; }
        [PivotColumn()]
        public string Talla { get; set; }
        [PivotColumn()]
        public string TipoAlojamientoABH { get; set; }
        [PivotColumn()]
        public string Color { get; set; }
        /// <summary>
        /// From here down, the properties carry no PivotColumn attribute, unlike those above.
        /// </summary>
        public string FACEActividadesEconomicas { get; set; }
        public string FACEFormaGeneracionyTransmisionDocSoporte { get; set; }
        public string FACEProcedenciadelVendedorDocSoporte { get; set; }
        public string FACERegimenFiscal { get; set; }
        public string FACETipoResponsabilidad { get; set; }
        public string FACETiposderegimen { get; set; }
        public string FACETiposImpuestosPartyTaxScheme { get; set; }
        public string RoldeNomina { get; set; }
        public string SubtipodeTrabajador { get; set; }
        public string Terceros { get; set; }
        public string TipodeContratoNomina { get; set; }
        public string TipodeTrabajador { get; set; }
        private readonly string UtilidadQuery =
        "select \n" +
        "    'M' as Origen, \n" +
        "    mov.NumIdConcepto as IdItem, \n" +
        "    doc.StrIdDocumentoFinal as Documento, \n" +
        "    mov.NumValor as ValorVenta, \n" +
        "    mov.NumCostoUltimo as UltimoCostoUnitario, \n" +
        "    mov.NumCostoUltimo * coalesce(mov.NumCantidadDigitada,mov.NumCantidad) as UltimoCostoTotal, \n" +
        "    mov.NumValor - (coalesce(mov.NumCantidadDigitada,mov.NumCantidad) * mov.NumCostoUltimo )as UtilidadCostoUltimo, \n" +
        "    mov.NumCantidad as Cantidad, \n" +
        "    mov.NumCantidadDigitada as CantidadDigitada, \n" +
        "    mov.NumCantidadObsequio as CantidadObsequio, \n" +
        "    mov.NumValorDescuentoComercial as Descuentos, \n" +
        "    mov.NumCostoUnitaro as CostoUnitarioPromedio, \n" +
        "    mov.NumCostoTotal as CostoTotalPromedio, \n" +
        "    mov.NumValor - mov.NumCostoTotal as UtilidadCostoPromedio, \n" +
        "    dbo.Fn_TotalImpuestosPorTransaccion('M',mov.NumIdTransaccion) as Impuestos , \n"+
        "    itmTags.*, \n" +
        "    doc.IntIdYear as Year , \n" +
        "    case when month(doc.DatFechaDocumento) >=7 then 2 else 1 end as Semestre, \n" +
        "    doc.DatFechaDocumento as FechaDocumento, \n" +
        "    doc.IntIdTrimestre as Trimestre, \n" +
        "    doc.IntIdBimestre as Bimestre, \n" +
        "    doc.IntIdMes as Mes, \n" +
        "    dias.StrDescripcionDiaDeLaSemana as DiaSemana, \n" +
        "    ter.StrNitUsuario as IdCliente, \n"+
        "    rtrim(ltrim(ter.StrNitUsuario))+'-'+rtrim(ltrim(ter.StrNombreUsuario))+' Tel:'+rtrim(ltrim(ter.StrTelefono))+'; '+rtrim(ltrim(ter.StrTeleFonoMoviltercero))+' Mail:'+ rtrim(ltrim(ter.StrEmail)) as InfoContactoTercero, \n" +
        "    ter.StrNombreUsuario as NombreCliente, \n"+
        "    canal.StrDescripcionCanalVentas as CanalVentas, \n" +
        "    itm.StrDescripcionConcepto as Item, \n" +
        "    itm.StrCodBarras as CodigoBarras, \n" +
        "    grp.StrDescripcion as Grupo, \n" +
        "    lin.StrDescripcion as Linea, \n" +
        "    clas.StrDescripcion as Clase, \n" +
        "    terTags.*, \n"+
        "    mdl.StrDescripcion as Modulo \n" +
        "from Merlin_Movimientos as mov \n" +
        "    left outer join Merlin_MovimientoDocumentosFacturacion_Enc as doc on mov.StrIdDocumento = doc.StrIdDocumento \n" +
        "    left outer join Merlin_Modulos as mod on doc.IntIdModulo = mod.IntIdModulo \n" +
        "    left outer join TAGS_Merlin_ConceptosFacturacion as itmTags on mov.NumIdConcepto = itmTags.NumIdConcepto \n" +
        "    left outer join Merlin_DiasDeLaSemana as dias on dias.IntIdDia = doc.IntIdDia \n" +
        "    left outer join Merlin_Contratos as ter on ter.NumIdContrato = mov.NumIdContrato \n" +
        "    left outer join Merlin_Ventas_Canales as canal on canal.IntIdCanalVentas = ter.IntIdCanalVentas \n" +
        "    left outer join Merlin_ConceptosFacturacion as itm on itm.NumIdConcepto = mov.NumIdConcepto \n" +
        "    left outer join Merlin_ConceptosFacturacion_Grupos as grp on grp.NumIdGrupoProducto = itm.NumIdgrupoProducto \n" +
        "    left outer join Merlin_ConceptosFacturacion_Lineas as lin on grp.NumIdLineaProducto = lin.NumIdLineaProducto \n" +
        "    left outer join Merlin_ConceptosFacturacion_Clases as clas on clas.NumIdClaseProducto = lin.NumIdClaseProducto \n" +
        "    left outer join TAGS_Merlin_Contratos as terTags on terTags.NumIdContrato = ter.NumIdContrato \n" +
        "    left outer join Merlin_Modulos as mdl on mdl.IntIdModulo = doc.IntIdModulo \n" +
        "where doc.DatFechaDocumento between @FechaIni and @FechaFin \n" +
        "    and mod.BitAplicaExclusivoVentas = 1 \n" +
        "    and itm.BitEsretencion = 0 \n" +
        "    and itm.BitEsImpuesto = 0 \n";
        /// <summary>
        /// Ignores getAll and returns Query unchanged, so true and false get the same text.
        /// </summary>
        public override string GetQuery(bool getAll)
        {
            return Query;
        }
    }
}
