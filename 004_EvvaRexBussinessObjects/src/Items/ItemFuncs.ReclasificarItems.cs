/*
 * Reclassifies billing concepts (items) in bulk from plugin rows, and also serves item lookups,
 * sales statistics, tooltips and unit conversions. The reclassification is done in two steps that
 * share the same rows and the same list of field names. First, PreviewReclasificarItemsAsync
 * validates each row and records its findings. Then ApplyReclasificarItemsAsync writes the chosen
 * fields inside one transaction, which is rolled back entirely if any row fails. When the tax
 * field is chosen, ApplyImpuestoDesdeExcelAsync replaces the tax links of the item's line, and
 * SyncItemClasificacionImpuestosAfterLinksAsync recomputes the item's NumIdImpuesto from those
 * links. Most of the remaining methods are independent reads, each over its own cloned context.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using NReco.PivotData;
using Newtonsoft.Json;
using Microsoft.Graph;
using SQLite;
using WooCommerceNET.WooCommerce.v3;
using static EvvaRex.Tools.Dapper.Cx;
using DocumentFormat.OpenXml.Spreadsheet;


namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// Deletes every tax link row of the given line by NumIdLineaProducto, whatever concept
        /// each row carries. A database failure is not thrown; it is recorded on the returned
        /// EstadoProceso together with the line description, so callers must check the result.
        /// </summary>
        public static async Task<EstadoProceso> EliminarImpuestosLinea(Merlin_ConceptosFacturacion_Lineas linea, DapperContext context)
        {
            var estado = new EstadoProceso();
            try
            {
                string cmd = "delete from Merlin_ConceptosFacturacion_ImpuestosxLinea where NumIdLineaProducto = @NumIdLineaProducto ";
                await context.ExecuteAsync(cmd, new { NumIdLineaProducto = linea.NumIdLineaProducto });
            }
            catch (Exception e)
            {
                estado.AddInconsistencia("", Errors.ITEMS_NoSePudoEliminarImpuestosAsociadosALinea.Descripcion + $" ({linea.StrDescripcion})", e);
            }
            return estado;
        }
        /// <summary>
        /// Hace un preview de afectaciones del comando de cambio
        /// simula operacion en filas del stream
        /// </summary>
        public static async Task<ReclasificarPreviewResult> PreviewReclasificarItemsAsync(
            IReadOnlyList<ReclasificarItemsPlugin> rows, IReadOnlyList<string> camposActualizar, ProgresoTarea progresoTarea, DapperContext context)
        {
            var res = new ReclasificarPreviewResult();

            // A null or empty row list or field list returns the empty result at once, before any
            // progress is started or any connection is cloned.
            if (rows == null || rows.Count == 0)
                return res;

            if (camposActualizar == null || camposActualizar.Count == 0)
                return res;


            // The item lookups run on a clone that is disposed after the loop; the group check in
            // RevisarGrupo queries through the original context instead.
            using (var dpCx = Clone(context))
            {

                progresoTarea.IniciarProgreso(rows.Count);

                foreach (var row in rows)
                {

                    // Progress advances once per row, before the skip checks, so null or zero-id
                    // rows still count toward the total set just above.
                    progresoTarea.ActualizarProgreso($"Validando concepto {row?.StrDescripcionConcepto}...");

                    if (row == null || row.NumIdConcepto == 0)
                        continue;

                    // Each validated row gets a new or Clean()-reset EstadoValidar, so findings
                    // from an earlier preview of the same row objects do not carry into this one.
                    row.EstadoValidar = row.EstadoValidar ?? new EstadoProceso();
                    row.EstadoValidar.Clean();

                    // Loads the current item by NumIdConcepto without locks. A row whose item is
                    // not found is skipped and gets no finding.
                    var item = await dpCx.Select<Merlin_ConceptosFacturacion>()
                            .WithNoLock()
                            .Where(row.NumIdConcepto, nameof(Merlin_ConceptosFacturacion.NumIdConcepto), FilterType.Equal)
                            .FirstOrDefaultAsync();
                    if (item == null)
                    {
                        continue;
                    }

                    // Each requested field is checked on its own. The tax pseudo-field goes to
                    // ReclasificarImpuestosItemAsync, which also receives the shared result. The
                    // group id field goes to the local RevisarGrupo. Any other non-blank name goes
                    // to RevisarCampo.
                    foreach (var campo in camposActualizar)
                    {
                        if (string.IsNullOrWhiteSpace(campo))
                            continue;

                        if (campo == nameof(ReclasificarItemsPlugin.Impuesto))
                        {
                            await ReclasificarImpuestosItemAsync(dpCx, res, row, item);
                            continue;
                        }

                        if (campo == nameof(Merlin_ConceptosFacturacion.NumIdgrupoProducto))
                        {
                            await RevisarGrupo(row, item);
                            continue;
                        }

                        RevisarCampo(row, item, campo);
                    }
                }
            }

            return res;

            //EXTENSIONS
            async Task RevisarGrupo(ReclasificarItemsPlugin row, Merlin_ConceptosFacturacion item)
            {
                var linea = await context.Select<Merlin_ConceptosFacturacion_Lineas>()
                        .WithNoLock()
                        .Where(x => x.StrDescripcion == row.Linea)
                        .FirstOrDefaultAsync();
                // Resolves the class that the named group really belongs to. It finds the group by
                // its description row.Grupo, then loads that group's line by id, then finds the
                // class by the line's NumIdClaseProducto.
                var grupo = await context.QueryFirstOrDefaultAsync<Merlin_ConceptosFacturacion_Grupos>(select: new DbParam("StrDescripcion",row.Grupo));

                var clase = await context.QueryFirstOrDefaultAsync<Merlin_ConceptosFacturacion_Clases>(select: new DbParam("NumIdClaseProducto", (await context.GetByIdAsync<Merlin_ConceptosFacturacion_Lineas>(grupo.NumIdLineaProducto)).NumIdClaseProducto));

                // Only a mismatch between row.Clase and the group's real class matters, and it
                // becomes an inconsistency only under SoloSiExiste. For example, row.Clase "A"
                // with a group whose line is in class "B" is flagged under SoloSiExiste and passes
                // silently under any other policy.
                if (row.Clase != clase.StrDescripcion)
                {
                    if (row.IntPolitica == (int)PoliticaReclasificacionGrupoClase.SoloSiExiste)
                    {
                        row.EstadoValidar.AddInconsistencia("", $"{row.PoliticaReclasificacionStr} = Concepto '{row.StrDescripcionConcepto}' no se puede mover de '{item.StrDescripcionClase}' a '{clase.StrDescripcion}' en [{item.StrDescripcionGrupo}] - Grupo no corresponde a la clase seleccionada", Grupo: GrupoInconsistencias.ERROR_PLUGIN_NO_VALIDO);
                    }
                }

            }
        }

        /// <summary>
        /// Aplica la actualización al Item si y solo si no hay afectaciones
        /// </summary>
        public static async Task<EstadoProceso> ApplyReclasificarItemsAsync(IReadOnlyList<ReclasificarItemsPlugin> rows, IReadOnlyList<string> camposActualizar, ParametrosCodificacion codPrm, ProgresoTarea progresoTarea, DapperContext context)
        {
            var estado = new EstadoProceso();

            if (rows == null || rows.Count == 0)
                return estado;

            if (camposActualizar == null || camposActualizar.Count == 0)
                return estado;

            // Separar si viene el campo especial "Impuesto"
            var actualizarImpuesto = camposActualizar.Contains(nameof(ReclasificarItemsPlugin.Impuesto));
            // This is the column list for UpdateAsync: every requested name except the tax
            // pseudo-field, which is applied through the link table instead. The names are passed
            // unchanged as column names.
            var camposDb = camposActualizar.Where(x => x != nameof(ReclasificarItemsPlugin.Impuesto)).ToList();
            var actualizarGrupo = camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.NumIdgrupoProducto));


            // The progress total is the row count plus 10. Each row advances it once, and one
            // final message follows before FinalizarProgreso.
            progresoTarea.IniciarProgreso(rows.Count + 10);

            using (var dpCx = Clone(context))
            {
                // All rows share one transaction. Any exception in any row, including the
                // deliberate one for a missing class, jumps to the catch. The catch rolls back
                // every change made so far and records the exception on the returned estado
                // instead of throwing.
                using (IDbTransaction tx = dpCx.BeginTransaction())
                {
                    try
                    {
                        foreach (var row in rows)
                        {
                            progresoTarea.ActualizarProgreso($"Aplicando cambios concepto {row?.StrDescripcionConcepto}...");

                            if (row == null || row.NumIdConcepto == 0)
                                continue;

                            // Unlike the preview, this read does not use WithNoLock, and it runs
                            // on the context that owns the transaction.
                            var item = await dpCx.Select<Merlin_ConceptosFacturacion>()
                                .Where(row.NumIdConcepto, nameof(Merlin_ConceptosFacturacion.NumIdConcepto), FilterType.Equal)
                                .FirstOrDefaultAsync();

                            if (item == null)
                            {
                                continue;
                            }

                            // A group move uses the row's class, line and group names. The class
                            // must already exist. CrearLinea and CrearGrupo are given the class,
                            // the names and codPrm to obtain the line and group under it, and only
                            // the group's id is written onto the item.
                            if (actualizarGrupo)
                            {
                                var clase = await dpCx.Select<Merlin_ConceptosFacturacion_Clases>()
                                .WithNoLock()
                                .Where(x => x.StrDescripcion == row.Clase)
                                .FirstOrDefaultAsync();

                                // A missing class is recorded with the concept id and class name,
                                // then thrown so the whole batch rolls back. The catch then adds a
                                // second inconsistency that carries the exception.
                                if (clase == null)
                                {
                                    estado.AddInconsistencia("", $"[{row.NumIdConcepto}] Grupo: Clase no existe ({row.Clase})");
                                    throw new Exception("Preview should have blocked: missing class.");
                                }

                                var linea = await CrearLinea(clase, row.Linea, 0, codPrm, dpCx);


                                var grupo = await CrearGrupo(clase, linea, row.Grupo, 0, codPrm, dpCx);

                                

                                item.NumIdgrupoProducto = grupo.NumIdGrupoProducto;
                            }

                            // Campos directos del item (nivel 1)
                            if (camposActualizar.Contains(nameof(ReclasificarItemsPlugin.StrDescripcionConcepto)))
                                item.StrDescripcionConcepto = row.StrDescripcionConcepto;

                            if (camposActualizar.Contains(nameof(ReclasificarItemsPlugin.StrCodBarras)))
                                item.StrCodBarras = row.StrCodBarras;

                            if (camposActualizar.Contains(nameof(ReclasificarItemsPlugin.StrReferencia)))
                                item.StrReferencia = row.StrReferencia ?? string.Empty;

                            if (camposActualizar.Contains(nameof(ReclasificarItemsPlugin.StrItemCodigo)))
                                item.StrItemCodigo = row.StrItemCodigo;

                            if (camposActualizar.Contains(nameof(ReclasificarItemsPlugin.BitControlInventario)))
                                item.BitControlInventario = row.BitControlInventario;

                            // NIVEL 2,3,4 Políticas especiales
                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaDestino)))
                                item.StrCuentaDestino = row.CuentaVentas ?? string.Empty;

                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoDevoluciones)))
                                item.StrCuentaDestinoDevoluciones = row.CuentaDevVentas ?? string.Empty;

                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoCompras)))
                                item.StrCuentaDestinoCompras = row.CuentasComprasGastos ?? string.Empty;

                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones)))
                                item.StrCuentaDestinoComprasDevoluciones = row.CuentaDevComprasGastos ?? string.Empty;

                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoGastos)))
                                item.StrCuentaDestinoGastos = row.CuentaCostoInventario ?? string.Empty;

                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoInventario)))
                                item.StrCuentaDestinoInventario = row.CuentaInventario ?? string.Empty;

                            if (camposActualizar.Contains(nameof(Merlin_ConceptosFacturacion.StrCuentaContableDiferido)))
                                item.StrCuentaContableDiferido = row.CuentaDiferido ?? string.Empty;

                            

                            // Only the requested columns are written, and the write is skipped
                            // when tax is the only requested field. The group id set above reaches
                            // the database through this call, because its name stays in camposDb.
                            if (camposDb.Count > 0)
                                await dpCx.UpdateAsync(item, camposDb);

                            // Tax is applied per row, after the column update, through the same
                            // context that holds the transaction.
                            if (actualizarImpuesto)
                                await ApplyImpuestoDesdeExcelAsync(row, item, dpCx);
                        }
                        progresoTarea.ActualizarProgreso("finalizando acciones");
                        // The commit happens before the 2.5-second delay, so the changes are
                        // already committed while the last progress message stays up.
                        // FinalizarProgreso runs after both commit and rollback.
                        tx.Commit();
                        await Task.Delay(2500);
                    }
                    catch (Exception e)
                    {
                        estado.AddInconsistencia("", $"{nameof(ItemFuncs)}.{nameof(ApplyReclasificarItemsAsync)}()", e);
                        tx.Rollback();
                    }
                    progresoTarea.FinalizarProgreso();
                }
            }
            return estado;
        }

        /// <summary>
        /// Links one tax concept, found by exact match of the trimmed row.Impuesto against concept
        /// descriptions, to the item's line. A blank name, or a name with no matching concept,
        /// returns without changing anything.
        /// </summary>
        static async Task ApplyImpuestoDesdeExcelAsync(ReclasificarItemsPlugin row, Merlin_ConceptosFacturacion item, DapperContext dpCx)
        {
            if (string.IsNullOrWhiteSpace(row?.Impuesto))
                return;

            var idImp = await dpCx.Select<Merlin_ConceptosFacturacion>()
                .WithNoLock()
                .Where(row.Impuesto.Trim(), nameof(Merlin_ConceptosFacturacion.StrDescripcionConcepto), FilterType.Equal)
                .FirstOrDefaultAsync();

            if (idImp == null)
                return;

            // Removes every link row of the line regardless of its NumIdConcepto. After the insert
            // below, the line therefore holds exactly one tax link: the item id, line id and tax
            // concept id.
            await dpCx.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>()
                    .Where(item.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdLineaProducto))
                    .DeleteAsync();


            var imp = new Merlin_ConceptosFacturacion_ImpuestosxLinea
            {
                NumIdConcepto = item.NumIdConcepto,
                NumIdLineaProducto = item.NumIdLineaProducto,
                NumIdConcepto_Impuesto = idImp.NumIdConcepto
            };

            await dpCx.InsertAsync(imp);
            // This must follow the insert, because the recomputation reads the links now stored
            // for the line.
            await SyncItemClasificacionImpuestosAfterLinksAsync(item, dpCx);

        }

        /// <summary>
        /// Normaliza <see cref="Merlin_ConceptosFacturacion.NumIdImpuesto"/> al ganador deterministico
        /// (igual que <see cref="BussinessObjects.Engine.Funcs.ItemsFuncs.BetterLink"/>).
        /// </summary>
        static async Task SyncItemClasificacionImpuestosAfterLinksAsync(Merlin_ConceptosFacturacion item, DapperContext dpCx)
        {
            // A null item, or one with no line, is left untouched, so its NumIdImpuesto keeps its
            // current value.
            if (item == null || item.NumIdLineaProducto == 0)
                return;

            // The runtime switch made here is always undone by RestoreAsync in the finally block,
            // even when the resolution throws.
            await ItemClasificacionArbolRuntime.CreateChangedRuntimeAsync(dpCx);
            try
            {
                decimal? idWinner = null;
                // An item with an id is resolved by ResolverImpuestoEscopeParaItemAsync from its
                // concept, line, class and group ids. An item with id 0 ranks the links of its
                // line directly instead.
                if (item.NumIdConcepto != 0)
                {
                    idWinner = await ItemsFuncs.ResolverImpuestoEscopeParaItemAsync(
                        item.NumIdConcepto,
                        item.NumIdLineaProducto,
                        item.NumIdclaseProducto,
                        item.NumIdgrupoProducto,
                        dpCx);
                }
                else
                {
                    var links = await dpCx.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>()
                        .Where(item.NumIdLineaProducto, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdLineaProducto))
                        .ToListAsync();

                    if (links.Count > 0)
                    {
                        // The comparator loads both tax concepts by id and measures their scope
                        // distance against the item's class and group, with the line passed as 0.
                        // GetBestImpuestoCandidate decides between them, and ties fall to the
                        // lower tax concept id, so the same links always give the same winner at
                        // position 0.
                        links.Sort((a, b) =>
                        {
                            var ia = a.NumIdConcepto_Impuesto;
                            var ib = b.NumIdConcepto_Impuesto;
                            var imp = BaseImpuesto.GetById<Merlin_ConceptosFacturacion>(ia, dpCx);
                            var imp2 = BaseImpuesto.GetById<Merlin_ConceptosFacturacion>(ib, dpCx);

                            var da = ItemsFuncs.DistanciaImpuestoMotorEndpointEscope(
                                imp,
                                0,
                                item.NumIdclaseProducto,
                                item.NumIdgrupoProducto);
                            var db = ItemsFuncs.DistanciaImpuestoMotorEndpointEscope(
                                imp2,
                                0,
                                item.NumIdclaseProducto,
                                item.NumIdgrupoProducto);
                            var c = ItemsFuncs.GetBestImpuestoCandidate(da, db);
                            if (c != 0)
                                return c;
                            return ia.CompareTo(ib);
                        });
                        idWinner = links[0].NumIdConcepto_Impuesto;
                    }
                }

                // Null counts as 0 on both sides, and a winner of 0 is stored as null. For
                // example, current null with winner 15 writes 15; current 15 with no links writes
                // null; current 15 with winner 15 writes nothing. Only the NumIdImpuesto column is
                // updated.
                var current = item.NumIdImpuesto ?? 0m;
                var winner = idWinner ?? 0m;
                if (winner != current)
                {
                    item.NumIdImpuesto = winner == 0 ? (decimal?)null : winner;
                    await dpCx.UpdateAsync(item, nameof(Merlin_ConceptosFacturacion.NumIdImpuesto));
                }
            }
            finally
            {
                await ItemClasificacionArbolRuntime.RestoreAsync(dpCx);
            }
        }

        /// <summary>
        /// Fits text to exactly length characters. It trims, keeps only the last length characters
        /// when the text is longer, and otherwise left-pads with spaces and turns every space,
        /// inner ones included, into '0'. For example, "AB12" with 6 gives "00AB12", "123456789"
        /// with 4 gives "6789", and "A B" with 5 gives "00A0B". A null text throws on Trim.
        /// </summary>
        public static string GetCodePart(string text, int length)
        {
            var sVal = text.Trim();
            sVal = sVal.Length > length ? sVal.Substring(Math.Max(0, sVal.Length - length)) : sVal.PadLeft(length).Replace(" ", "0");
            return sVal;
        }
        /// <summary>
        /// Returns every extra barcode row stored for the item, or an empty list when there are
        /// none; it clones with CloneOrDefault rather than Clone.
        /// </summary>
        public async static Task<List<Merlin_ConceptosFacturacion_Ean13>> GetOtrosCodBarrasItemAsync(decimal idItem, DapperContext context)
        {
            using (var dpCx = CloneOrDefault(context))
            {
                return await dpCx.Select<Merlin_ConceptosFacturacion_Ean13>()
                               .Where(idItem, nameof(Merlin_ConceptosFacturacion_Ean13.NumidConcepto)).ToListAsync();
            }
        }


        /// <summary>
        /// Genera una lista de estadísticas para un artículo dentro de un rango específico de días.
        /// </summary>
        /// <param name="idItem">ID del artículo</param>
        /// <param name="diasAtras">Número de días hacia atrás para la consulta</param>
        /// <param name="context">Contexto de la BD</param>
        /// <returns>Lista de estadísticas del artículo</returns>
        public static async Task<List<ItemStats>> GetItemStatsByItemIdAsync(decimal idItem, int diasAtras, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {

                // Returns one row per combination of day, week, month, bimester, quarter, year,
                // sales flag and group/line/class names, with quantities summed and billing values
                // averaged. Only documents of the listed modules, dated after the server's current
                // time minus @DiasHaciaAtras days, are counted. Rows are ordered by year and then
                // week.
                var cmd =
@"SELECT        SUM(M.NumCantidad) AS NumCantidad, AVG(M.NumValorFacturacion) AS NumValorFacturacion, E.IntIdDia, E.IntIdBimestre, E.IntIdTrimestre, E.IntIdSemana, E.IntIdMes, E.IntIdYear, Md.BitAplicaVentas, 
                         G.StrDescripcion AS Grupo, L.StrDescripcion AS Linea, C.StrDescripcion AS Clase 
FROM            Merlin_ConceptosFacturacion_Lineas AS L INNER JOIN 
                         Merlin_ConceptosFacturacion_Grupos AS G ON L.NumIdLineaProducto = G.NumIdLineaProducto INNER JOIN 
                         Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto INNER JOIN 
                         Merlin_ConceptosFacturacion AS I ON G.NumIdGrupoProducto = I.NumIdgrupoProducto INNER JOIN 
                         Merlin_Movimientos AS M INNER JOIN 
                         Merlin_MovimientoDocumentosFacturacion_Enc AS E ON M.StrIdDocumento = E.StrIdDocumento INNER JOIN 
                         Merlin_Modulos AS Md ON E.IntIdModulo = Md.IntIdModulo ON I.NumIdConcepto = M.NumIdConcepto 
WHERE        (M.NumIdConcepto = @NumIdConcepto) AND (Md.IntIdModulo IN (1, 6, 11, 17, 27, 31, 32)) AND (E.DatFechaDocumento > DATEADD(dd, - @DiasHaciaAtras, GETDATE())) 
GROUP BY E.IntIdDia, E.IntIdBimestre, E.IntIdTrimestre, E.IntIdSemana, E.IntIdMes, E.IntIdYear, M.NumIdConcepto, Md.BitAplicaVentas, G.StrDescripcion, L.StrDescripcion, C.StrDescripcion 
ORDER BY E.IntIdYear, E.IntIdSemana ";



                return (await dpCx.QueryAsync<ItemStats>(cmd, new { NumIdConcepto = idItem, DiasHaciaAtras = diasAtras })).ToList();
                
            }
        }
        /// <summary>
        /// Genera una lista de puntos de datos para un artículo dentro de un rango específico de días.
        /// </summary>
        /// <param name="idItem">ID del artículo</param>
        /// <param name="diasAtras">Número de días hacia atrás para la consulta</param>
        /// <param name="generalStats">Estadísticas generales (opcional). Se utiliza para definir el total de cada barra. Ej: se hizo cotización por 50 unidades y se vendiero 5. Estadisticas por semana 11</param>
        /// <param name="context">Contexto de la BD</param>
        /// <returns>Lista de puntos de datos para graficar, puntos: (semana, total ventas)</returns>
        public static async Task<List<StatPoint>> GetVentasSemanalesByItem(decimal idItem, int diasAtras, List<ItemStats> generalStats, DapperContext context)
        {
            // When no stats are passed, they are loaded for the same item and day range. An empty
            // list passed in stays empty and yields no points.
            generalStats ??= await GetItemStatsByItemIdAsync(idItem, diasAtras, context);

            // Rows are grouped by year and week, and their NumCantidad values are summed. The key
            // joins the year digits and the week digits as text with no padding, so week 7 adds
            // one digit and week 11 adds two before Convert.ToInt32 parses it.
            var points = generalStats.Count == 0 ? new List<StatPoint>() :
                  generalStats
                  .GroupBy(g => new { g.IntIdYear, g.IntIdSemana })
                  .Select(s => new StatPoint() { Clave = Convert.ToInt32($"{s.Key.IntIdYear}{s.Key.IntIdSemana}"), Valor = (double)s.Sum(y => y.NumCantidad) })
                  .ToList();

            return points;
        }


        /// <summary>
        /// Obtiene la información de un producto a partir del código de barras, incluyendo nombre, stock, precios y la ruta de la imagen asociada.
        /// lista de 6 Elementos: 
        /// 1. ASOCIADOS \n    
        /// 2. PRECIOS\n 
        /// 3. SERVICIOS \n 
        /// 4. ULTIMAS COMPRAS MES \n 
        /// 5. ULTIMOS PAGOS \n 
        /// 6. PROXIMO COBROS/PAGOS\n
        /// </summary>
        /// <param name="barcode">Código de barras del artículo</param>
        /// <param name="context">Contexto de la base de datos</param>
        /// <returns>Información del artículo</returns>
        public static async Task<List<string>> GetToolTipByBarcodeAsync(string barcode, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                //VALIDO BARCODE
                var item = await SearchItemByEanCodeAsync(barcode, dpCx);
                // A barcode that matches an item returns the rows of the Merlin_TooltipItem stored
                // procedure as strings. Otherwise the list holds a single not-found message with
                // the trimmed barcode.
                if (item != null)
                {
                    return (await dpCx.QueryAsync<string>("[dbo].[Merlin_TooltipItem] @NumIdConcepto", param: new { item.NumIdConcepto })).ToList();
                }

                return new List<string>() { Errors.ITEMS_CodigoDeBarrasNoEncontrado.Descripcion + $" ({barcode.Trim()}) " };
            }
        }

        /// <summary>
        /// Obtiene la información de un producto a partir de su ID, incluyendo nombre, stock, precios y la ruta de la imagen asociada.
        /// lista de 6 Elementos: 
        /// 1. ASOCIADOS \n    
        /// 2. PRECIOS\n 
        /// 3. SERVICIOS \n 
        /// 4. ULTIMAS COMPRAS MES \n 
        /// 5. ULTIMOS PAGOS \n 
        /// 6. PROXIMO COBROS/PAGOS\n
        /// </summary>
        /// <param name="itemId">ID del artículo</param>
        /// <param name="context">Contexto de la base de datos</param>
        /// <returns>Información del artículo</returns>
        public static async Task<List<string>> GetToolTipByItemIdAsync(decimal itemId, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // Calls the same stored procedure as the barcode variant, but with no check that
                // the item exists.
                return (await dpCx.QueryAsync<string>("[dbo].[Merlin_TooltipItem] @NumIdConcepto", param: new { NumIdConcepto = itemId })).ToList();
                
            }
        }

        /// <summary>
        /// Obtiene la información de un producto a partir del código de barras, incluyendo nombre, stock, precios y la ruta de la imagen asociada.
        /// </summary>
        /// <param name="barCode">Código de barras del artículo</param>
        /// <param name="context">Contexto de la base de datos</param>
        /// <returns>Información básica del producto</returns>

        public static async Task<InfoBasicaItem> GetInfoTransaccionalItemByBarCodeAsync(string barCode, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                //VALIDO BARCODE
                var item = await SearchItemByEanCodeAsync(barCode, dpCx);
                // An unmatched barcode still produces a result, because a blank
                // Merlin_ConceptosFacturacion is passed on instead of null.
                return await GetInfoTransaccionalItemByItemIdAsync(item ?? new Merlin_ConceptosFacturacion(), dpCx);
            }
        }

        public static async Task<InfoBasicaItem> GetInfoTransaccionalItemByItemIdAsync(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // Builds the summary through a second clone. The tooltip is read through that
                // clone, while the image lookup receives the original context.
                var info = new InfoBasicaItem
                {
                    IdItem = item?.NumIdConcepto ?? 0,
                    Descripcion = item?.Descripcion ?? Errors.ITEMS_CodigoDeBarrasNoEncontrado.Descripcion,
                    ToolTip = await GetToolTipItem2Async(item.NumIdConcepto, dpCx),
                    Imagen = await Funcs.GetItemAppImageBase64(item, Modelos.Shared.Enums.ImagenesEstandar.NovaX_SinAlphaTransparente, context)
                };
                return info;
            }
        }

        /// <summary>
        /// Convierte una cantidad de una unidad de medida origen a otra unidad de medida destino.
        /// se convierte en el sentido: origen => destino. Si el origen es m2 y el destino mm, 
        /// </summary>
        /// <param name="idUmOrigen">ID de la unidad de medida origen</param>
        /// <param name="idUmDestino">ID de la unidad de medida destino</param>
        /// <param name="cantidadOrigen">Cantidad a convertir</param>
        /// <param name="context">Contexto de la base de datos</param>
        /// <returns>La cantidad convertida a la unidad de medida destino</returns>
        public static async Task<decimal?> ConvertBetweenMeasureUnits(int idUmOrigen, int idUmDestino, decimal cantidadOrigen, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // Both units come from the cache. The conversion flags a type mismatch on source,
                // and this overload turns that flag into an ArgumentOutOfRangeException instead of
                // returning null.
                var source = await Cache.GetAsync<Merlin_UnidadesDeMedida>(idUmOrigen, dpCx);
                var target = await Cache.GetAsync<Merlin_UnidadesDeMedida>(idUmDestino, dpCx);

                var valor = ConvertBetweenMeasureUnits(source, target, cantidadOrigen);
                if (source.HasError(Errors.ITEMS_NoPuedoConvertirEntreTiposDeUmDiferentes))
                    throw new ArgumentOutOfRangeException(Errors.ITEMS_NoPuedoConvertirEntreTiposDeUmDiferentes.Descripcion);
                return valor;
            }
        }

        /// <summary>
        /// Convierte una cantidad de una unidad de medida origen a otra unidad de medida destino.
        /// se convierte en el sentido: origen => destino. Si el origen es m2 y el destino mm, 
        /// </summary>
        /// <param name="source">Unidad de medida origen</param>
        /// <param name="target">Unidad de medida destino</param>
        /// <param name="cantidadSource">Cantidad a convertir</param>
        /// <returns>La cantidad convertida a la unidad de medida destino</returns> 
        public static decimal? ConvertBetweenMeasureUnits(this Merlin_UnidadesDeMedida source, Merlin_UnidadesDeMedida target, decimal cantidadSource)
        {
            // The error flag is set on source when the two units differ in IntIdTipo, and null is
            // returned. Otherwise the result is quantity × source factor ÷ target factor; for
            // example, 2 with factors 1000 and 1 gives 2000. A target factor of 0 throws
            // DivideByZeroException.
            source.HandleError(source.IntIdTipo != target.IntIdTipo, Errors.ITEMS_NoPuedoConvertirEntreTiposDeUmDiferentes);
            return source.HasError(Errors.ITEMS_NoPuedoConvertirEntreTiposDeUmDiferentes) ? null : cantidadSource * source.NumConversionBase / target.NumConversionBase;
        }

        /// <summary>
        /// Obtiene una lista de unidades de medida filtradas por tipo.
        /// </summary>
        /// <param name="tipo">Tipo de unidad de medida a filtrar.</param>
        /// <returns>Una lista de unidades de medida del tipo especificado.</returns> 
        public static async Task<List<Merlin_UnidadesDeMedida>> GetUnidadesDeMedidaPorTipoAsync(TipoUM tipo, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // The enum is cast to int before the lambda, so the filter compares IntIdTipo
                // against a plain int value.
                int tipoInt = (int)tipo;
                return await dpCx.Select<Merlin_UnidadesDeMedida>().Where<Merlin_UnidadesDeMedida>(x => x.IntIdTipo == tipoInt).ToListAsync();
            }
        }

        public static async Task<List<Merlin_UnidadesDeMedida>> GetUnidadesDeMedidaAlquiler(DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // Starts from the rental period types and left-joins their units, giving one row
                // per period type. A type whose IntIdUM matches no unit yields a row with empty
                // unit columns, and a unit shared by several types appears once for each of them.
                var cmd = @"select umd.* 
    from EvvaRex_TipoPeriodoAlquiler as tpo 
    left outer join Merlin_UnidadesDeMedida as umd on umd.IntIdUM =tpo.IntIdUM 
";

                return (await dpCx.QueryAsync<Merlin_UnidadesDeMedida>(cmd)).ToList();
            }
        }


    }
}
