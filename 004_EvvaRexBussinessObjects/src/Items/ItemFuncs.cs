/*
 * Reads item data from the database to build tooltip text, and checks bill-of-materials rows
 * before they are saved. The tooltip methods collect lines about stock per warehouse, location,
 * prices per list and last cost with tax, in a fixed order. The lookup methods use Dapper
 * multi-mapping to attach a related object, such as the retention type, to each row. The material
 * validators pass conditions and error codes to the material's EstadoValidar, queue fields for
 * refresh, and may load missing units through Cache. VldProductoComoMaterial calls
 * BomWouldCreateCycleAsync, a depth-first walk over existing material rows, to reject a
 * parent/child pair that would close a loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

using Dapper;

using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Items {
    public static partial class ItemFuncs {


        /// <summary>
        /// Runs a single SQL batch that fills a temporary table with text lines and then selects
        /// them. Each row's one column is returned as a string.
        /// </summary>
        public static async Task<List<string>> GetToolTipItemAsync(decimal idItem,
                                                                   DapperContext context
        ) {

            using DapperContext dpCx = context.CloneOrDefault();

            // The batch takes the highest tax rate for the concept, or 0 if none, and applies it
            // to the newest cost row: a last cost of 100 at 19% gives 119.00. It then inserts, in
            // this order: one stock line per warehouse sorted by warehouse name, the location, a
            // separator, one price per non-system list sorted by list id, a separator, and finally
            // the cost line. The cost line shows the amount only when the gep setting casts to bit
            // 0. Style 103 formats the date as dd/mm/yyyy.
            string cmd = "create table #tmp_ItemTooltip (texto varchar(4000)) \n   declare @m_NumTasaMaxima numeric(18, 3) \n   declare @m_NumCostoImpIncluidos numeric(18, 3) \n   declare @m_DatFechaCosto datetime \n   declare @m_Simbolo char(5) \n   select @m_NumTasaMaxima = MAX(NumTasaImpuesto) \n       from Merlin_vw_ImpuestosTasaTotalPorModulo \n       where NumIdConcepto = @NumIdConcepto \n   if @m_NumTasaMaxima is null set @m_NumTasaMaxima = 0 \n       select top 1 @m_NumCostoImpIncluidos = NumCostoUltimo * (1 + (@m_NumTasaMaxima / 100)), @m_DatFechaCosto = DatFechaCosto \n           from Merlin_ConceptosFacturacion_Costos \n           where NumIdConcepto = @NumIdConcepto \n           order by DatFechaCosto desc \n   insert into #tmp_ItemTooltip \n       select '¨' + STR(NumCantidad, 12, 2) + ' ' + strcodigoum + ' en ' + strnombrebodega as Texto \n           from Merlin_vw_Inv_ExistenciaBodega \n           where NumIdConcepto = @NumIdConcepto \n           order by StrNombreBodega \n   insert into #tmp_ItemTooltip \n       select 'Ubicacion :' + COALESCE(Ubicacion, '') as Texto \n       from Merlin_ConceptosFacturacion \n       where NumIdConcepto = @NumIdConcepto \n   insert into #tmp_ItemTooltip \n       SELECT '------------------------------------------------------' as Texto \n   insert into #tmp_ItemTooltip \n       select StrSimbolo+str(NumValorFacturacion, 10, 2) + ',' + RTRIM(StrNombreLista) as Texto \n           from merlin_vw_ListaPreciosActiva_valorUnitario as v \n           where NumIdConcepto = @NumIdConcepto \n               and BitListaSistema = 0 \n           order by v.IntIdLista \n   insert into #tmp_ItemTooltip \n       SELECT '------------------------------------------------------' as Texto \n   if cast(dbo.gep('OcultarCostoEnConsultaItems') as bit) = 0 begin \n       insert into #tmp_ItemTooltip \n       select ' Ultimo costo + Imp : ' + str(@m_NumCostoImpIncluidos, 10, 2) + ' el ' + CONVERT(char(10), @m_DatFechaCosto, 103) \n   end else begin        insert into #tmp_ItemTooltip \n       select ' Ultimo costo + Imp : !Confidencial! el ' + CONVERT(char(10), @m_DatFechaCosto, 103) \n   end \n   select* from  #tmp_ItemTooltip \n   drop table #tmp_ItemTooltip ";
            // The variable assignments and the inserts return no rows, so the only result set
            // Dapper maps is the final select.
            return (await dpCx.QueryAsync<string>( cmd,
                                                  new {
                                                          NumIdConcepto=idItem
                                                      })).ToList();
        }

        /// <summary>
        /// Builds structured ToolTipLine entries through local functions that all append to one
        /// shared list. The awaits at the end fix the order: location, stock, prices, last cost,
        /// then cost movements.
        /// </summary>
        public static async Task<List<ToolTipLine>> GetToolTipItem2Async(decimal idItem,
                                                                         DapperContext context
        ) {

            using DapperContext dpCx = context.Clone();

            // Every local function below appends to this list. They are awaited one after another,
            // so their lines never interleave.
            var tooltip = new List<ToolTipLine>();

            // Adds one line per warehouse holding stock. SQL IsNull turns a null quantity into
            // 'N/A' and a null unit or warehouse into 'n/a', so the line never receives null
            // parts.
            async Task addExistencias() {

                string cmd = @"
SELECT IsNull (RTRIM(CONVERT(varchar(256), NumCantidad)), 'N/A') as strNumCantidad,  IsNull(CodigoUMInventarios, 'n/a') as CodigoUMInventarios, IsNull(StrNombreBodega, 'n/a') as StrNombreBodega  
    FROM Merlin_vw_Inv_ExistenciaBodega WHERE NumIdConcepto = @NumIdConcepto
    order by StrNombreBodega";

                (await dpCx.QueryAsync<(string strNumCantidad, string CodigoUMInventarios, string StrNombreBodega)>(cmd,
                                                                                            new {
                                                                                                    NumIdConcepto =
                                                                                                        idItem
                                                                                                })).ToList().ForEach(
                                                                                                                   row=>tooltip.Add(new ToolTipLine("¨I", row.strNumCantidad,
                                                                                                                                                    row.CodigoUMInventarios, " en ",
                                                                                                                                                    row.StrNombreBodega))
                                                                                                               );

            }

            // Adds a single line whose parts are the trimmed Ubicacion values. The line is added
            // even when the query returns no row, in which case it gets an empty array.
            async Task addDireccionesUbicacion() {
                string cmd = @"SELECT RTRIM(Ubicacion) from Merlin_ConceptosFacturacion WHERE NumIdConcepto = @NumIdConcepto";
                var iitems = (await dpCx.QueryAsync<string>(cmd,
                                                            new {
                                                                    NumIdConcepto=idItem
                                                                })).ToList();

                // Each returned string becomes one part of the same line, not a separate line.
                tooltip.Add(new(iitems.ToArray()));

            }


            // Adds one price line per active, non-system price list, sorted by list id. The
            // currency symbol comes from the join on the currency code.
            async Task addPreciosPorLista() {

                string cmd = @"
SELECT  rtrim(s.StrSimbolo +'  '+ STR(v.numValorFacturacion, 10, 2)) + 'D/'+ RTRIM(v.StrNombreLista) as txt1
FROM merlin_vw_ListaPreciosActiva_valorUnitario as v JOIN Merlin_Monedas as s ON v.strcodigom = s.StrCodigoMoneda
WHERE NumIdConcepto = @NumidConcepto AND BitListaSistema = 0 ORDER BY v.IntIdLista
";
                (await dpCx.QueryAsync<string>(cmd,
                                               new {
                                                       NumIdConcepto=idItem
                                                   })).ToList().ForEach(txt => {
                    // A row whose text came back null or empty is skipped instead of adding a
                    // blank line.
                    if (!string.IsNullOrEmpty(txt))
                        tooltip.Add(new(txt));});

            }

            // Fetches the cost-visibility setting and the latest cost in one round trip, then adds
            // either the cost or a confidential line.
            async Task addUltimoCosto() {
                // This is two SELECTs that return two result sets, and they must be read in this
                // order. TOP 1 with the descending date order keeps only the newest date and cost
                // group. For example, a last cost of 200 with a maximum tax rate of 10 gives
                // 220.00. The RIGHT OUTER JOIN keeps cost rows even when the view has no tax rows.
                string cmd =
                    $"SELECT dbo.gep('OcultarCostoEnConsultaItems');SELECT TOP 1 NumCostoUltimo * (1 + (MAX(m.NumTasaImpuesto) / 100)) AS NumCostoImpIncluidos, Merlin_ConceptosFacturacion_Costos.DatFechaCosto, Merlin_ConceptosFacturacion_Costos.NumCostoUltimo FROM Merlin_vw_ImpuestosTasaTotalPorModulo as m RIGHT OUTER JOIN Merlin_ConceptosFacturacion_Costos ON m.NumIdConcepto = Merlin_ConceptosFacturacion_Costos.NumIdConcepto WHERE Merlin_ConceptosFacturacion_Costos.NumIdConcepto = @numIdConcepto GROUP BY Merlin_ConceptosFacturacion_Costos.DatFechaCosto, Merlin_ConceptosFacturacion_Costos.NumCostoUltimo ORDER BY Merlin_ConceptosFacturacion_Costos.DatFechaCosto DESC";

                using var ret = await dpCx.QueryMultipleAsync(cmd,
                                                      new {
                                                              NumIdConcepto=idItem
                                                          });

                // Reads the first result set, which is the setting value as a string. This must
                // happen before the cost rows are read.
                var confidencial = ret.ReadFirst<string>();

                // A null setting becomes "false". That is not "0", so a missing setting leads to
                // the confidential line.
                confidencial ??= "false";

                // Only the exact text "0" shows the cost. Any other value, such as "1" or "false",
                // takes the confidential branch.
                if (confidencial == "0")
                {
                    // Reads the second result set. Because of TOP 1, the list holds at most one
                    // element.
                    var costos = (await ret.ReadAsync<(decimal numCostoImpIncluidos,DateTime DatFechaCosto,decimal numCostoUltimo)>()).ToList();
                
                    costos.ForEach(costo => {
                        ToolTipLine tpl;
                        // When the tax-included amount equals zero, the raw NumCostoUltimo is
                        // shown instead. The label differs only in its spacing.
                        if (costo.numCostoImpIncluidos == default) {
                            // The 0.00 format gives two decimals, so 1234.5 becomes 1234.50.
                            // Doubled braces in the interpolated string are written out as literal
                            // braces.
                            tpl = new("I{Texto normal:Ultimo costo + Imp :} ",
                                      $"{costo.numCostoUltimo:0.00}",
                                      $"{{Texto normal: el }}{costo.DatFechaCosto:dd/MM/yyyy}");
                        }
                        else {
                            tpl = new("I{Texto normal: Ultimo costo + Imp :}  ",
                                      $"{costo.numCostoImpIncluidos:0.00}",
                                      $"{{Texto normal: el }}{costo.DatFechaCosto:dd/MM/yyyy}");
                        }

                        tooltip.Add(tpl);
                    });
                }
                else
                {
                    // The date and the amount are both left out when the cost is hidden.
                    tooltip.Add(new ("I{Texto normal:Ultimo costo + Imp : Confidencial}"));
                }
            }



            // Adds a block of lines for each inventory cost movement whose parent concept is this
            // item, oldest first. Each block ends with a separator.
            async Task addResultadosConsultaReporteCostos() {
                // This single instance is appended after every movement, so the list holds
                // repeated references to the same object. Changing it would change every
                // separator.
                ToolTipLine dashedLine = new("========================================================================", 80);

                // The query is a constant and uses only the @idConcepto parameter. The extra
                // columns aliased to Null come back empty for the mapped ReporteCostos rows.
                const string cmd =@"
select r.DatFecha, r.IntGeneracion, r.BitEsElRecursivo, r.NumIdConceptoPadre, r.NumIdConcepto,r.NumCostoxCantidad, r.NumIdListaImpuesto, r.NumIdListaImpuestoAdicional,r.*,
    'StrDescripcion'=Null, 'NumCategoriaDelContrato'=Null, 'strTipoCliIdTercero'=Null, 'strIDCategoria'=Null, 'StrNombreMatProducto'=Null, 'BoolLotesychequeos'=Null,
    'BoolModeloSerial'=Null, 'StrCodigoUM1'=Null, 'NumifHastaFech'=Null, 'Antescantdigitada'=Null,
    'NumDescuentoPor_LOteSerialModelo'=Null, 'Arraydeferencias'=Null, 'IntIdImpuestoBase'=Null, 'StrNombreImpuestoBase'=Null, 'NumPorBase'=Null, 'NumPorImpuestoBase'=Null,
    'NumListaPreciosCliente'=Null, 'NumPrecioEspecial'=Null, 'BitLigaDescuentosAlProducto'=Null, 'NumCantidadMinDescuento'=Null, 'StrTablaDescuento'=Null, 'NumIdListaBASE'=Null
    , 'PreciosUvMiniTablaXCircunstanciaETc'=Null
    from [dbo].[Merlin_MovimientosInventario_Costos] r WHERE r.NumIdConceptoPadre = @idConcepto ORDER BY r.DatFecha 
";

                (await dpCx.QueryAsync<ReporteCostos>(cmd, new{idConcepto=idItem})).ToList().ForEach(row => {
                    // Cost without taxes is the debited cost minus the tax that was added. For
                    // example, debited 119.00 with tax 19.00 gives 100.00.
                    decimal costoImpuestosExcluidos = row.NumCostoDebitado - row.NumCostoImpuestoSumado;

                    // The first line holds the additional tax list id, the date and time of the
                    // movement, and the cost split into base plus tax together with the warehouse.
                    // The triple brace writes a literal brace and then the value.
                    tooltip.Add(new("I",
                                    (
                                        $"{row.NumIdListaImpuestoAdicional}"), $"{row.DatFecha:dd/MM/yyyy|HH:mm:ss}", $"{{{costoImpuestosExcluidos:0.00} + Imp={row.NumCostoImpuestoSumado:0.00} en {row.StrNombreBodega}}}"));


                    // The n2 format uses the current culture's group separator and two decimals,
                    // so 1234.5 becomes 1,234.50 under an English culture.
                    var movs = (
                        $"{{ Impuestos=> <{row.StrImpuestosIncluidoEnEsteCosto}, —ú: {row.NumTasaImpuesto:n2}+{row.NumTasaImpuestoAdicional:n2}%, {row.NumCostoImpuestoSumado:0.00} >}}");
              
                    if(!string.IsNullOrEmpty(movs)) tooltip.Add(new("I",movs));

                    // The document line shows the voucher type and number, followed by accumulated
                    // cost plus debited cost equals the new cost, as stored in the row.
                    tooltip.Add(new("I",
                                    $"Doc={row.StrTipoComprobante}  #{row.IntComprobante}  ",
                                    $"{{ √Å={row.NumCostoAcumuladoResultante:0.00} + Cost={row.NumCostoDebitado:0.00} ={row.NumNuevoCosto:0.00} }} "));
                    
                    // Marks the end of this movement's block.
                    tooltip.Add(dashedLine);
                });

            }


            // The order of these awaits is the order in which lines appear in the returned
            // tooltip.
            await addDireccionesUbicacion();
            await addExistencias();
            await addPreciosPorLista();
            await addUltimoCosto();

            // Cost movement lines are added after the last-cost line, so they always close the
            // tooltip.
            await addResultadosConsultaReporteCostos();

            return tooltip;
        }


        /// <summary>
        /// Returns the retention concepts linked to any of the given items, each with its retention
        /// type attached.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion>> GetRetencionesByItemsAsync(List<decimal> items,
                                                                  DapperContext context) {
            // An empty list returns at once. Otherwise the query would end with an empty IN ()
            // list, which is invalid SQL.
            if (items.Count == 0)
                return [];

            using DapperContext dpCx = context.Clone();

            // The ids are turned into text by NumberListToString with a comma argument and written
            // straight into the IN clause, not passed as parameters. The _SplitPoint_ column marks
            // where the retention type's columns begin.
            string cmd =
                $@"select	i.*, 
		i.NumIdConcepto as _SplitPoint_, 
		tr.* 
	from Merlin_ConceptosFacturacion as i left outer join Merlin_ConceptosFacturacion_Retenciones_Tipos as tr on i.IntIdTipoRetencion = tr.IntIdTipoRetencion 
	where NumIdConcepto in ( 
		select 
			NumIdConcepto_Retencion 
			from Merlin_ConceptosFacturacion_RetencionesXConcepto 
			where NumIdConcepto in ({items.NumberListToString(",")}))";


            // Dapper builds one object per type in the array, splitting the row at each
            // _SplitPoint_ column. The map function below receives those objects in the same
            // order.
            var result = await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd,
                                                                                                     [
                                                                                                             typeof(
                                                                                                                 Merlin_ConceptosFacturacion
                                                                                                             ),
                                                                                                             typeof(
                                                                                                                 Merlin_ConceptosFacturacion_Retenciones_Tipos
                                                                                                             )
                                                                                                     ],
                                                                                                     (objects) => {
                                                                                                         // objects[0] is the concept built from the i.*
                                                                                                         // columns.
                                                                                                         var mat = (Merlin_ConceptosFacturacion)objects[0];
                                                                                                         // objects[1] comes from the tr.* columns of the left
                                                                                                         // join.
                                                                                                         mat.Merlin_ConceptosFacturacion_Retenciones_Tipos = (Merlin_ConceptosFacturacion_Retenciones_Tipos)objects[1];

                                                                                                         return mat;
                                                                                                     },
                                                                                                     new { Vacio = string.Empty },
                                                                                                     splitOn:
                                                                                                     "_SplitPoint_");


            // The result holds one entry per returned concept row.
            return result.ToList();
        }


        /// <summary>
        /// Returns the newest cost row for the item by DatFechaCosto, or null when the item has no
        /// cost rows.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Costos?> GetUltimoCostoByItemIdAsync(decimal idItem,
                                                                                                  DapperContext
                                                                                                      context
        ) {
            using DapperContext dpCx = context.Clone();

            string cmd =
                "SELECT TOP 1 * from Merlin_ConceptosFacturacion_Costos Where NumIdConcepto = @NumIdConcepto ORDER BY DatFechaCosto DESC";

            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Costos>(cmd,
                                                                              new {
                                                                                      NumIdConcepto = idItem
                                                                                  })).FirstOrDefault();
        }

        /// <summary>
        /// Returns the concept with its retention type only when it is flagged with BitEsretencion
        /// = 1. Any other item, or an unknown id, yields null.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion?> GetRetencionInfoAsync(decimal idItem,
                                                                                     DapperContext context) {
            using DapperContext dpCx = context.Clone();

            // The constant '.' column serves only as the split marker between the concept's
            // columns and the type's columns.
            string cmd =
                @"select c.* , '.' as _SplitPoint_, 
    tr.* 
    from Merlin_ConceptosFacturacion as c 
        left outer join Merlin_ConceptosFacturacion_Retenciones_Tipos as tr on c.IntIdTipoRetencion = tr.IntIdTipoRetencion 
where c.NumIdConcepto = @NumIdConcepto and BitEsretencion = 1 
";

            // The same two-object mapping as in GetRetencionesByItemsAsync, but filtered by a
            // parameter. The first row, if any, is the result.
            var result = await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd,
                                                                                                     [
                                                                                                             typeof(
                                                                                                                 Merlin_ConceptosFacturacion
                                                                                                             ),
                                                                                                             typeof(
                                                                                                                 Merlin_ConceptosFacturacion_Retenciones_Tipos
                                                                                                             )
                                                                                                     ],
                                                                                                     (obs) => {
                                                                                                         var i = (Merlin_ConceptosFacturacion)obs[0];
                                                                                                         i.Merlin_ConceptosFacturacion_Retenciones_Tipos = (Merlin_ConceptosFacturacion_Retenciones_Tipos)obs[1];

                                                                                                         return i;
                                                                                                     },
                                                                                                     new {
                                                                                                             NumIdConcepto=idItem,
                                                                                                         },
                                                                                                     splitOn:"_SplitPoint_"
                                                                                                    );

            return result.FirstOrDefault();
        }

        /// <summary>
        /// Returns every row of the groups view for the given line id.
        /// </summary>
        public static async Task<List<Merlin_vw_BR_ConceptosFacturacion_Grupos>?> GetGruposBR_ByLineaAsync(decimal idLinea,
                                                                                              DapperContext
                                                                                                  context) {
            using DapperContext dpCx = context.Clone();

            string cmd = "select * FROM Merlin_vw_BR_ConceptosFacturacion_Grupos where NumIdlinea = @NumIdLinea";

            return (await dpCx.QueryAsync<Merlin_vw_BR_ConceptosFacturacion_Grupos>(cmd,
                                                                                     new {
                                                                                             NumIdLinea = idLinea
                                                                                         }))?.ToList();
        }

        // Items drilldown query: includes the nested Merlin_ConceptosFacturacion for each material (items).
        // NumIdConceptoPadre = the parent ficha; NumIdConcepto = the material item itself.
        public static async Task<List<Merlin_Produccion_FT_Materiales>?> GetMaterialesByItemAsync(Merlin_ConceptosFacturacion item,
                                                                                              DapperContext context) {
            // Passes only the item's id. The other overload reloads the item from the database
            // instead of using this instance.
            return await GetMaterialesByItemAsync(item.NumIdConcepto,context);
        }

        /// <summary>
        /// Loads a parent item's materials with the material item, both units of measure and the
        /// optional tag attached to each row, ordered by row Id.
        /// </summary>
        public static async Task<List<Merlin_Produccion_FT_Materiales>?> GetMaterialesByItemAsync(decimal item,
                                                                                              DapperContext context) {
            using DapperContext dpCx = context.Clone();

            // Fetched through the caller's context rather than the clone, before the materials
            // query runs.
            var itemData = await GetItemAsync(item,context);

            var matData = itemData;
            // Four _SplitPoint_ columns split each row into five objects. The unit table is joined
            // twice, once on IntIdUM and once on IntIdUmPrincipal. The tag is a left join, so
            // materials without a tag still appear.
            string cmd =
                "SELECT Merlin_Produccion_FT_Materiales.*,    Merlin_ConceptosFacturacion.NumIdConcepto as _SplitPoint_,    Merlin_ConceptosFacturacion.*,    Merlin_UnidadesDeMedida.IntIdUM as _SplitPoint_,     Merlin_UnidadesDeMedida.*,    Merlin_UnidadesDeMedida_1.IntIdUM as _SplitPoint_,    Merlin_UnidadesDeMedida_1.*,    EvvaRex_Tags.IdTag as _SplitPoint_ ,    EvvaRex_Tags.* FROM  Merlin_Produccion_FT_Materiales    INNER JOIN Merlin_ConceptosFacturacion        ON Merlin_Produccion_FT_Materiales.NumIdConcepto = Merlin_ConceptosFacturacion.NumIdConcepto    INNER JOIN Merlin_UnidadesDeMedida        ON Merlin_Produccion_FT_Materiales.IntIdUM = Merlin_UnidadesDeMedida.IntIdUM    INNER JOIN Merlin_UnidadesDeMedida AS Merlin_UnidadesDeMedida_1        ON Merlin_Produccion_FT_Materiales.IntIdUmPrincipal = Merlin_UnidadesDeMedida_1.IntIdUM    LEFT OUTER JOIN EvvaRex_Tags        ON Merlin_Produccion_FT_Materiales.IdTagOpcionesCompVariable = EvvaRex_Tags.IdTag WHERE(Merlin_Produccion_FT_Materiales.NumIdConceptoPadre = @NumIdConceptoPadre) ORDER BY Merlin_Produccion_FT_Materiales.NumIdConceptoPadre, Merlin_Produccion_FT_Materiales.Id ";

            return await dpCx.QueryAsync<Merlin_Produccion_FT_Materiales>
                (cmd,
                 [
                     typeof(Merlin_Produccion_FT_Materiales),
                     typeof(Merlin_ConceptosFacturacion),
                     typeof(Merlin_UnidadesDeMedida),
                     typeof(Merlin_UnidadesDeMedida),
                     typeof(EvvaRex_Tags)
                 ]
                 ,(objects) => {
                      Merlin_Produccion_FT_Materiales mat = (Merlin_Produccion_FT_Materiales)objects[0];
                      // Every row gets the same parent item instance, loaded once above.
                      mat.Merlin_ConceptosFacturacion = matData;
                      // objects[1] is the material item joined on the row's NumIdConcepto.
                      mat.Merlin_ConceptosFacturacionMaterial = (Merlin_ConceptosFacturacion)objects[1];
                      // objects[2] comes from the join on IntIdUM.
                      mat.Merlin_UnidadesDeMedidaConsumoEstandar = (Merlin_UnidadesDeMedida)objects[2];
                      // objects[3] comes from the join on IntIdUmPrincipal.
                      mat.Merlin_UnidadesDeMedidaConsumoDelItem = (Merlin_UnidadesDeMedida)objects[3];
                      mat.EvvaRex_Tags = (EvvaRex_Tags)objects[4];

                      return mat;
                  }, 
                 new{ NumIdConceptoPadre = item}, splitOn: "_SplitPoint_");
             }

        //  VALIDAR ITEM PADRE
        public static void ValidarItemPadre(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            // The condition is true when the material row has no parent item, meaning its id is 0.
            material.EstadoValidar.HandleError(material.NumIdConceptoPadre == 0,
                                                           Errors.PRODUCCION_FichaTecnicaSinItem);
        }

        //  VALIDACION DEL ITEM MATERIAL
        public static async Task VerificarMaterialyUnidadDeMedidaDelMaterial(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            using DapperContext dpCx = context.Clone();

            // Both errors are cleared first because they are evaluated again only inside the
            // branch below. When the material id is 0, any old values would otherwise remain.
            material.EstadoValidar.RemoveError(Errors.PRODUCCION_MaterialSinUM);
            material.EstadoValidar.RemoveError(Errors.PRODUCCION_MaterialYaExisteEnFicha);

            
            // The condition is true when no material item has been chosen.
            material.EstadoValidar.HandleError(material.NumIdConcepto == 0,
                                                           Errors.PRODUCCION_MaterialNoEspecificado);

            // The unit check and the duplicate check need a material id, so they are skipped when
            // it is 0.
            if (material.NumIdConcepto != 0) {
            // Loads the material item only if none is attached yet, through the caller's context.
            material.Merlin_ConceptosFacturacionMaterial ??= await GetItemAsync(material.NumIdConcepto,context);

            // The condition is true when the material item has no unit, meaning IntIdUM is zero or
            // null.
            material.EstadoValidar.HandleError(material.Merlin_ConceptosFacturacionMaterial.IntIdUM.IsZeroOrNull(),
                                                           Errors.PRODUCCION_MaterialSinUM);

            // Looks for another row in the same parent with the same material, leaving out this
            // row itself by Id. A match means the material would appear twice in one ficha.
            var miterial =
                    await dpCx.Select<Merlin_Produccion_FT_Materiales>()
                              .Where(material.NumIdConceptoPadre, "NumIdConceptoPadre")
                              .Where(material.NumIdConcepto, "NumIdConcepto")
                              .Where(material.Id, "Id",FilterType.Diferent)
                              .FirstOrDefaultAsync();

                material.EstadoValidar.HandleError(miterial != null,
                                                   Errors
                                                      .PRODUCCION_MaterialYaExisteEnFicha);
            }
        }

        //  ASIGNAR UM MATERIAL SI ES 0
        public static async Task AsignarUnidadDeMedidaDelMaterial(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            using DapperContext dpCx = context.Clone();

            // The consumption unit is copied only when no unit is set, the material item is
            // loaded and the item has an IntIdUM_Consumo.
            if (material.IntIdUM == 0 && material.Merlin_ConceptosFacturacionMaterial != null
                && material.Merlin_ConceptosFacturacionMaterial.IntIdUM_Consumo.HasValue) {
                // Copies the item's consumption unit into the row.
                material.IntIdUM = material.Merlin_ConceptosFacturacionMaterial.IntIdUM_Consumo

                                           .Value
                                           ;
                // Loads the matching unit object from the cache, so the row's unit object agrees
                // with the new id.
                material.Merlin_UnidadesDeMedidaConsumoEstandar =await  Cache.GetAsync<Merlin_UnidadesDeMedida>(material.IntIdUM,dpCx);
                // The main unit is set to the same id, so a new row starts with both units equal.
                material.IntIdUmPrincipal = material.IntIdUM;
            }
        }
        //  CANTIDAD DEL MATERIAL ES 0
        public static void ValidarCantidadDelMaterial(Merlin_Produccion_FT_Materiales material, DapperContext context) {
             // Only exactly zero triggers this condition, so a negative quantity does not.
             material.EstadoValidar.HandleError(material.NumCantidad == 0,
                                                           Errors.PRODUCCION_CantidadMaterial);
            // The main quantity is copied even when the zero-quantity condition holds, and the
            // field is queued for refresh and update.
            material.NumCantidadPrincipal = material.NumCantidad;
            material.AddToRefreshAndUpdateList(nameof(material.NumCantidadPrincipal));
        }

        /// <summary>
        /// Loads any unit objects that are still missing, then compares their IntIdTipo values. The
        /// condition is false when either unit could not be loaded, so a missing unit never causes
        /// this error.
        /// </summary>
        public static async Task VldCompatibilidadUMProduccion(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            material.Merlin_UnidadesDeMedidaConsumoEstandar ??=
                await Cache.GetAsync<Merlin_UnidadesDeMedida>(material.IntIdUmPrincipal,context);

            material.Merlin_UnidadesDeMedidaConsumoDelItem ??=
                await Cache.GetAsync<Merlin_UnidadesDeMedida>(material.IntIdUM,context);

            material.EstadoValidar.HandleError(material.Merlin_UnidadesDeMedidaConsumoDelItem!=null && material.Merlin_UnidadesDeMedidaConsumoEstandar!=null && material.Merlin_UnidadesDeMedidaConsumoDelItem.IntIdTipo != material.Merlin_UnidadesDeMedidaConsumoEstandar.IntIdTipo,
                                                           Errors.PRODUCCION_UnidadesDeMedidaConTipoDiferente);
        }

        //  UNIDAD DE MEDIDA DEL MATERIAL
        public static async Task VldUnidadDeMedidaMaterial(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            // The condition is true when no unit id is set.
            material.EstadoValidar.HandleError(material.IntIdUM == 0,
                                                           Errors.PRODUCCION_UnidadDeMedidaRequerida);

            // Loads the unit only when it is missing and the required-unit error is not recorded,
            // so an id of 0 is never looked up in the cache.
            if (material.Merlin_UnidadesDeMedidaConsumoDelItem==null && !material.EstadoValidar.HasError(Errors.PRODUCCION_UnidadDeMedidaRequerida))
                material.Merlin_UnidadesDeMedidaConsumoDelItem =
                await Cache.GetAsync<Merlin_UnidadesDeMedida>(material.IntIdUM,context);
        }

        //  VALIDAR QUE EL PRODUCTO NO SE PUEDE USAR A SI MISMO COMO MATERIAL
        public static async Task VldProductoComoMaterial(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            // Nothing is checked until both the parent and the material are set.
            if (material.NumIdConceptoPadre == 0 || material.NumIdConcepto == 0)
                return;

            // A product listed as its own material is the shortest possible cycle and is caught
            // here without a query.
            material.EstadoValidar.HandleError(material.NumIdConceptoPadre == material.NumIdConcepto,
                                                           Errors.PRODUCCION_NoSePuedeProductoComoMaterial);

            // Skips the database walk once the self-reference is already recorded.
            if (material.EstadoValidar.HasError(Errors.PRODUCCION_NoSePuedeProductoComoMaterial))
                return;

            // Cycle prevention: walking the BOM of the proposed child must never visit the
            // proposed parent, or we'd introduce a Parent -> Child -> ... -> Parent cycle.
            decimal? excludeRowId = material.Id > 0 ? material.Id : null;
            // An existing row passes its own Id so that its current edge is ignored. New rows,
            // with Id 0 or less, exclude nothing.
            bool wouldCreateCycle = await BomWouldCreateCycleAsync(material.NumIdConceptoPadre,
                                                                   material.NumIdConcepto, context, excludeRowId);
            material.EstadoValidar.HandleError(wouldCreateCycle,
                                               Errors.PRODUCCION_FichaTecnicaReferenciaCircular);
        }

        // DFS over the BOM starting at childId through its sub-assembly materials, asking "can you ever
        // reach parentId by following material.NumIdConceptoPadre -> material.NumIdConcepto?".
        // We treat materials table (Merlin_Produccion_FT_Materiales) as a graph already-existing
        // before this insert, ignoring the excludeRowId row that is being replaced.
        private static async Task<bool> BomWouldCreateCycleAsync(decimal parentId, decimal childId,
                                                                 DapperContext context, decimal? excludeRowId) {
            // The walk runs all its queries on its own cloned context, which is disposed when the
            // method returns.
            using var dpCx = context.Clone();
            // Tracks the nodes already visited, so the walk ends even if the stored data already
            // contains a loop.
            var visited = new HashSet<decimal>();
            var stack   = new Stack<decimal>();
            // The walk starts at the proposed child and looks for the proposed parent.
            stack.Push(childId);

            // Each pass over a node not yet visited issues one query, so the cost grows with the
            // number of distinct sub-assemblies reached. For example, when adding A -> B where B
            // has sub-assembly C and C lists A, the walk pops B, pushes C, pops C, pushes A, then
            // pops A and returns true.
            while (stack.Count > 0) {
                var current = stack.Pop();
                if (!visited.Add(current)) continue;          // already explored
                // Reaching the parent means the new edge would close a loop.
                if (current == parentId) return true;

                // Children of `current`: NumIdConceptoPadre == current.
                var rows = await dpCx.Select<Merlin_Produccion_FT_Materiales>()
                                     .Where(current, "NumIdConceptoPadre")
                                     .ToListAsync();

                // Each returned row is an edge from current to its material.
                foreach (var r in rows) {
                    if (excludeRowId.HasValue && r.Id == excludeRowId.Value)
                        continue; // skip the edge being replaced (in-place update)
                    // Sub-assembly rows are followed, and so is any row that is the parent itself.
                    // Plain raw materials cannot lead back to the parent through further BOM rows.
                    if ((r.BitDeSubensamble || r.NumIdConcepto == parentId) && r.NumIdConcepto != default)
                        stack.Push(r.NumIdConcepto);
                }
            }
            // The stack ran empty without reaching the parent, so the new edge does not create a
            // cycle.
            return false;
        }

        //  VALIDAR EL COMPONENTE VARIABLE
        public static void VldComponenteVariable(Merlin_Produccion_FT_Materiales material, DapperContext context) {
            // A variable component needs a tag, checked here, and a positive selectable quantity,
            // checked next.
            material.EstadoValidar.HandleError(material.BitComponenteVariable && material.IdTagOpcionesCompVariable.IsZeroOrNull(),
                                                           Errors.PRODUCCION_CompVariableSinEtiqueta);

            material.EstadoValidar.HandleError(material.BitComponenteVariable && material.CantidadSeleccionableCompVariable <= 0,
                                                           Errors.PRODUCCION_CantidadSeleccionableDelComVbleRequerido);

            // When the row is not a variable component, its quantity and tag are cleared so old
            // values are not saved. The shown tag description is emptied as well.
            if (!material.BitComponenteVariable) {
                material.CantidadSeleccionableCompVariable = 0;
                material.IdTagOpcionesCompVariable = null;
                if(material.EvvaRex_Tags!=null)
                   material.EvvaRex_Tags.Descripcion = string.Empty;
            }

            // These three fields are queued for refresh and update on both branches. The tag
            // object is only refreshed.
            material.AddToRefreshAndUpdateList(nameof(material.CantidadSeleccionableCompVariable));
            material.AddToRefreshAndUpdateList(nameof(material.IdTagOpcionesCompVariable));
            material.AddToRefreshAndUpdateList(nameof(material.BitComponenteVariable));
            material.AddToRefreshList(nameof(material.EvvaRex_Tags));
        }
    }
}
