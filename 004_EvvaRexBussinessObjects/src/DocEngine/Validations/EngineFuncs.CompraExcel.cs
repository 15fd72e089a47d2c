/*
 * Adjusts tax rounding per rate on billing documents and drives the import of purchases from Excel
 * spreadsheets. The two AjustarImpuestosDocumento overloads group a document's tax entries by rate
 * and add the rounding difference to one entry per rate. The in-memory overload returns the
 * changed entries; the overload that takes a document id writes them back. For an import, the
 * templates are generated, the detail and header are validated, and missing barcodes are filled. A
 * header-only document is then created and finally opened. Each method clones the context and
 * works on the shared Header, Detail, Document and EstadoValidar of the ImportCompraExcel.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Builds the per-rate tax rounding adjustment for a document already in memory. Nothing
        /// happens unless the ForzarRedondeoFinalImpuestos parameter is true, and then an empty
        /// list is returned. The work runs in a started task that is awaited in full before the
        /// list is returned.
        /// </summary>
        public static async Task<List<IImpuestos>> AjustarImpuestosDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Doc, OrigenDelMovimiento origen, DapperContext context) 
        {

            // The lambda below captures this variable and reassigns it. The method returns it only
            // after the lambda finishes, so it returns the final list, which stays empty when the
            // parameter is false or origen matches no case.
            List<IImpuestos> ListaAjuste = new ();

            if (await Cache.GetParmAsync<bool>("ForzarRedondeoFinalImpuestos", context)) 
            {

                // StartNew with an async lambda returns a task of a task. The first await gets the
                // inner task and the second waits for the lambda itself, so ListaAjuste is
                // complete and any exception reaches the caller.
                await await Task.Factory.StartNew(async () =>
                {

                    List<IImpuestos> ListaImpuestoDetallado = new();

                    // Any origen outside these three cases leaves ListaImpuestoDetallado empty, so
                    // nothing is adjusted.
                    switch (origen)
                    {
                        case OrigenDelMovimiento.Contributivo:
                            ListaAjuste = new List<Merlin_Movimientos_Impuestos>().Cast<IImpuestos>().ToList();

                            foreach (var item in Doc.Merlin_Movimientos.ToList())
                            {
                                ListaImpuestoDetallado.AddRange(item.Merlin_Movimientos_Impuestos.ToList());
                            }


                            break;
                        case OrigenDelMovimiento.NoContributivo:
                            ListaAjuste = new List<Merlin_Movimientos_Novedades_Impuestos>().Cast<IImpuestos>().ToList();

                            foreach (var item in Doc.Merlin_Movimientos_Novedades.ToList())
                            {
                                ListaImpuestoDetallado.AddRange(item.Merlin_Movimientos_Novedades_Impuestos.ToList());
                            }

                            break;
                        case OrigenDelMovimiento.Pedidos:
                            ListaAjuste = new List<Merlin_Movimientos_Pedidos_Impuestos>().Cast<IImpuestos>().ToList();

                            // For Pedidos the lines are read through the nested order header, so
                            // that header must be set on Doc.
                            foreach (var item in Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.ToList())
                            {
                                ListaImpuestoDetallado.AddRange(item.Merlin_Movimientos_Pedidos_Impuestos.ToList());
                            }

                            break;
                    }

                    if (ListaImpuestoDetallado.Count > 0)
                    {
                        // Groups the entries by NumTasa, turns the percentage into a fraction and
                        // sums base and tax, then drops rates of zero or less. Example: two
                        // entries at NumTasa 19 with NumValor 600.00 and 400.00 and
                        // NumValorImpuesto 114.00 and 75.98 give Tasa 0.19, Base 1000.00 and
                        // ImpuestoDetalle 189.98.
                        var ImpuestosPorTasa = ListaImpuestoDetallado.GroupBy(x => x.NumTasa).
                                 Select(x => new
                                 {
                                     Tasa = x.FirstOrDefault().NumTasa / 100,
                                     Base = x.Sum(y => y.NumValor),
                                     ImpuestoDetalle = x.Sum(y => y.NumValorImpuesto)

                                 }).Where(x => x.Tasa > 0).ToList();

                        if (ImpuestosPorTasa.Count > 0)
                        {

                            // The number of decimals passed to Math.Round. It is read only when at
                            // least one positive rate exists.
                            int FactorRedondeo = await Cache.GetParmAsync<int>("FactorRedondeoFinalImpuestos", context);

                            foreach (var ImpuestoActual in ImpuestosPorTasa)
                            {
                                // Continuing the example: 1000.00 × 0.19 = 190.00, the tax
                                // computed once on the whole base of the rate.
                                var ImpuestoTotalCalculado = ImpuestoActual.Base * ImpuestoActual.Tasa;


                                // With FactorRedondeo 2, 190.00 − 189.98 = +0.02. The difference
                                // is negative when the lines add up to more than the rounded
                                // total. Math.Round with a digit count rounds midpoints to even.
                                var Diferencia = Math.Round(ImpuestoTotalCalculado, FactorRedondeo) - ImpuestoActual.ImpuestoDetalle;

                                if (Diferencia != 0)
                                {
                                    // The whole difference is put on the first entry of the rate
                                    // group being processed.
                                    IImpuestos impuesto = ListaImpuestoDetallado.Where(x => x.NumTasa / 100 == ImpuestoActual.Tasa).FirstOrDefault();

                                    // In the example the 114.00 entry becomes 114.02, so the
                                    // entries of rate 19 now sum to the rounded 190.00. The entry
                                    // is changed in place, and that same entry is added to the
                                    // list.
                                    impuesto.NumValorImpuesto += Diferencia;

                                    // At most one entry per rate reaches ListaAjuste, and only for
                                    // rates with a non-zero difference.
                                    ListaAjuste.Add(impuesto);

                                }
                            }


                        }
                    }

                });




            }

            return ListaAjuste;
        }

        /// <summary>
        /// Same rounding rules as the in-memory overload, but the document is read by id and each
        /// corrected entry is written back through the matching add procedure. The work is awaited
        /// in full, so any error reaches the caller and true is returned only after it completes.
        /// </summary>
        public static async Task<bool> AjustarImpuestosDocumento(string DocId, DapperContext context)
        {
            // Uses the same double await as the in-memory overload. When the parameter is false,
            // nothing is read or written and true is still returned.
            await await Task.Factory.StartNew(async () =>
            {
                if (await Cache.GetParmAsync<bool>("ForzarRedondeoFinalImpuestos", context))
                {

                    Merlin_MovimientoDocumentosFacturacion_Enc Doc;

                    // The connection lives only for the read and is disposed before any tax is
                    // processed.
                    using (var cn = new SqlConnection(context.MainConnectionString))
                    {
                        // If the procedure returns no row, Doc is null and the switch below throws
                        // inside the started task, and the exception reaches the caller.
                        Doc = cn.Query<Merlin_MovimientoDocumentosFacturacion_Enc>("uspDocumentacion_Get",
                            new { IdDocumento = DocId }, commandType: CommandType.StoredProcedure).FirstOrDefault();
                    }

                    List<IImpuestos> ListaImpuestoDetallado = new List<IImpuestos>();

                    // MovementCondition 1, 2 and 3 read the same collections as the Contributivo,
                    // NoContributivo and Pedidos cases of the other overload. Any other value
                    // leaves the list empty.
                    switch (Doc.MovementCondition)
                    {
                        case 1:

                            foreach (var item in Doc.Merlin_Movimientos.ToList())
                            {
                                ListaImpuestoDetallado.AddRange(item.Merlin_Movimientos_Impuestos.ToList());
                            }


                            break;
                        case 2:

                            foreach (var item in Doc.Merlin_Movimientos_Novedades.ToList())
                            {
                                ListaImpuestoDetallado.AddRange(item.Merlin_Movimientos_Novedades_Impuestos.ToList());
                            }

                            break;
                        case 3:


                            foreach (var item in Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.ToList())
                            {
                                ListaImpuestoDetallado.AddRange(item.Merlin_Movimientos_Pedidos_Impuestos.ToList());
                            }


                            break;
                    }

                    if (ListaImpuestoDetallado.Count > 0)
                    {
                        // Same grouping, rate filter and difference rule as the in-memory
                        // overload. See the worked example there.
                        var ImpuestosPorTasa = ListaImpuestoDetallado.GroupBy(x => x.NumTasa).
                                 Select(x => new
                                 {
                                     Tasa = x.FirstOrDefault().NumTasa / 100,
                                     Base = x.Sum(y => y.NumValor),
                                     ImpuestoDetalle = x.Sum(y => y.NumValorImpuesto)

                                 }).Where(x => x.Tasa > 0).ToList();

                        if (ImpuestosPorTasa.Count > 0)
                        {

                            int FactorRedondeo = await Cache.GetParmAsync<int>("FactorRedondeoFinalImpuestos", context);

                            foreach (var ImpuestoActual in ImpuestosPorTasa)
                            {
                                var ImpuestoTotalCalculado = ImpuestoActual.Base * ImpuestoActual.Tasa;


                                var Diferencia = Math.Round(ImpuestoTotalCalculado, FactorRedondeo) - ImpuestoActual.ImpuestoDetalle;

                                if (Diferencia != 0)
                                {
                                    IImpuestos impuesto = ListaImpuestoDetallado.Where(x => x.NumTasa / 100 == ImpuestoActual.Tasa).FirstOrDefault();

                                    impuesto.NumValorImpuesto += Diferencia;

                                    // The procedure is chosen by the same MovementCondition that
                                    // chose the source collection, so each entry goes back to the
                                    // procedure matching where it was read.
                                    switch (Doc.MovementCondition)
                                    {
                                        case 1:

                                            // Each adjusted rate causes one separate call, and
                                            // each call opens its own connection.
                                            GuardarImpuestoAjustado(context, "uspMerlin_Movimientos_Impuestos_Add", impuesto);

                                            break;
                                        case 2:

                                            GuardarImpuestoAjustado(context, "uspMerlin_Movimientos_Novedades_Impuestos_Add", impuesto);

                                            break;
                                        case 3:

                                            GuardarImpuestoAjustado(context, "uspMerlin_Movimientos_Pedidos_Impuestos_Add", impuesto);

                                            break;
                                    }

                                }
                            }


                        }
                    }

                }
            });

            // True is returned whenever the awaited work finishes. Failures arrive as exceptions,
            // not as false.
            return true;
        }

        /// <summary>
        /// Sends all eighteen fields of the entry, including the adjusted NumValorImpuesto, as
        /// named parameters of the given stored procedure. Dapper takes each parameter name from
        /// the member name of the anonymous object.
        /// </summary>
        private static void GuardarImpuestoAjustado(DapperContext context, string procedimiento, IImpuestos impuesto)
        {
            using (var cn = new SqlConnection(context.MainConnectionString))
            {
                cn.Execute(procedimiento, new
                {
                    impuesto.Id,
                    impuesto.Compania,
                    impuesto.Tercero,
                    impuesto.Documento,
                    impuesto.ModuloOrigen,
                    impuesto.DocSubOrigen,
                    impuesto.NumLinea,
                    impuesto.Tipo,
                    impuesto.Clasificacion,
                    impuesto.Condicion,
                    impuesto.Item,
                    impuesto.NumTasa,
                    impuesto.NumValor,
                    impuesto.NumValorImpuesto,
                    impuesto.Afecta,
                    impuesto.Activo,
                    impuesto.Retenido,
                    impuesto.IdMovimiento
                }, commandType: CommandType.StoredProcedure);
            }
        }


        // The file, in the purchases' Excel folder, that keeps the spreadsheet purchases waiting to
        // be imported.
        static string JsonName { get; set; } = "ComprasExcelPorImportar.json";

        // The modules a purchase spreadsheet may be imported into: those
        // GetModulosImportCompraExcelAsync offers.
        static List<Modules> ModulosValidos { get; set; } = new List<Modules> { Modules.InventarioES, Modules.ComprasComprobanteEntrada, Modules.RemisionCompras };

        /// <summary>
        /// Returns the cached module records with ids 12, 13 and 29, in that order. The cloned
        /// context is disposed once they are read.
        /// </summary>
        public static async Task<List<Merlin_Modulos>> GetModulosImportCompraExcelAsync(DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var item = new List<Merlin_Modulos>();

                item.Add(await Cache.GetAsync<Merlin_Modulos>(12, dpCx));
                item.Add(await Cache.GetAsync<Merlin_Modulos>(13, dpCx));
                item.Add(await Cache.GetAsync<Merlin_Modulos>(29, dpCx));

                return item;
            }
        }

        public static async Task SetCodigosBarrasFaltantes(ImportCompraExcel compra, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // A barcode that is null, empty or only whitespace counts as missing. ToList fixes
                // the order, so the i-th new code goes to the i-th such line.
                var sinCodigo = compra.Detail.Where(x => x.CodigoBarras.IsNullOrEmptyOrWhiteSpace()).ToList();

                var cantidadAgregar = sinCodigo.Count();

                // Requests exactly as many codes as lines lacking one. That is zero when every
                // line has a code, and the loop relies on at least that many being returned.
                // Example: three lines lacking codes get the three returned codes in line order.
                var barCodes = await ItemFuncs.GetNewIternalBarCodesAsync(cantidadAgregar, dpCx);

                for (int i = 0; i < cantidadAgregar; i++)
                {
                    sinCodigo[i].CodigoBarras = barCodes[i];
                }

                // The detail is validated before the header because the header check reads each
                // line's TieneInconsistencias.
                await VldDetailImportCompraExcelAsync(compra, dpCx, progreso);
                await VldHeaderImportCompraExcelAsync(compra, dpCx);
                // The spreadsheet is written only if no file exists yet at its path. See
                // GenerarPlantillaCompraExcelAsync.
                await GenerarPlantillaCompraExcelAsync(compra, progreso, dpCx);
            }
        }

        public static async Task<List<ImportCompraExcel>> GetComprasExcelPorImportar(DapperContext context)
        {
            string file = await GetJsonFile(context);

            // An absent file yields an empty list. Read items carry only the header data kept by
            // SaveComprasExcelPorImportar.
            return File.Exists(file) ? File.ReadAllText(file).FromJson<List<ImportCompraExcel>>() : new List<ImportCompraExcel>();
        }

        public static async Task SaveComprasExcelPorImportar(List<ImportCompraExcel> compras, DapperContext context)
        {
            string file = await GetJsonFile(context);
            List<ImportCompraExcel> tmpCompras = new List<ImportCompraExcel>();

            // Only the header fields are copied, so Detail and Document are not kept in the file.
            // OpenCompraExcelTemplate later reloads the document from StrIdDocumento.
            foreach (ImportCompraExcel item in compras)
            {
                ImportCompraExcel newCompra = new ImportCompraExcel
                {
                    Header = new ImportComprasExcelHeader
                    {
                        IdProveedor = item.Header.IdProveedor,
                        DocReferenciaCompras = item.Header.DocReferenciaCompras,
                        FechaCompra = item.Header.FechaCompra,
                        FechaVence = item.Header.FechaVence,
                        Modulo = item.Header.Modulo,
                        IdBOdega = item.Header.IdBOdega,
                        IdMovInventario = item.Header.IdMovInventario,
                        ListaPrecios = item.Header.ListaPrecios,
                        PlazoPagoEnDias = item.Header.PlazoPagoEnDias,
                        Detalle = item.Header.Detalle,
                        ImportId = item.Header.ImportId,
                        StrIdDocumento = item.Header.StrIdDocumento,
                        IdGrupoEtiquetas1 = item.Header.IdGrupoEtiquetas1,
                        IdGrupoEtiquetas2 = item.Header.IdGrupoEtiquetas2,
                        IdGrupoEtiquetas3 = item.Header.IdGrupoEtiquetas3,
                        IdGrupoEtiquetas4 = item.Header.IdGrupoEtiquetas4,
                        IdGrupoEtiquetas5 = item.Header.IdGrupoEtiquetas5
                    }
                };

                // When a document is attached, its id overrides the header's StrIdDocumento.
                if (item.Document is EngineDocument doc)
                {
                    newCompra.Header.StrIdDocumento = doc.Header.StrIdDocumento;
                }

                tmpCompras.Add(newCompra);
            }

            string content = tmpCompras.ToJson();

            // The existing file is replaced in full, even when compras is empty.
            if (File.Exists(file))
                File.Delete(file);

            File.WriteAllText(file, content);
        }


        public static async Task GenerarPlantillaCompraExcelAsync(this ImportCompraExcel compra, ProgresoTarea progreso, DapperContext context)
        {
            // For ImportId X, the sheet is X.xlsx in the purchases' Excel folder, and its design
            // copy is Compra_X.xlsx.
            string nombre = compra.Header.ImportId + ".xlsx";

            string folder = await GetComprasExcelFolder(context);
            string path = Path.Combine(folder, nombre);

            // .Result blocks until the parameter is read.
            string dllPath = Path.Combine(CacheInfo.Cache.GetParmAsync<string>("PathDllDiseño", context).Result, "Compra_" + compra.Header.ImportId + ".xlsx");

            // A design file, when present, overwrites the target on every call.
            if (File.Exists(dllPath))
                File.Copy(dllPath, path, true);

            FieldsToExportConfiguration exportConfig = BuildTagFields(compra);

            // When a file is already at the path, whether copied from the design or made earlier,
            // nothing is written, so later Detail changes do not reach the sheet.
            if (!File.Exists(path))
            {
                // A null Detail gives a single blank row, so the sheet is still created with its
                // columns.
                var tpl = (compra.Detail ?? (new AsyncObservableCollection<ImportComprasExcelDetail>() { new ImportComprasExcelDetail { } })).ToList();

                string excel = FileHelper.CreateExcelSheetPath("Compra_" + compra.Header.DocReferenciaCompras, path);

                await Funcs.SendToExcel(excel, tpl, progreso, exportConfig);
            }
        }

        public static async Task CreateDocImportCompraExcelAsync(this ImportCompraExcel compra, DapperContext context)
        {
            // With inconsistencies nothing is created and Document keeps its current value.
            if (!compra.EstadoValidar.TieneInconsistencias)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    EngineDocDefinition DocDefinition = GetDocDefinition(compra);
                    // A missing supplier becomes 0 through GetValueOrDefault.
                    DocDefinition.Config.IdTercero = compra.Header.IdProveedor.GetValueOrDefault();
                    DocDefinition.Config.Tercero = await TerceroFuncs.GetByIdAsync(compra.Header.IdProveedor.GetValueOrDefault(), dpCx);

                    // The document is created with only its header. Its lines are not generated in
                    // this step.
                    DocDefinition.Config.ModoProcesamiento = ModoProcesamiento.SoloEncabezado;
                    var doc = await CreateDocument(DocDefinition.Config, dpCx);
                    await UpdateDocFields(doc, compra);
                    // The inconsistencies of the document header are merged into the purchase
                    // state under the Datos group.
                    compra.EstadoValidar.JoinSimple(doc.Header, GrupoInconsistencias.Datos);

                    // Only a valid document is attached. Its id is copied so that
                    // SaveComprasExcelPorImportar keeps it.
                    if (doc.IsValid)
                    {
                        compra.Document = doc;

                        compra.Header.StrIdDocumento = doc.Header.StrIdDocumento;
                    }
                }
            }
        }

        public static async Task OpenCompraExcelTemplate(ImportCompraExcel compra, ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    // After a restore from the JSON file only the id is known, so the whole
                    // document is loaded in Completo mode.
                    if (!(compra.Document is EngineDocument) && compra.Header.StrIdDocumento != null)
                        compra.Document = await LoadDocument(compra.Header.StrIdDocumento, ModoProcesamiento.Completo, dpCx);

                    await compra.GenerarPlantillaCompraExcelAsync(progreso, context);
                    // An exception in any step is recorded on the header. The remaining steps and
                    // FinalizarProgreso are then skipped.
                    await VldHeaderImportCompraExcelAsync(compra, dpCx);
                    await VldDetailImportCompraExcelAsync(compra, dpCx, progreso);
                    progreso.FinalizarProgreso();

                }
                catch (Exception ex)
                {
                    compra.Header.EstadoValidar.AddInconsistencia(ex);
                }
            }
        }

        public static async Task VldHeaderImportCompraExcelAsync(ImportCompraExcel compra, DapperContext context)
        {
            // A null purchase is ignored.
            if (compra == null) return;

            using (var dpCx = Cx.Clone(context))
            {
                var validationsH = GetValidacionesEncabezado();

                await VldFuncs.ValidateObject(compra.Header,
                    validationsH,
                    dpCx);

                // Adds COMPRAS_ImportExcelDetalleConErrores according to whether any line has
                // inconsistencies. A null Detail counts as none.
                compra.Header.HandleError(compra.Detail != null &&
                                           compra.Detail.Where(x => x.TieneInconsistencias).Count() > 0, Errors.COMPRAS_ImportExcelDetalleConErrores);

                // The purchase-level state is rebuilt from the header alone, so line errors reach
                // it only through the flag above.
                compra.EstadoValidar.Clean();
                compra.EstadoValidar.Join(compra.Header);
            }
        }

        public static async Task VldDetailImportCompraExcelAsync(ImportCompraExcel compra, DapperContext context, ProgresoTarea progreso)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // With a null Detail nothing is validated and the progress bar is never started.
                if (compra.Detail != null)
                {
                    var validations = GetValidacionesDetalle();

                    progreso.IniciarProgreso((decimal)compra.Detail.Count, "Validando datos");

                    foreach (var item in compra.Detail)
                    {
                        progreso.ActualizarProgreso(item.NombreItemFinal);

                        // The tag groups are copied from the header before validation so that the
                        // line rules see them.
                        item.IdGrupoTag1 = compra.Header.IdGrupoEtiquetas1;
                        item.IdGrupoTag2 = compra.Header.IdGrupoEtiquetas2;
                        item.IdGrupoTag3 = compra.Header.IdGrupoEtiquetas3;
                        item.IdGrupoTag4 = compra.Header.IdGrupoEtiquetas4;
                        item.IdGrupoTag5 = compra.Header.IdGrupoEtiquetas5;

                        await VldFuncs.ValidateObject(item, validations, dpCx);
                    }

                    progreso.FinalizarProgreso();
                }
            }
        }

        public static async Task ImportCompraExcelAsync(ImportCompraExcel compra, ProgresoTarea progreso, DapperContext context)
        {
            // A document is created only when none is attached. If that fails, Document stays null
            // and the block below is skipped.
            if (compra.Document == null)
                await compra.CreateDocImportCompraExcelAsync(context);

            using (var dpCx = Cx.Clone(context))
            {
                progreso.IniciarProgreso("Importando desde excel");

                if (!compra.TieneInconsistencias)
                {
                    var codPrm = await ItemFuncs.GetParametrosCodificacion(dpCx);

                    List<Merlin_ConceptosFacturacion_Clases> clases = new List<Merlin_ConceptosFacturacion_Clases>();

                    List<Merlin_ConceptosFacturacion_Lineas> lineas = new List<Merlin_ConceptosFacturacion_Lineas>();

                    List<Merlin_ConceptosFacturacion_Grupos> grupos = new List<Merlin_ConceptosFacturacion_Grupos>();

                    if (compra.Document is EngineDocument doc)
                    {

                        await UpdateDocFields(doc, compra);

                        // Each line of the import gets the import's tag groups. The
                        // assignments run in parallel, and each one touches only its own element.
                        compra.Detail?.AsParallel().ForAll(e =>
                        {
                            e.IdGrupoTag1 = compra.Header.IdGrupoEtiquetas1;
                            e.IdGrupoTag2 = compra.Header.IdGrupoEtiquetas2;
                            e.IdGrupoTag3 = compra.Header.IdGrupoEtiquetas3;
                            e.IdGrupoTag4 = compra.Header.IdGrupoEtiquetas4;
                            e.IdGrupoTag5 = compra.Header.IdGrupoEtiquetas5;
                        });


                        // The document is opened only when no line has inconsistencies. A null
                        // Detail counts as zero.
                        if ((compra.Detail?.Where(x => x.TieneInconsistencias).Count() ?? 0) == 0)
                        {
                            await Funcs.AbrirDocumento(doc.Header.StrIdDocumento, GetDocDefinition(compra).MyGuid, doc.Context);
                        }

                    }

                }

                // Progress finishes whether or not anything was imported.
                progreso.FinalizarProgreso();
            }
        }
    }
}
