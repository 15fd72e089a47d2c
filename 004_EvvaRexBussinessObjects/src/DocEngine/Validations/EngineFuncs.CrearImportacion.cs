/*
 * Resolves a purchase import loaded from an Excel sheet, and separately rewrites a billing
 * document's taxes. CreateImportHeader turns the header's names and codes into ids, recording an
 * error inconsistency for each one it cannot resolve. CreateImportComprasItems reads the sheet
 * saved under the import id into detail rows. CreateImportComprasProveedoresItems then fills
 * class, line and group ids, writes tag values and consecutives per item, and creates sale prices,
 * relying on the header's tag group names and price list set earlier. RecalcularImpuestosDocumento
 * reloads a document and writes back recalculated tax values into the table of its origin.
 */
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Reloads the document header by id, asks AjustarImpuestosDocumento for its recalculated
        /// taxes, and writes each new tax value back into the tax table that matches the document's
        /// origin.
        /// </summary>
        public static async Task RecalcularImpuestosDocumento(DapperContext context, string DocId)
        {
            // All queries and updates below go through this cloned context, which is disposed when
            // the block ends.
            using (var dpCx = Cx.Clone(context))
            {
                 // The header is read without locks; only its module id is used further, to decide
                 // the origin.
                 var docMedic = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().WithNoLock().Where(x => x.StrIdDocumento == DocId).FirstOrDefaultAsync();
                // The module number is cast to Modules so DocumentsRepository.DeterminarOrigen can
                // map it to sales, adjustments, orders or another origin.
                var origen= DocumentsRepository.DeterminarOrigen((Modules)docMedic.IntIdModulo, dpCx);
                // The returned taxes carry the transaction id, tax concept and new value, which is
                // all the loop below reads from them.
                var impuestos=await AjustarImpuestosDocumento(docMedic, origen,dpCx);

                // Each recalculated tax updates only its value, matched by transaction id and tax concept. Origins
                // other than sales, adjustments and orders are not written.
                foreach (var imp in impuestos)
                {
                    switch (origen)
                    {
                        case OrigenDelMovimiento.Ventas:
                            // Sales taxes live in Merlin_Movimientos_Impuestos; the first row
                            // matching the transaction and concept pair is loaded, changed and
                            // saved.
                            var ithis= await dpCx.Select<Merlin_Movimientos_Impuestos>().Where(x=>x.NumIdTransaccion==imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefaultAsync();
                            // Only the value is replaced; every other column keeps what was just
                            // read before UpdateAsync writes the row back.
                            ithis.NumValorImpuesto = imp.NumValorImpuesto;
                            await dpCx.UpdateAsync(ithis);
                            break;
                        case OrigenDelMovimiento.Novedades:
                            // Adjustment taxes use the Novedades tax table, with the same match
                            // and single-value update as sales.
                            var ithisn = await dpCx.Select<Merlin_Movimientos_Novedades_Impuestos>().Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefaultAsync();
                            ithisn.NumValorImpuesto = imp.NumValorImpuesto;
                            await dpCx.UpdateAsync(ithisn);
                            break;
                        case OrigenDelMovimiento.Pedidos:
                            // Order taxes use the Pedidos tax table, again matched by transaction
                            // and tax concept.
                            var ithisp = await dpCx.Select<Merlin_Movimientos_Pedidos_Impuestos>().Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefaultAsync();
                            ithisp.NumValorImpuesto = imp.NumValorImpuesto;
                            await dpCx.UpdateAsync(ithisp);
                            break;

                    }
                }
            }

        }

        /// <summary>
        /// Turns each header name or code from the sheet into its id when the id is not already
        /// set. Every field follows three cases: id already set, nothing happens; id missing and
        /// text given, the text is looked up and an error is added if nothing matches; id missing
        /// and text blank, the error is added at once. Errors go to EstadoValidar and are not
        /// thrown, so all fields are checked in one pass.
        /// </summary>
        internal static async Task CreateImportHeader(ImportCompraExcel compra, DapperContext context)
        {
            if (!compra.Header.IdProveedor.HasValue && !string.IsNullOrWhiteSpace(compra.Header.NitProveedor))
            {
                
                    // The provider is the contract whose NIT equals the sheet's NIT; with several
                    // contracts for one NIT, OrderByDescending plus Take(1) picks the highest
                    // contract id.
                    compra.Header.IdProveedor = await context.Select<Merlin_Contratos>()
                        .Where(x => x.StrNitUsuario == compra.Header.NitProveedor)
                        .OrderByDescending(x => x.NumIdContrato)
                        .Take(1).Select(x => x.NumIdContrato).FirstOrDefaultAsync<decimal?>();
                    if (!compra.Header.IdProveedor.HasValue)
                        compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.IdProveedor), "Debe especificar un Proveedor Valido", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }
            else if (!compra.Header.IdProveedor.HasValue)
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.IdProveedor), "Debe especificar un Proveedor Valido", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }

            if (!compra.Header.IntIdSucursal.HasValue && !string.IsNullOrWhiteSpace(compra.Header.CodigoSucursal))
            {

                // A non-numeric code fails TryParse and leaves 0, so for example "A12" is looked
                // up as Sede id 0 rather than rejected here.
                int.TryParse(compra.Header.CodigoSucursal, out int codigoSucursal);
                // Matching on Id only confirms that the parsed branch exists; when it does,
                // IntIdSucursal becomes that parsed number.
                compra.Header.IntIdSucursal = await context.Select<EvvaRex_Sedes>()
                    .Where(x => x.Id == codigoSucursal)
                    .OrderByDescending(x => x.Id)
                    .Take(1).Select(x => x.Id).FirstOrDefaultAsync<int?>();
                if (!compra.Header.IntIdSucursal.HasValue)
                    compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.IntIdSucursal), "Debe especificar un Sucueral Valido", default, TipoInconsistencia.Error, GrupoInconsistencias.general);
            }
            else if (!compra.Header.IntIdSucursal.HasValue)
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.IntIdSucursal), "Debe especificar un Sucueral Valido", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }

            if (!compra.Header.IdBodega.HasValue && !string.IsNullOrWhiteSpace(compra.Header.CodigoBodega))
            {
                // The warehouse is matched by its code; the highest IntIdBodega wins when codes
                // repeat.
                compra.Header.IdBodega = await context.Select<Merlin_INV_Bodegas>()
                   .Where(x => x.StrCodigoBodega == compra.Header.CodigoBodega)
                   .OrderByDescending(x => x.IntIdBodega)
                   .Take(1).Select(x => x.IntIdBodega).FirstOrDefaultAsync<int?>();
                if (!compra.Header.IdBodega.HasValue)
                    compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.IdBodega), "Debe especificar una Bodega Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);
            }
            else if (!compra.Header.IdBodega.HasValue)
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.IdBodega), "Debe especificar una Bodega Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }
            if (!compra.Header.CodigoMedioDePago.HasValue && !string.IsNullOrWhiteSpace(compra.Header.NombreMedioDePago))
            {
                // The payment method is matched by its description text, and the error below is
                // recorded against the name field, not the code.
                compra.Header.CodigoMedioDePago = await context.Select<EvvaRex_FormasPagos>()
                   .Where(x => x.strDescripcion == compra.Header.NombreMedioDePago)
                   .OrderByDescending(x => x.Codigo)
                   .Take(1).Select(x => x.Codigo).FirstOrDefaultAsync<int?>();
                if (!compra.Header.CodigoMedioDePago.HasValue)
                    compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreMedioDePago), "Debe especificar un Medio de Pago Valido", default, TipoInconsistencia.Error, GrupoInconsistencias.general);
            }

            else if (!compra.Header.CodigoMedioDePago.HasValue)
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreMedioDePago), "Debe especificar un Medio de Pago Valido", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }

            if (!compra.Header.CodigoSerie.HasValue && !string.IsNullOrWhiteSpace(compra.Header.NombreSerie))
            {
                // The numbering series is matched by its description, highest series id first.
                compra.Header.CodigoSerie = await context.Select<Merlin_SeriesNumericas>()
                   .Where(x => x.StrDescripcion == compra.Header.NombreSerie)
                   .OrderByDescending(x => x.NumIdSerieNumerica)
                   .Take(1).Select(x => x.NumIdSerieNumerica).FirstOrDefaultAsync<int?>();
                if (!compra.Header.CodigoSerie.HasValue)
                    compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreSerie), "Debe especificar una Serie Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);
            }
            else if (!compra.Header.CodigoSerie.HasValue)
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreSerie), "Debe especificar una Serie Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }
            // The till id counts as missing when it is null or below 1, so 0 is treated like no
            // value; the other fields only test HasValue.
            if (!(compra.Header.IdCaja >= 1) && !string.IsNullOrWhiteSpace(compra.Header.NombreCaja))
            {
                // Tills are looked up in the generic list detail table by NombreCodigo; a found
                // code of 0 still fails the check below.
                compra.Header.IdCaja = await context.Select<EvvaRex_ListasDetalle>()
                   .Where(x => x.NombreCodigo == compra.Header.NombreCaja)
                   .OrderByDescending(x => x.Codigo)
                   .Take(1).Select(x => x.Codigo).FirstOrDefaultAsync<int?>();
                if (!(compra.Header.IdCaja >= 1))
                    compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreCaja), "Debe especificar una Caja Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);
            }
            else if (!(compra.Header.IdCaja >= 1))
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreCaja), "Debe especificar una Caja Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }

            // Price lists and tills are both looked up in EvvaRex_ListasDetalle by NombreCodigo,
            // so the same name resolves to the same code for both.
            if (!compra.Header.ListaPrecios.HasValue && !string.IsNullOrWhiteSpace(compra.Header.NombreListaPrecios))
            {
                compra.Header.ListaPrecios = await context.Select<EvvaRex_ListasDetalle>()
                   .Where(x => x.NombreCodigo == compra.Header.NombreListaPrecios)
                   .OrderByDescending(x => x.Codigo)
                   .Take(1).Select(x => x.Codigo).FirstOrDefaultAsync<int?>();
                if (!compra.Header.ListaPrecios.HasValue)
                    compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreListaPrecios), "Debe especificar una Lista de Precios Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);
            }
            else if (!compra.Header.ListaPrecios.HasValue)
            {
                compra.Header.EstadoValidar.AddInconsistencia(nameof(ImportComprasExcelHeader.NombreListaPrecios), "Debe especificar una Lista de Precios Valida", default, TipoInconsistencia.Error, GrupoInconsistencias.general);

            }

            // For each tag group chosen in the header (non-zero id), the group's stored name is
            // copied into the header so the tag step can pass it along with each tag value.
            if (compra.Header.IdGrupoEtiquetas1 != 0)
            {
                compra.Header.NombreEtiqueta1 = GetNombreGrupo(compra.Header.IdGrupoEtiquetas1);
            }

            if (compra.Header.IdGrupoEtiquetas2 != 0)
            {
                compra.Header.NombreEtiqueta2 = GetNombreGrupo(compra.Header.IdGrupoEtiquetas2);
            }

            if (compra.Header.IdGrupoEtiquetas3 != 0)
            {
                compra.Header.NombreEtiqueta3 = GetNombreGrupo(compra.Header.IdGrupoEtiquetas3);
            }
            if (compra.Header.IdGrupoEtiquetas4 != 0)
            {
                compra.Header.NombreEtiqueta4 = GetNombreGrupo(compra.Header.IdGrupoEtiquetas4);
            }
            if (compra.Header.IdGrupoEtiquetas5 != 0)
            {
                compra.Header.NombreEtiqueta5 = GetNombreGrupo(compra.Header.IdGrupoEtiquetas5);
            }

        }
        /// <summary>
        /// Loads detail rows from the workbook named ImportId plus .xlsx in the purchases Excel
        /// folder. When that file does not exist the method returns without touching Detail.
        /// Otherwise Detail is replaced by the rows read; a row that throws is left out and
        /// reported as an error with its sheet row number.
        /// </summary>
        internal static async Task CreateImportComprasItems(ImportCompraExcel compra, DapperContext context, ProgresoTarea progreso)
        {
            
            string nombre = compra.Header.ImportId + ".xlsx";
            var pathdir = await GetComprasExcelFolder(context);
            var path = System.IO.Path.Combine(pathdir, nombre);

            if (System.IO.File.Exists(path))
            {

                
                // Each tag group's column is found by the group's display name; these headers are
                // resolved once through the cache, before the row loop.
                var headerTag1 = GetTagHeader(compra.Header.IdGrupoEtiquetas1);
                var headerTag2 = GetTagHeader(compra.Header.IdGrupoEtiquetas2);
                var headerTag3 = GetTagHeader(compra.Header.IdGrupoEtiquetas3);
                var headerTag4 = GetTagHeader(compra.Header.IdGrupoEtiquetas4);
                var headerTag5 = GetTagHeader(compra.Header.IdGrupoEtiquetas5);


                // ReadSheet hands back the package so it can be disposed once the rows are read.
                var sheet = path.ReadSheet(null, out OfficeOpenXml.ExcelPackage package);
                // headerToCol maps header text to column, so columns are read by header name and
                // may appear in any order.
                var headerToCol = sheet.Getheaders();


                // The first used row is taken as the header row; data starts on the row after it.
                var startRow = sheet.Dimension.Start.Row;
                List<ImportComprasExcelDetail> registros = new List<ImportComprasExcelDetail>();

                // The progress total is the count of data rows: with the sheet spanning rows 1 to
                // 11, that is 10, read as rows 2 to 11.
                progreso.IniciarProgreso(sheet.Dimension.End.Row - startRow, $"Importando.");

                for (int row = startRow + 1; row <= sheet.Dimension.End.Row; row++)
                {
                    try
                    {
                        // Columns are read under the names of the detail properties, so a sheet
                        // header must equal, for example, Cantidad or PrecioVenta for that value
                        // to be found.
                        ImportComprasExcelDetail det = new ImportComprasExcelDetail()
                        {
                            Clase = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.Clase)),
                            Linea = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.Linea)),
                            Grupo = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.Grupo)),
                            NombreItem = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.NombreItem)),
                            UnidadMedida = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.UnidadMedida)),
                            CodigoBarras = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.CodigoBarras)),
                            Referencia = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.Referencia)),
                            Inventariable = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.Inventariable)),
                            IdImpuesto = sheet.GetValue<decimal>(headerToCol, row, nameof(ImportComprasExcelDetail.IdImpuesto)),
                            ImpuestoIncluido = sheet.GetValue<string>(headerToCol, row, nameof(ImportComprasExcelDetail.ImpuestoIncluido)),
                            Cantidad= sheet.GetValue<decimal>(headerToCol, row, nameof(ImportComprasExcelDetail.Cantidad)),
                            PrecioCompra= sheet.GetValue<decimal>(headerToCol, row, nameof(ImportComprasExcelDetail.PrecioCompra)),
                            PrecioVenta= sheet.GetValue<decimal>(headerToCol, row, nameof(ImportComprasExcelDetail.PrecioVenta))
                        };

                        // NombreItemFinal is set from the trimmed NombreItem before the row is
                        // kept.
                        BuildDetailContent(det);

                        // A tag column is read only for a group chosen in the header; unused
                        // groups leave their Etiqueta null, which the later tag step skips.
                        if (compra.Header.IdGrupoEtiquetas1 != 0)
                        {
                            det.Etiqueta1 = sheet.GetValue<string>(headerToCol, row, headerTag1);
                        }                            

                        if (compra.Header.IdGrupoEtiquetas2 != 0)
                        {
                            det.Etiqueta2 = sheet.GetValue<string>(headerToCol, row, headerTag2);
                        }

                        if (compra.Header.IdGrupoEtiquetas3 != 0)
                        {
                            det.Etiqueta3 = sheet.GetValue<string>(headerToCol, row, headerTag3);
                        }

                        if (compra.Header.IdGrupoEtiquetas4 != 0)
                        {
                            det.Etiqueta4 = sheet.GetValue<string>(headerToCol, row, headerTag4);
                        }
                        if (compra.Header.IdGrupoEtiquetas5 != 0)
                        {
                            det.Etiqueta5 = sheet.GetValue<string>(headerToCol, row, headerTag5);
                        }
                        registros.Add(det);

                        // Progress advances only for rows that were added; a failing row skips
                        // this call.
                        progreso.ActualizarProgreso(det.NombreItem);
                    }
                    catch (Exception e)
                    {
                        // The exception stops only this row; the loop goes on with the next one,
                        // and the message keeps the row number.
                        compra.Header.EstadoValidar.AddInconsistencia("", $"Errror importando Item fila {row}", e, TipoInconsistencia.Error, GrupoInconsistencias.general);
                    }

                }

                progreso.FinalizarProgreso();

                // Detail is replaced as a whole, so rows from an earlier load are dropped.
                compra.Detail = new AsyncObservableCollection<ImportComprasExcelDetail>(registros);

             
                package?.Dispose();

                return;

                
            }


        }

        /// <summary>
        /// Functions of the purchases import screen; the import hands them the context it worked with.
        /// </summary>
        public class PosComprasFunctions
        {
            /// <summary>
            /// Set to the import's own context at the end of CreateImportComprasProveedoresItems.
            /// </summary>
            public DapperContext Cx { get; set; }
        }

        /// <summary>
        /// Second phase over rows already in Detail: fills class, line and group ids, writes tag
        /// values and consecutives for each item id, then creates sale prices. Tag and price work
        /// runs on a clone of the context, disposed at the end, and the original context is handed
        /// to posComprasFuncs last.
        /// </summary>
        internal static async Task CreateImportComprasProveedoresItems(ImportCompraExcel compra, PosComprasFunctions posComprasFuncs,DapperContext context,ProgresoTarea progreso)
        {
            // Runs first so every row has its class, line and group ids before tags and prices are
            // written.
            await ConvertNitCode2Code(compra, context);
            compra.Detail.WithIndex();

            using (var dpCx = context.Clone())
            {
                progreso.IniciarProgreso(compra.Detail.Count, "Etiquetas ");

                foreach (var detail in compra.Detail)
                {
                    progreso.ActualizarProgreso("Etiquetas : "+ detail.NombreItem);
                    // The concept object is only built in memory with the row's item id;
                    // AddOrSetItemTag uses that id to find or create the item's tag rows and sets
                    // the object's dimension fields.
                    var item = new Merlin_ConceptosFacturacion();
                    item.NumIdConcepto = detail.Iditem;

                    // Each tag is written only when the sheet gave a value for it, and each uses
                    // its own group id and name from the header.
                    if (detail.Etiqueta1 is not null)
                        await AddOrSetItemTag(detail, item, dpCx, detail.Etiqueta1, compra.Header.IdGrupoEtiquetas1, compra.Header.NombreEtiqueta1);

                    if (detail.Etiqueta2 is not null)
                        await AddOrSetItemTag(detail, item, dpCx, detail.Etiqueta2, compra.Header.IdGrupoEtiquetas2, compra.Header.NombreEtiqueta2);

                    if (detail.Etiqueta3 is not null)
                        await AddOrSetItemTag(detail, item, dpCx, detail.Etiqueta3, compra.Header.IdGrupoEtiquetas3, compra.Header.NombreEtiqueta3);
                    
                    if (detail.Etiqueta4 is not null)
                        await AddOrSetItemTag(detail, item, dpCx, detail.Etiqueta4, compra.Header.IdGrupoEtiquetas4, compra.Header.NombreEtiqueta4);

                    if (detail.Etiqueta5 is not null)
                        await AddOrSetItemTag(detail, item, dpCx, detail.Etiqueta5, compra.Header.IdGrupoEtiquetas5, compra.Header.NombreEtiqueta5);
                }

                // Prices run in a separate pass after all tags, and only rows with a positive sale
                // price get one.
                foreach (var detail in compra.Detail)
                {
                    // ListaPrecios and the parsed ImpuestoIncluido are read with .Value, so a
                    // priced row needs the header's price list resolved and a tax-included text
                    // that StringToBool can parse; otherwise .Value throws
                    // InvalidOperationException and the remaining rows get no price.
                    if (detail.PrecioVenta > 0)
                        await ItemFuncs.CreatePrecioAsync(compra.Header.ListaPrecios.Value, detail.Iditem, detail.PrecioVenta, detail.ImpuestoIncluido.StringToBool().Value,dpCx);
                }
            }
            
            posComprasFuncs.Cx = context;

            
        }

        internal static async Task ConvertNitCode2Code(ImportCompraExcel compra, DapperContext context)
        {
            // Rows are grouped by class code so each distinct code is looked up once. A code with
            // no match leaves the id 0.
            var nit=compra.Detail.GroupBy(x=>x.Clase).ToList();

            foreach (var item in nit)
            {
                // Class, line and group are all matched by strCodigo in the same characteristics
                // table, taking the first match.
                var clasePadre = await context.Select<EvvaRex_CaracteristicasFacturacion>()
                    .Where(x => x.strCodigo== item.Key)
                    .Take(1).Select(x => x.NumIdCaracteristica).FirstOrDefaultAsync<int?>();

                // Within a class, rows sharing a line and group pair share two lookups. For
                // example four rows of class A, three with (L1, G1) and one with (L1, G2), cost
                // one class lookup and four pair lookups.
                foreach (var item2 in item.GroupBy(x=>new {x.Linea,x.Grupo}))
                {
                    // The line code is matched on its own, not limited to the class found above;
                    // the group code below is matched the same way.
                    var id2 = await context.Select<EvvaRex_CaracteristicasFacturacion>()
                    .Where(x => x.strCodigo == item2.Key.Linea)
                    .Take(1).Select(x => x.NumIdCaracteristica).FirstOrDefaultAsync<int?>();

                    var id3 = await context.Select<EvvaRex_CaracteristicasFacturacion>()
                    .Where (x => x.strCodigo == item2.Key.Grupo)
                    .Take(1).Select(x => x.NumIdCaracteristica).FirstOrDefaultAsync<int?>();

                    foreach(var item3 in item2)
                    {
                        item3.IdClase = clasePadre ?? 0;
                        item3.IdLinea = id2 ?? 0;
                        item3.IdGrupo = id3 ?? 0;
                    }

                }
            }
        }
        /// <summary>
        /// Stores one tag value of an item for a tag group and advances that group's consecutive
        /// counter. The item's tag row for the group is inserted if absent, otherwise its value is
        /// overwritten; the row gets the group's current consecutive before the counter is raised.
        /// Then, by how many tag groups are in use, one dimension field of the in-memory item gets
        /// the raised counter.
        /// </summary>
        internal static async Task AddOrSetItemTag(ImportComprasExcelDetail detail, Merlin_ConceptosFacturacion item,DapperContext context,string etiquetaValue,int idEtiquetaGrupo, string nombreEtiquetaGrupo)
        {
            // All five dimension fields are cleared on every call, so after several calls on the
            // same item only the dimension set by the last call remains.
            item.NumIdDimension1 = null;
            item.NumIdDimension2 = null;
            item.NumIdDimension3 = null;
            item.NumIdDimension4 = null;
            item.NumIdDimension5 = null;

            // If the item has several tag rows for the group, only the first one is used.
            var etiquetas = await context.Select<EvvaRex_ItemsControlTag>().Where(x => x.NumConcepto == item.NumIdConcepto && x.NumGrupoTag == idEtiquetaGrupo).ToListAsync();

            var etiqueta = etiquetas.FirstOrDefault();

            // The group's consecutive row is read without locks; when it is missing, tags get 1
            // and no counter or dimension is changed.
            var data = await context.Select<EvvaRex_GrupoTagConsecutivos>().Where(x => x.IdGrupoTag == idEtiquetaGrupo).WithNoLock().FirstOrDefaultAsync();

            if (etiqueta == null)
            {
                etiqueta = new EvvaRex_ItemsControlTag
                {
                    NumConcepto = item.NumIdConcepto,
                    NumGrupoTag = idEtiquetaGrupo,
                    NumValorTag = etiquetaValue??"0",
                    NumValorConsecutivo= data?.NumConsecutivoActual?? 1

                };

                await DbRepository.RunDbActionAsync(context, h => h.InsertAsync(etiqueta));
            }
            else
            {

                // An existing row takes the new value; its consecutive is refreshed only when the
                // group has a counter row.
                etiqueta.NumValorTag = etiquetaValue;
                if(data!=null)
                etiqueta.NumValorConsecutivo= data?.NumConsecutivoActual ?? 1; 
                await context.UpdateAsync(etiqueta);
            }
            
            // The counter is raised by one and saved, a null counter counting as 0. For example
            // with 7 stored, the tag gets 7 and the group is saved with 8.
            if (data != null)
            {
                var concecutivo = data.NumConsecutivoActual = data.NumConsecutivoActual ?? 0;
                data.NumConsecutivoActual = concecutivo + 1;
                await context.UpdateAsync(data);
                
            }
            // Active purchase tag groups with control group 4 are the candidates counted below.
            var tags = await context.Select<EvvaRex_GrupoTag>().Where(x => x.NumModuloAsociado == (int)Modules.COMPRAS && x.IntestadoTag > 0 && x.NumGrupoControl == 4).ToListAsync();
            
            

            int count = 0;
            foreach (var tag in tags)
            {
                // Each group's tag rows across all items are loaded, one query per group, only to
                // test whether any value is non-blank.
                var validacionTags=await context.Select<EvvaRex_ItemsControlTag>().Where(x=>x.NumGrupoTag==tag.IdGrupoTag).ToListAsync();
                var val= validacionTags.Where(x=>!string.IsNullOrWhiteSpace(x.NumValorTag)).ToList();
                if (val.Count>0)
                    count++;
            }

            // count is how many active purchase tag groups with control group 4 have at least one
            // non-blank tag value on any item, not only on this one. That count picks which of the
            // five dimension fields gets the group's new consecutive. With count 0, or above 5, no
            // dimension is set. When the group has no consecutive row, no dimension is set either.
            switch (data != null ? count : 0)
            {
                // The dimension gets the counter after the raise, for example 8 when the tag row
                // above got 7.
                case 1:
                    item.NumIdDimension1 = data.NumConsecutivoActual.Value;
                    break;
                case 2:
                    item.NumIdDimension2 = data.NumConsecutivoActual.Value;
                    break;
                case 3:
                    item.NumIdDimension3 = data.NumConsecutivoActual.Value;
                    break;
                case 4:
                    item.NumIdDimension4 = data.NumConsecutivoActual.Value;
                    break;
                case 5:
                    item.NumIdDimension5 = data.NumConsecutivoActual.Value;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Stored name of the tag group, read through the cache on the default context.
        /// </summary>
        private static string GetNombreGrupo(int idGrupoTag)
        {
            // A group not found through the cache gives null, which leaves the header name null.
            using (var dpCx = Cx.Default())
                return Cache.Get<EvvaRex_GrupoTag>(idGrupoTag, dpCx)?.NombreGrupoTag;
        }

        /// <summary>
        /// Column header of the tag group in the purchases sheet: the group's display name.
        /// </summary>
        private static string GetTagHeader(int idGrupoTag)
        {
            // Uses the same cache lookup as GetNombreGrupo but reads a different property; a
            // missing group gives a null header.
            using (var dpCx = Cx.Default())
                return Cache.Get<EvvaRex_GrupoTag>(idGrupoTag, dpCx)?.NombreGrupo;
        }

        /// <summary>
        /// The name the item is searched and created with: the sheet's name without outer spaces.
        /// </summary>
        private static void BuildDetailContent(ImportComprasExcelDetail det)
        {
            // A null sheet name stays null.
            det.NombreItemFinal = det.NombreItem?.Trim();
        }
    }
}
