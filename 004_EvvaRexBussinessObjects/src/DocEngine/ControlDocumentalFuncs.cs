/*
 * Reads billing document headers for a document-control view and counts document types over a
 * period. A search either matches one document id or filters by third party, document type and
 * date range. GetDocumentosAsync applies the same filters to three SELECTs (documents, modules,
 * third parties) and runs them as one batch through GetDocumentos, which links each document to
 * its module and third party by id. Results, errors and the totalization inputs are written back
 * to the shared ControlDocumentalParms, which then drives totalization. ExportarResumenDocumentos
 * writes parms.Documentos to an Excel sheet, and further builders return SQL text for per-document
 * totals.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine
{
    /// <summary>
    /// Holds no state of its own: every method receives its DapperContext or its
    /// ControlDocumentalParms from the caller.
    /// </summary>
    public static class ControlDocumentalFuncs
    {
        /// <summary>
        /// Counts documents per document type for one module and date window, grouped by type id,
        /// prefix and name and ordered by name. An idTercero of 0 adds no third-party filter, so
        /// all third parties are counted.
        /// </summary>
        public static async Task<List<ResumenTiposDocumentos>> GetTiposDocumentos(decimal idTercero, Modelos.Shared.Enums.Modules modulo, DateTime startDate, DateTime endDate, DapperContext context)
        {
            // The query runs on a clone, and only the clone is disposed by the using block; the
            // caller's context stays open.
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select(SelectTiposDocumentos())
                                 .FiltroTercero(idTercero)
                                 .FiltroModulo(modulo)
                                 .FiltroFechaDocumento(startDate, endDate)
                                 .GroupBy("T.IntIdDocumento, T.StrPrefijoDocumento, T.StrNombreDocumento")
                                 .OrderBy("T.StrNombreDocumento")
                                 .QueryAsync<ResumenTiposDocumentos>();
            }
        }

        /// <summary>
        /// Same count as the module overload, but the documents are restricted by document type id
        /// instead of by module.
        /// </summary>
        public static async Task<List<ResumenTiposDocumentos>> GetTiposDocumentos(decimal idTercero, int tipoDocumento, DateTime startDate, DateTime endDate, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select(SelectTiposDocumentos())
                                 .FiltroTercero(idTercero)
                                 .FiltroTipoDoc(tipoDocumento)
                                 .FiltroFechaDocumento(startDate, endDate)
                                 .GroupBy("T.IntIdDocumento, T.StrPrefijoDocumento, T.StrNombreDocumento")
                                 .OrderBy("T.StrNombreDocumento")
                                 .QueryAsync<ResumenTiposDocumentos>();
            }
        }

        /// <summary>
        /// Returns a Task that has not been started, so nothing is exported until the caller starts
        /// it. Inside, the Excel write is awaited synchronously, so CallBack runs only after the
        /// file write completes without throwing.
        /// </summary>
        public static Task ExportarResumenDocumentos(ControlDocumentalParms parms, string path)
        {
            return new Task(() =>
            {
                FileGenerator fileGen = new FileGenerator();
                // Descuentos adds commercial and other discounts, e.g. 10 + 5 = 15. CostoTotal is
                // reported only when the module affects inventory; a null Modulo gives a null
                // TipoDocumento and a CostoTotal of 0, because null == true is false.
                fileGen.EntityToExcel(parms.Documentos.Select(s => new
                {
                    s.Id,
                    s.StrIdDocumento,
                    s.StrIdDocumentoFinal,
                    s.StrIdDocumentoFactura,
                    s.BitEstadoAnulado,
                    NumIdTercero = s.NumIdContrato, 
                    NumNitTercero = s.Tercero.StrNitUsuario, 
                    NumCodTercero = s.Tercero.NumContratoNumero,
                    NombreTercero = s.Tercero.StrNombreUsuario, 
                    TipoDocumento = s.Modulo?.StrDescripcion,
                    s.IntIdDocumento,
                    s.NumDocumentoNumero, 
                    s.StrDocReferenciaCompras,
                    s.DatFechaDocumento, 
                    s.DatFechaVencimiento, 
                    s.IntIdbodegaAcopio,
                    Subtotal = s.Totales.ValorItems, 
                    Impuestos = s.Totales.ValorImpuestos, 
                    Descuentos = s.Totales.ValorDescuentosComerciales + s.Totales.ValorOtrosDescuentos, 
                    Retenciones = s.Totales.ValorRetenciones, 
                    ValorTotal = s.Totales.ValorTotal, 
                    CostoTotal = s.Modulo?.BitAfectaInventario == true ? s.Totales.CostoTotal : 0,
                    s.StrObservacionDocumento
                }).ToList(),
                FileHelper.CreateExcelSheetPath("ResumenDoc", path), true,
                null, parms.Progreso).GetAwaiter().GetResult();
                // The callback is optional and is skipped when null.
                parms.CallBack?.Invoke();
            });
        }

        /// <summary>
        /// Clears the previous inconsistencies, queries documents with their modules and third
        /// parties, reports an empty result as an error and, when documents were found, totalizes
        /// them through EngineFuncs using the same parms.
        /// </summary>
        public static async Task<List<ResumenDocumento>> GetDocumentosAsync(ControlDocumentalParms parms)
        {
            using (DapperContext dpCx = parms.Context.Clone())
            {
                parms.EstadoValidar.Clean();
                // Any non-blank StrIdDocumento switches to a direct search, which ignores the
                // third-party, type and date filters.
                bool busquedaDirecta = !string.IsNullOrWhiteSpace(parms.StrIdDocumento);
                // Each of the three queries gets the same filter chain, so the module and
                // third-party lists cover only what the matching documents reference. Only the
                // documents query's parameters are passed with the batch, so the other two depend
                // on that same chain producing the same parameters.
                ExecParms execParmsDocs = dpCx.Select(await SelectDocumentos(dpCx))
                                                .AplicarFiltrosConsultaDocumentos(parms, busquedaDirecta)
                                                .BuildQuery();
                ExecParms execParmsMods = dpCx.Select(SelectModulos())
                                                .AplicarFiltrosConsultaDocumentos(parms, busquedaDirecta)
                                                .BuildQuery();
                ExecParms execParmsTer = dpCx.Select(SelectTerceros())
                                                .AplicarFiltrosConsultaDocumentos(parms, busquedaDirecta)
                                                .BuildQuery();
                List<ResumenDocumento> docs;
                try
                {
                    docs = await GetDocumentos(execParmsDocs, execParmsMods, execParmsTer, dpCx);
                }
                catch (Exception ex)
                {
                    // A failed query is reported as such, not as "no documents".
                    parms.EstadoValidar.AddInconsistencia("", "", ex);
                    // On a failed query the parms are reset to an empty list and a zero grand
                    // total, and the method returns before the no-results errors and totalization
                    // run.
                    parms.Documentos = new List<ResumenDocumento>();
                    parms.GranTotal = 0;
                    return parms.Documentos;
                }
                parms.Documentos = docs;
                bool sinResultados = docs.Count == 0;
                // At most one of these two conditions can be true: an empty direct search selects
                // the document-not-found error, and an empty filtered search selects the
                // no-documents-for-filters error.
                parms.HandleError(sinResultados && busquedaDirecta, Errors.DOCUMENTO_DocumentoNoExiste);
                parms.HandleError(sinResultados && !busquedaDirecta, Errors.DOCUMENTOS_SinDocumentosParaFiltros);
                // A zero grand total is set only on an empty result; otherwise totalization is
                // left to compute it.
                if (sinResultados) parms.GranTotal = 0;

                if (!sinResultados)
                {
                    // A direct search leaves the type, third party and dates as they came from the
                    // screen, so they are filled from the found documents before totalizing.
                    if (busquedaDirecta)
                        CompletarParmsTotalizacionDirecta(parms, docs);
                    // Progress is started before totalization, which reads its filters and
                    // documents from parms.
                    parms.IniciarProgreso();
                    await EngineFuncs.TotalizarDocumentosControlDocumentalAsync(parms);
                }
                return docs;
            }
        }

        /// <summary>
        /// Rellena IdTipoDocumento, fechas y, si no vinieron del form, IdTercero con los datos del documento (contrato y periodo SQL válido).
        /// Evita totalizar con fechas excelentes y sin filtro de tipo cuando no se seleccionó tipo/tercero en pantalla.
        /// </summary>
        private static void CompletarParmsTotalizacionDirecta(ControlDocumentalParms parms, List<ResumenDocumento> docs)
        {
            // An empty or null list leaves the parms unchanged.
            if (docs == null || docs.Count == 0) return;
            // The document type is set only when every document shares one: types 5 and 5 give 5,
            // types 5 and 7 leave IdTipoDocumento as it was.
            List<int> tiposDoc = docs.Select(d => d.IntIdDocumento).Distinct().ToList();
            if (tiposDoc.Count == 1)
                parms.IdTipoDocumento = tiposDoc[0];
            // The third party is taken from the document only when none was chosen and exactly one
            // document was found.
            if (parms.IdTercero == 0 && docs.Count == 1)
                parms.IdTercero = docs[0].NumIdContrato;
            // Only dates that pass EsFechaSqlValida bound the range; StartDate becomes the start
            // of the earliest day and EndDate the end of the latest.
            List<DateTime> fechasValidas = docs.Select(d => d.DatFechaDocumento).Where(EsFechaSqlValida).ToList();
            if (fechasValidas.Any())
            {
                parms.StartDate = fechasValidas.Min().InicioDelDia();
                parms.EndDate = ((DateTime?)fechasValidas.Max()).FinDelDia();
            }
            else if (!EsFechaSqlValida(parms.StartDate) || !EsFechaSqlValida(parms.EndDate))
            {
                // When no document date passes the check and either current bound fails it too,
                // both are replaced by the widest range the year check accepts.
                parms.StartDate = new DateTime(1753, 1, 1);
                parms.EndDate = new DateTime(9999, 12, 31, 23, 59, 58);
            }
        }

        /// <summary>
        /// Accepts years 1753 through 9999, the year range of the SQL Server datetime type; a
        /// default DateTime (year 1) fails.
        /// </summary>
        private static bool EsFechaSqlValida(DateTime fecha) => fecha.Year >= 1753 && fecha.Year <= 9999;

        /// <summary>
        /// Código o NIT de tercero (contrato). Con búsqueda directa por documento no se aplican fechas ni tipo.
        /// </summary>
        private static Query AplicarFiltrosConsultaDocumentos(this Query q, ControlDocumentalParms parms, bool busquedaDirecta)
        {
            // A direct search applies only the document-id filter; any other search applies third
            // party, type and date range together.
            if (busquedaDirecta) 
                return q.FiltroStrIdDocumento(parms.StrIdDocumento);
            else
                return q.FiltroTercero(parms.IdTercero)
                    .FiltroTipoDoc(parms.IdTipoDocumento)
                    .FiltroFechaDocumento(parms.StartDate, parms.EndDate);
        }

        /// <summary>
        /// Joins the three trimmed commands into one batch and reads the result sets in the same
        /// order as the SELECTs: documents, then modules, then third parties. Changing the order of
        /// either side breaks the mapping.
        /// </summary>
        private async static Task<List<ResumenDocumento>> GetDocumentos(ExecParms execParmsDocs, ExecParms execParmsMods, ExecParms execParmsTers, DapperContext context)
        {
            List<ResumenDocumento> docs = new List<ResumenDocumento>();
            try
            {
                string batchSql = @"
                    " + execParmsDocs.Command.TrimEnd() + @"
                    " + execParmsMods.Command.TrimEnd() + @"
                    " + execParmsTers.Command.TrimEnd() + @"
";

                // The whole batch is executed with the documents query's parameters only.
                using (var multi = await context.QueryMultipleAsync(batchSql, execParmsDocs.CommandParameters))
                {
                    // Leemos el primer resultado (Lista de Documentos)
                    docs = (await multi.ReadAsync<ResumenDocumento>(buffered:true)).ToList();
                    // Leemos el segundo resultado (Lista de Módulos)
                    var modulos = (await multi.ReadAsync<ResumenDocumentoModulo>(buffered:true)).ToList();
                    var terceros = (await multi.ReadAsync<ResumenDocumentoTercero>(buffered:true)).ToList();
                    // Rows repeating a module id collapse to the first one, e.g. two rows with
                    // IntIdModulo 3 keep the first, so ToDictionary cannot fail on duplicate keys.
                    var map = modulos.GroupBy(m => m.IntIdModulo).ToDictionary(g => g.Key, g => g.First());
                    // Third parties are keyed by NumIdContrato in the same way, first row wins.
                    var mapTers = terceros.GroupBy(m => m.NumIdContrato).ToDictionary(g => g.Key, g => g.First());
                    foreach (var doc in docs)
                    {
                        AsignarConfiguracionModuloDesdeMapa(doc, map);
                        AsignarTerceroDesdeMapa(doc, mapTers);
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged; GetDocumentosAsync records it as an
                // inconsistency.
                throw;
            }
            return docs;
        }

        /// <summary>
        /// Configuración del módulo del documento (un solo map para toda la lista).
        /// </summary>
        private static void AsignarConfiguracionModuloDesdeMapa(ResumenDocumento doc, Dictionary<int, ResumenDocumentoModulo> map)
        {
            // A document whose module is not in the map receives a new empty module, so every
            // document read here has a non-null Modulo, and its StrModoControlDocumental takes
            // that empty object's default value.
            if (map.TryGetValue((int)doc.IntIdModulo, out var m))
            {
                doc.Modulo = m;
                doc.StrModoControlDocumental = m.StrModoControlDocumental;
            }
            else
            {
                doc.Modulo = new ResumenDocumentoModulo();
                doc.StrModoControlDocumental = doc.Modulo.StrModoControlDocumental;
            }
        }

        /// <summary>
        /// Completa tercero del documento desde el map cargado en lote por IdTercero.
        /// </summary>
        private static void AsignarTerceroDesdeMapa(ResumenDocumento doc, Dictionary<decimal, ResumenDocumentoTercero> map)
        {
            // SelectTerceros joins sectors with an INNER JOIN, so a contract without a matching
            // sector is absent from the map and its documents receive an empty third party.
            if (map.TryGetValue(doc.NumIdContrato, out var tercero))
            {
                doc.Tercero = tercero;
            }
            else
            {
                doc.Tercero = new ResumenDocumentoTercero();
            }
        }

        /// <summary>
        /// The cached parameter ControlDocMostrarSectorYContrato, defaulting to false, selects
        /// which document SELECT is used.
        /// </summary>
        private async static Task<string> SelectDocumentos(DapperContext context)
        {
            if (await Cache.GetParmAsync<bool>("ControlDocMostrarSectorYContrato", context, false))
                return SelectDocumentosConSectorYContrato();
            return SelectDocumentosSinSectorYContrato();
        }

        /// <summary>
        /// Adds PorcentajeDescuentoPiePagina and the sector name through a left join on sectors.
        /// The invoice id is resolved only for the control modes 'Rem' and 'Ped' and is an empty
        /// string otherwise. The coalesce keeps a missing cancellation row from turning the
        /// observation text into NULL.
        /// </summary>
        internal static string SelectDocumentosConSectorYContrato()
        {
            string query = @"SELECT 
    D.Id, 
    D.StrIdDocumentoFinal, 
    D.PorcentajeDescuentoPiePagina, 
    case 
        when M.StrModoControlDocumental = 'Rem' then dbo.Merlin_fn_ReducirIdDocumentoV3(dbo.GetDocFinalByDocKey(dbo.FactRem(D.StrIdDocumento)), 16) 
        when M.StrModoControlDocumental = 'Ped' then dbo.Merlin_fn_ReducirIdDocumentoV3(dbo.GetDocFinalByDocKey(dbo.FactPed(D.StrIdDocumento)), 16) 
        else '' 
    end as StrIdDocumentoFactura, 
    D.StrIdDocumento,dbo.Merlin_fn_ReducirIdDocumentoV3(StrIdDocumentoFinal,16) as IdDoc, 
    D.DatFechaDocumento, 
    D.DatFechaVencimiento, 
    D.IntIdDocumento, 
    D.IntIdModulo, 
    D.NumIdContrato, 
    D.NumDocumentoNumero, 
    D.IntIdbodegaAcopio, 
    D.BitEstadoAnulado, 
    D.StrDocReferenciaCompras, 
    D.StrObservacionDocumento + ' '+ coalesce(anu.StrObservacionDocumentoAnulado,'') as StrObservacionDocumento, 
    C.NumIdContrato, 
    C.NumContratoNumero, 
    C.StrNitUsuario, 
    C.StrNombreUsuario, 
    S.StrNombreSector, 
    C.StrDireccion 
    FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D WITH(nolock) INNER JOIN 
        Merlin_Modulos AS M WITH(nolock) ON D.IntIdModulo = M.IntIdModulo LEFT OUTER JOIN 
        Merlin_Contratos AS C WITH(nolock) ON D.NumIdContrato = C.NumIdContrato left outer join 
        Merlin_Sectores as S on S.NumIdSector = C.NumIdSector 
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados as anu with(nolock) on d.StrIdDocumento =anu.StrIdDocumento 
";
            return query;
        }

        /// <summary>
        /// Same document columns as the sector variant, without PorcentajeDescuentoPiePagina, the
        /// sector join or the sector name.
        /// </summary>
        internal static string SelectDocumentosSinSectorYContrato()
        {
            string query = @"SELECT 
    D.Id, 
    D.StrIdDocumentoFinal, 
    case 
        when M.StrModoControlDocumental = 'Rem' then dbo.Merlin_fn_ReducirIdDocumentoV3(dbo.GetDocFinalByDocKey(dbo.FactRem(D.StrIdDocumento)), 16) 
            when M.StrModoControlDocumental = 'Ped' then dbo.Merlin_fn_ReducirIdDocumentoV3(dbo.GetDocFinalByDocKey(dbo.FactPed(D.StrIdDocumento)), 16) 
            else '' 
        end as StrIdDocumentoFactura, 
    D.StrIdDocumento,dbo.Merlin_fn_ReducirIdDocumentoV3(StrIdDocumentoFinal,16) as IdDoc, 
    D.DatFechaDocumento, 
    D.DatFechaVencimiento, 
    D.IntIdDocumento, 
    D.IntIdModulo, 
    D.NumIdContrato, 
    D.NumDocumentoNumero, 
    D.IntIdbodegaAcopio, 
    D.BitEstadoAnulado, 
    D.StrDocReferenciaCompras, 
    D.StrObservacionDocumento + ' '+ coalesce(anu.StrObservacionDocumentoAnulado,'') as StrObservacionDocumento, 
    C.NumIdContrato, 
    C.NumContratoNumero, 
    C.StrNitUsuario, 
    C.StrNombreUsuario, 
    C.StrDireccion 
FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D WITH(nolock) INNER JOIN 
    Merlin_Modulos AS M WITH(nolock) ON D.IntIdModulo = M.IntIdModulo LEFT OUTER JOIN 
    Merlin_Contratos AS C WITH(nolock) ON D.NumIdContrato = C.NumIdContrato 
    left outer join Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados as anu on d.StrIdDocumento =anu.StrIdDocumento ";
            return query;
        }

        /// <summary>
        /// The join to the document table lets the document filters apply here, and DISTINCT leaves
        /// one row per module used by the matching documents.
        /// </summary>
        private static string SelectModulos()
        {
            string query = @"SELECT DISTINCT 
    M.IntIdModulo, 
    M.StrCodigo, 
    M.StrDescripcion, 
    M.DocMgr_TablaMovimiento, 
    M.NombreCorto, 
    M.StrModoControlDocumental, 
    M.BitAfectaInventario, 
    M.BitAplicaCompras, 
    M.BitRemisionesCompras 
FROM Merlin_Modulos AS M WITH(nolock) 
INNER JOIN Merlin_MovimientoDocumentosFacturacion_Enc AS D WITH(nolock) ON M.IntIdModulo = D.IntIdModulo 
";
            return query;
        }

        /// <summary>
        /// The join to documents lets the same filters restrict the contracts, and DISTINCT leaves
        /// one row per contract.
        /// </summary>
        private static string SelectTerceros()
        {
            string query = @"
SELECT DISTINCT 
    C.NumIdContrato,
    C.NumContratoNumero,
    C.StrNitUsuario, 
    C.StrNombreUsuario, 
    S.StrNombreSector, 
    C.StrDireccion
    FROM Merlin_Contratos AS C WITH(nolock)
        INNER JOIN Merlin_MovimientoDocumentosFacturacion_Enc AS D WITH(nolock) ON D.NumIdContrato = C.NumIdContrato
        INNER JOIN Merlin_Sectores AS S WITH(nolock) ON C.NumIdSector = S.NumIdSector
";
            return query;
        }

        /// <summary>
        /// Carries the COUNT(*) but no GROUP BY; the callers add the grouping on type id, prefix
        /// and name. The types are joined on both company and document type.
        /// </summary>
        public static string SelectTiposDocumentos()
        {
            string query = @"SELECT COUNT(*) AS Cantidad, T.IntIdDocumento, T.StrPrefijoDocumento, T.StrNombreDocumento 
FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN 
   Merlin_TiposDocumentos AS T with(nolock) ON D.IntIdEmpresa = T.IntIdEmpresa AND D.IntIdDocumento = T.IntIdDocumento ";
            return query;
        }

        /// <summary>
        /// Sums value and cost per document from the movement table named by tabla, together with
        /// the concept flags for retention, special item type and freight. The caller supplies the
        /// GROUP BY.
        /// </summary>
        private static string SelectTotalesDocumento(string tabla)
        {
            string query = @"SELECT D.StrIdDocumento, SUM(M.NumValor) AS NumValor, sum(NumCostoTotal) as NumCostoTotal , I.BitEsretencion, I.IntTipoEspecialItem, I.BitEsFlete 
   FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN 
       " + tabla + @" AS M with(nolock) ON D.StrIdDocumento = M.StrIdDocumento INNER JOIN 
       Merlin_ConceptosFacturacion AS I with(nolock) ON M.NumIdConcepto = I.NumIdConcepto ";
            return query;
        }

        /// <summary>
        /// Splits the summed value by StrIdCr_Db: 'D' goes to Debito and 'C' to Credito, and any
        /// other value counts in neither.
        /// </summary>
        private static string SelectReciboEgresoTotales()
        {
            string query = @"SELECT D.StrIdDocumento, 
    M.StrIdCr_Db , 
    SUM(M.NumValor) AS NumValor, 
    case when M.StrIdCr_Db = 'D' then SUM(M.NumValor) else 0 end AS Debito, 
    case when M.StrIdCr_Db = 'C' then SUM(M.NumValor) else 0 end AS Credito, 
    I.BitEsretencion, 
    I.IntTipoEspecialItem, 
    I.BitEsFlete 
FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN 
    Merlin_Movimientos AS M with(nolock) ON D.StrIdDocumento = M.StrIdDocumento INNER JOIN 
    Merlin_ConceptosFacturacion AS I with(nolock) ON M.NumIdConcepto = I.NumIdConcepto 
";
            return query;
        }

        /// <summary>
        /// For inventory tables, NumValor is the summed cost total rather than a sales value.
        /// </summary>
        private static string SelectTotalesDocumentoInv(string tabla)
        {
            string query = @"SELECT D.StrIdDocumento, SUM(M.NumCostoTotal) AS NumValor, sum(NumCostoTotal) as NumCostoTotal 
   FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN 
       " + tabla + @" AS M with(nolock) ON D.StrIdDocumento = M.StrIdDocumento ";
            return query;
        }

        /// <summary>
        /// The right outer join keeps cash movements that have no matching document header, and the
        /// left join keeps them when the cash box is missing.
        /// </summary>
        private static string SelectTotalesCaja()
        {
            string query = @"select cja.StrIdDocumento, 
    caja.StrNombreCaja , 
    case when StrIdCr_Db = 'D' then SUM(NumValor) else 0 end as Debito, 
    case when StrIdCr_Db = 'C' then SUM(NumValor) else 0 end as Credito 
from Merlin_MovimientoDocumentosFacturacion_Enc as D 
    right outer join Merlin_Movimientos_Caja as cja on D.StrIdDocumento = cja.StrIdDocumento 
    left outer join Merlin_Cajas as caja on cja.IntIdCaja = caja.IntIdCaja 
";
            return query;
        }

        /// <summary>
        /// Each row's quantity is the five producer quantities minus the discounted quantity, with
        /// nulls as 0, multiplied by the billing value: (10 + 5 − 2) × 100 = 1300.
        /// </summary>
        public static string SelectTotalesAcopio()
        {
            string query = @"SELECT D.StrIdDocumento, 
   SUM((Coalesce(A.QProductor1, 0) + Coalesce(A.QProductor2, 0) + Coalesce(A.QProductor3, 0) + Coalesce(A.QProductor4, 0) + Coalesce(A.QProductor5, 0) - Coalesce(A.QDescontada, 0)) * A.NumValorFacturacion) AS NumValor, 
   I.BitEsretencion, I.IntTipoEspecialItem, I.BitEsFlete 
FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN 
   Acopio_Recogidas AS A with(nolock) ON D.StrIdDocumento = A.StrIdDocumento INNER JOIN 
   Merlin_ConceptosFacturacion AS I with(nolock) ON A.NumIdConcepto = I.NumIdConcepto ";
            return query;
        }

        /// <summary>
        /// The tax table name is tabla followed by "_Impuestos", joined to the movement rows on
        /// NumIdTransaccion.
        /// </summary>
        private static string SelectTotalesImpuestos(string tabla)
        {
            string query = @"SELECT D.StrIdDocumento, SUM(I.NumValorImpuesto) AS NumValorImpuesto 
   FROM Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) INNER JOIN 
       " + tabla + @" AS M with(nolock) ON D.StrIdDocumento = M.StrIdDocumento INNER JOIN 
       " + tabla + @"_Impuestos AS I with(nolock) ON M.NumIdTransaccion = I.NumIdTransaccion ";
            return query;
        }

        /// <summary>
        /// A blank document id adds no condition.
        /// </summary>
        private static Query FiltroStrIdDocumento(this Query q, string strIdDocumento)
        {
            if (!string.IsNullOrWhiteSpace(strIdDocumento))
                q.Where(strIdDocumento, "D.StrIdDocumento");
            return q;
        }

        /// <summary>
        /// An id of 0 means any third party and adds no condition.
        /// </summary>
        private static Query FiltroTercero(this Query q, decimal idTercero)
        {
            if (idTercero != 0)
                q.Where(idTercero, "D.NumIdContrato");
            return q;
        }

        private static Query FiltroTipoDoc(this Query q, int idTipoDoc)
        {
            q.Filter(idTipoDoc, "D.IntIdDocumento");
            return q;
        }

        private static Query FiltroModulo(this Query q, Modelos.Shared.Enums.Modules idModulo)
        {
            q.Filter((int)idModulo, "D.IntIdModulo");
            return q;
        }

        /// <summary>
        /// Rango [startDate 00:00:00, endDate 23:59:58] — solo sobre DatFechaDocumento del movimiento.
        /// </summary>
        private static Query FiltroFechaDocumento(this Query q, DateTime startDate, DateTime endDate)
        {
            q.Between(startDate.InicioDelDia(), endDate.JustBeforeNextDay(), "DatFechaDocumento");
            return q;
        }
    }
}
