/*
 * Builds T-SQL text and runs it through Dapper to gather what an electronic billing document
 * needs: header, parties, lines, taxes, tags, branch, cash movements and shared catalogs such as
 * items, units, currencies and resolutions. Small static methods each return one SELECT filtered
 * by @StrIdDocumento or @IdCicloFacturaESP. The loader methods join these into one batch and read
 * it with QueryMultipleAsync, so the order of the script parts must match the order of the
 * ReadAsync calls exactly. GetFaceInfoByIdAsync is the main entry point: it loads or reuses the
 * shared catalog block, runs a per-document batch, then resolves the resolution type, geographic
 * locations and the company's fiscal tags. The other methods read billing periods, the per-year
 * send counter, test sets and the send queue, and several of them record caught exceptions in the
 * static EstadoUltimaOperacion shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Microsoft.Data.SqlClient;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.FACE;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class FACERepository
    {
        /// <summary>
        /// Prepended to batches so the following SELECTs read without waiting on row locks;
        /// ResetSetIsolationLevel must close the same batch, because a SET TRANSACTION ISOLATION
        /// LEVEL otherwise stays in effect on that session for later commands.
        /// </summary>
        private static string SetIsolationLevel()
        {
            return "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
        }

        public static string GetEncabezadoDocScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "   where StrIdDocumento = @StrIdDocumento " + "\n";
            return ret;
        }

        /// <summary>
        /// Currencies of the document: the union of the header's IntIdMoneda and IntIdMonedaLocal,
        /// so a document whose foreign and local currency share an id yields a single row.
        /// </summary>
        public static string GetMonedasScriptPart()
        {
            string ret = "" +
                        "select distinct * " + "\n" +
                "   from Merlin_Monedas  " + "\n" +
                "   where IntIdMoneda in (  select IntIdMoneda " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento  " + "\n" +
                "                           union  " + "\n" +
                "                           select IntIdMonedaLocal " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento) " + "\n";
            return ret;
        }

        /// <summary>
        /// Contracts named in the header as customer, ship-to and seller; the union removes
        /// repeats. Example: NumIdContrato 500, NumIdContratoShipTo 500 and NumIdTerceroVendedor
        /// 700 return two contract rows, not three.
        /// </summary>
        public static string GetTercerosScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_Contratos  " + "\n" +
                "   where NumIdContrato in (select NumIdContrato " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                           union " + "\n" +
                "                           select NumIdContratoShipTo " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                           union " + "\n" +
                "                           select NumIdTerceroVendedor " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento)\t" + "\n";
            return ret;
        }

        /// <summary>
        /// All movement lines of the document; the caller stores them as Detalle.
        /// </summary>
        public static string GetDetalleScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_Movimientos  " + "\n" +
                "   where StrIdDocumento = @StrIdDocumento " + "\n";
            return ret;
        }

        /// <summary>
        /// Tax lines of the document; their NumIdConcepto_Impuesto values also drive the item, tag
        /// and tax-type parts.
        /// </summary>
        public static string GetImpuestosScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_Movimientos_Impuestos  " + "\n" +
                "   where StrIdDocumento = @StrIdDocumento " + "\n";
            return ret;
        }

        /// <summary>
        /// Tags of entity type 1 attached to any concept the document uses, either as a tax concept
        /// or as a line concept; the caller stores them as ClasificacionImpuestos.
        /// </summary>
        public static string GetEtiquetasScriptPart()
        {
            string ret = "" +
                        "select Id, IdTipoEntidad, IdTag, IdEntidad, ValorAdjunto  " + "\n" +
                "   from EvvaRex_Tags_EntidadesEtiquetadas with (nolock)" + "\n" +
                "   where IdTipoEntidad = 1 and " + "\n" +
                "       IdEntidad in (select NumIdConcepto_Impuesto " + "\n" +
                "                               from Merlin_Movimientos_Impuestos with (nolock)" + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                           union " + "\n" +
                "                           select NumIdConcepto " + "\n" +
                "                               from Merlin_Movimientos " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento) " + "\n";
            return ret;
        }

        /// <summary>
        /// Billing concepts used by the lines and by the tax lines, so Items also contains the tax
        /// concepts.
        /// </summary>
        public static string GetItemsScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_ConceptosFacturacion  " + "\n" +
                "   where NumIdConcepto in (select distinct NumIdConcepto " + "\n" +
                "                               from Merlin_Movimientos  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                           union " + "\n" +
                "                           select distinct NumIdConcepto_Impuesto  " + "\n" +
                "                               from Merlin_Movimientos_Impuestos  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento ) " + "\n";
            return ret;
        }
        /// <summary>
        /// Export information for line concepts only; tax concepts are not included, unlike
        /// GetItemsScriptPart.
        /// </summary>
        public static string GetInfoExportItemsScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_ConceptosFacturacion_InfoExportaciones" + "\n" +
                "   where NumIdConcepto in " + "\n" +
                "       (" + "\n" +
                "           select Distinct NumIdConcepto " + "\n" +
                "               from Merlin_Movimientos " + "\n" +
                "               where StrIdDocumento = @StrIdDocumento " + "\n" +
                "       ) " + "\n";
            return ret;
        }

        /// <summary>
        /// Units of measure referenced by the document's lines.
        /// </summary>
        public static string GetUnidadesMedidaScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_UnidadesDeMedida  " + "\n" +
                "   where IntIdUM in (select distinct IntIdUM " + "\n" +
                "                       from Merlin_Movimientos  " + "\n" +
                "                       where StrIdDocumento = @StrIdDocumento) " + "\n";
            return ret;
        }

        public static string GetTiposDocumentoScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_TiposDocumentos  " + "\n" +
                "   where IntIdDocumento in (select IntIdDocumento " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento) " + "\n";
            return ret;
        }

        /// <summary>
        /// Resolution referenced by the header; GetFaceInfoByIdAsync later matches it by
        /// IntIdResolucion to look up its resolution type.
        /// </summary>
        public static string GetResolucionesScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_TiposDocumentos_Resoluciones  " + "\n" +
                "   where IntIdResolucion in (select IntIdResolucion " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                               where StrIdDocumento = @StrIdDocumento) " + "\n";
            return ret;
        }

        /// <summary>
        /// Identification types of the three contracts named in the header, plus the type returned
        /// by dbo.Gep('IntIdTipoIdentificacion'); the outer union removes repeated ids.
        /// </summary>
        public static string GetTiposIdentificScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_Terceros_Tipos_De_Identificacion" + "\n" +
                "   where IntIdTipoIdentificacion in " + "\n" +
                "                               ( " + "\n" +
                "                                   select distinct IntIdTipoIdentificacion" + "\n" +
                "                                       from Merlin_Contratos " + "\n" +
                "                                       where NumIdContrato in( " + "\n" +
                "                                                               select NumIdContrato " + "\n" +
                "                                                                   from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                                                                   where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                                                               union " + "\n" +
                "                                                               select NumIdContratoShipTo " + "\n" +
                "                                                                   from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                                                                   where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                                                               union " + "\n" +
                "                                                               select NumIdTerceroVendedor " + "\n" +
                "                                                                   from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                                                                   where StrIdDocumento = @StrIdDocumento " + "\n" +
                "                                                              ) " + "\n" +
                "                                   union" + "\n" +
                "                                   select dbo.Gep('IntIdTipoIdentificacion')" + "\n" +
                "                               ) " + "\n";
            return ret;
        }

        /// <summary>
        /// Branch from the header's IdSede; callers keep only the first row.
        /// </summary>
        public static string GetSedesScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from EvvaRex_Sedes " + "\n" +
                "   where Id in ( " + "\n" +
                "                   Select IdSede " + "\n" +
                "                       from Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "                       where StrIdDocumento = @StrIdDocumento " + "\n" +
                "               ) " + "\n";
            return ret;
        }

        /// <summary>
        /// Transactional concept of the header; callers keep only the first row.
        /// </summary>
        public static string GetConceptosTransScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_ConceptosTransaccionales  " + "\n" +
                "   where IntIdConceptoTransaccional in(select IntIdConceptoTransaccional " + "\n" +
                "                                           from Merlin_MovimientoDocumentosFacturacion_Enc  " + "\n" +
                "                                           where StrIdDocumento = @StrIdDocumento) " + "\n";
            return ret;
        }

        /// <summary>
        /// Cash movements of the document whose StrIdCr_Db equals naturalezaCaja. A blank nature
        /// still produces a result set, empty but with the table's columns, so the number of result
        /// sets in the batch and the read order in GetFaceInfoByIdAsync stay aligned.
        /// </summary>
        public static string GetMovCajaScriptPart(string naturalezaCaja)
        {
            // Null, empty or whitespace values take this branch, including the null that
            // GetNaturalezaCajaAnulAsync returns for unmapped modules.
            if (naturalezaCaja.IsNullOrEmptyOrWhiteSpace())
                return "select top 0 * from Merlin_Movimientos_Caja";
            else
            {
                // Example: naturalezaCaja "D" produces the condition StrIdCr_Db = 'D'.
                string ret = "" +
                            "select * " + "\n" +
                    "   from Merlin_Movimientos_Caja  " + "\n" +
                    "   where StrIdDocumento = @StrIdDocumento " + "\n" +
                    "       and (StrIdCr_Db = '" + naturalezaCaja + "')  " + "\n";
                return ret;
            }
        }

        /// <summary>
        /// Tax types of the concepts on the document's tax lines, reached through
        /// Merlin_ConceptosFacturacion.IntIdTipoImpuesto.
        /// </summary>
        public static string GetTiposImpuestoScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_ConceptosFacturacionTipoImpuesto  " + "\n" +
                "   where IntIdTipoImpuesto in (select IntIdTipoImpuesto " + "\n" +
                "                                   from Merlin_ConceptosFacturacion  " + "\n" +
                "                                   where NumIdConcepto in (select distinct NumIdConcepto_Impuesto" + "\n" +
                "                                                               from Merlin_Movimientos_Impuestos with (nolock)" + "\n" +
                "                                                               where StrIdDocumento = @StrIdDocumento) " + "\n" +
                "                               ) " + "\n";
            return ret;
        }

        /// <summary>
        /// Counterpart of SetIsolationLevel; it must be the last part of any batch that starts with
        /// that setting, and it returns no result set, so it does not shift the reads.
        /// </summary>
        private static string ResetSetIsolationLevel()
        {
            return " SET TRANSACTION ISOLATION LEVEL READ COMMITTED; ";
        }

        /// <summary>
        /// Static, so every caller and thread shares it. SetEstadoUltimaOperacion replaces it and
        /// UpdateQueueStatus appends to it. Nothing here clears it after a successful call, so a
        /// value read later may describe an earlier call.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        /// <summary>
        /// Loads the catalog block for every document of a billing cycle in one round trip. The
        /// seven script parts produce seven result sets in the same order as the seven ReadAsync
        /// calls below; adding or moving a part without moving its read puts every later result set
        /// into the wrong type. Unlike GetInfoComunDocumento, no isolation-level parts are added.
        /// </summary>
        public static async Task<FACEDocInfoComun> GetInfoComunCiclo(decimal idCiclo, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                var cmd = GetItemsCicloScriptPart() +
                          GetUdsMedCicloScriptPart() +
                          GetInfoExportCicloScriptPart() +
                          GetTiposDocCicloScriptPart() +
                          GetResolucionesCicloScriptPart() +
                          GetMonedasCicloScriptPart() +
                          GetTiposIdentificacion();
                // IdCicloFacturaESP is the only parameter; each cycle part filters the header
                // table by it.
                var reader = await dpCx.QueryMultipleAsync(cmd, new { IdCicloFacturaESP = idCiclo });

                FACEDocInfoComun infoComun = new FACEDocInfoComun
                {
                    Items = (await reader.ReadAsync<Merlin_ConceptosFacturacion>()).ToList(),
                    UnidaesDeMedida = (await reader.ReadAsync<Merlin_UnidadesDeMedida>()).ToList(),
                    ItemsInfoExportaciones = (await reader.ReadAsync<Merlin_ConceptosFacturacion_InfoExportaciones>()).ToList(),
                    TiposDocumentos = (await reader.ReadAsync<Merlin_TiposDocumentos>()).ToList(),
                    Resoluciones = (await reader.ReadAsync<Merlin_TiposDocumentos_Resoluciones>()).ToList(),
                    Monedas = (await reader.ReadAsync<Merlin_Monedas>()).ToList(),
                    TiposIdentificacion = (await reader.ReadAsync<Merlin_Terceros_Tipos_De_Identificacion>()).ToList()
                };
                return infoComun;
            }
        }

        /// <summary>
        /// Line concepts of every document in the cycle; tax concepts are not included, unlike the
        /// per-document GetItemsScriptPart.
        /// </summary>
        private static string GetItemsCicloScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_ConceptosFacturacion " + "\n" +
                "   where NumIdConcepto in " + "\n" +
                "   ( " + "\n" +
                "       select distinct NumIdConcepto " + "\n" +
                "           from Merlin_Movimientos " + "\n" +
                "       where StrIdDocumento in ( " + "\n" +
                "                                   select distinct StrIdDocumento " + "\n" +
                "                                       From Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "                                       where IdCicloFacturaESP = @IdCicloFacturaESP) " + "\n" +
                "                               ) " + "\n";
            return ret;
        }

        /// <summary>
        /// Units of measure used by any line of any document in the cycle.
        /// </summary>
        private static string GetUdsMedCicloScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_UnidadesDeMedida " + "\n" +
                "   where IntIdUM in " + "\n" +
                "   ( " + "\n" +
                "       select distinct IntIdUM " + "\n" +
                "           from Merlin_Movimientos " + "\n" +
                "           where StrIdDocumento in ( " + "\n" +
                "                                       select distinct StrIdDocumento " + "\n" +
                "                                           From Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "                                           where IdCicloFacturaESP = @IdCicloFacturaESP) " + "\n" +
                "   ) " + "\n";
            return ret;
        }

        /// <summary>
        /// Export information for the line concepts of the cycle's documents.
        /// </summary>
        private static string GetInfoExportCicloScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_ConceptosFacturacion_InfoExportaciones " + "\n" +
                "   where NumIdConcepto in  " + "\n" +
                "       ( select distinct NumIdConcepto " + "\n" +
                "           from Merlin_Movimientos " + "\n" +
                "           where StrIdDocumento in ( select distinct StrIdDocumento " + "\n" +
                "                                       From Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "                                       where IdCicloFacturaESP = @IdCicloFacturaESP) " + "\n" +
                "       )";
            return ret;
        }

        /// <summary>
        /// Document types used by the cycle's headers.
        /// </summary>
        private static string GetTiposDocCicloScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_TiposDocumentos " + "\n" +
                "   where IntIdDocumento in ( " + "\n" +
                "       select distinct IntIdDocumento " + "\n" +
                "           From Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "           where IdCicloFacturaESP = @IdCicloFacturaESP " + "\n" +
                ") " + "\n";
            return ret;
        }

        /// <summary>
        /// Resolutions used by the cycle's headers, so one cycle block can serve the resolution
        /// lookup of each of its documents.
        /// </summary>
        private static string GetResolucionesCicloScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_TiposDocumentos_Resoluciones " + "\n" +
                "   where IntIdResolucion in (select IntIdResolucion " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "                               where IdCicloFacturaESP = @IdCicloFacturaESP) " + "\n";
            return ret;
        }

        /// <summary>
        /// Currencies of the cycle's headers plus the one whose id is dbo.Gep('IntIdMoneda') cast
        /// to int; the union drops the repeated row when that currency already appears among the
        /// headers. The headers' IntIdMonedaLocal is not read here.
        /// </summary>
        private static string GetMonedasCicloScriptPart()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_Monedas " + "\n" +
                "   where IntIdMoneda in (select distinct IntIdmoneda " + "\n" +
                "                               from Merlin_MovimientoDocumentosFacturacion_Enc " + "\n" +
                "                               where IdCicloFacturaESP = @IdCicloFacturaESP) " + "\n" +
                "union " + "\n" +
                "select * " + "\n" +
                "   from Merlin_Monedas " + "\n" +
                "   where IntIdMoneda = cast(dbo.Gep('IntIdMoneda') as int) " + "\n";
            return ret;
        }

        /// <summary>
        /// Every identification type, unfiltered, so the cycle block covers any contract without
        /// listing the contracts.
        /// </summary>
        private static string GetTiposIdentificacion()
        {
            string ret = "" +
                        "select * " + "\n" +
                "   from Merlin_Terceros_Tipos_De_Identificacion " + "\n";
            return ret;
        }

        /// <summary>
        /// Per-document counterpart of GetInfoComunCiclo. It builds the same seven result sets in
        /// the same order, so FACEDocInfoComun has the same shape either way, and it wraps them
        /// between the isolation-level parts.
        /// </summary>
        public static async Task<FACEDocInfoComun> GetInfoComunDocumento(string idDocumento, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                var cmd = SetIsolationLevel() +
                    GetItemsScriptPart() +
                    GetUnidadesMedidaScriptPart() +
                    GetInfoExportItemsScriptPart() +
                    GetTiposDocumentoScriptPart() +
                    GetResolucionesScriptPart() +
                    GetMonedasScriptPart() +
                    GetTiposIdentificScriptPart() +
                    ResetSetIsolationLevel();

                // The single StrIdDocumento value binds to every @StrIdDocumento in the batch.
                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = idDocumento });

                FACEDocInfoComun infoComun = new FACEDocInfoComun
                {
                    Items = (await reader.ReadAsync<Merlin_ConceptosFacturacion>()).ToList(),
                    UnidaesDeMedida = (await reader.ReadAsync<Merlin_UnidadesDeMedida>()).ToList(),
                    ItemsInfoExportaciones = (await reader.ReadAsync<Merlin_ConceptosFacturacion_InfoExportaciones>()).ToList(),
                    TiposDocumentos = (await reader.ReadAsync<Merlin_TiposDocumentos>()).ToList(),
                    Resoluciones = (await reader.ReadAsync<Merlin_TiposDocumentos_Resoluciones>()).ToList(),
                    Monedas = (await reader.ReadAsync<Merlin_Monedas>()).ToList(),
                    TiposIdentificacion = (await reader.ReadAsync<Merlin_Terceros_Tipos_De_Identificacion>()).ToList()
                };
                return infoComun;
            }

        }

        /// <summary>
        /// Assembles a full FACEDocInfo for one document. Passing a block from GetInfoComunCiclo
        /// lets a cycle reuse one catalog load for many documents; passing null loads the
        /// per-document block first. When incluirDocReferencia is false, the reference SELECT
        /// becomes an empty string and its read is skipped, and DocumentoReferencia is set to a new
        /// empty object rather than null.
        /// </summary>
        public static async Task<FACEDocInfo> GetFaceInfoByIdAsync(string idDocumento, bool incluirDocReferencia, FACEDocInfoComun infoComun, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The block is loaded on this clone, which GetInfoComunDocumento clones again for
                // its own query.
                if (infoComun == null)
                    infoComun = await GetInfoComunDocumento(idDocumento, dpCx);

                var encabezadoDoc = GetEncabezadoDocScriptPart();
                var tercerosScriptPart = GetTercerosScriptPart();
                var detalle = GetDetalleScriptPart();
                var impuestos = GetImpuestosScriptPart();
                var etiquetas = GetEtiquetasScriptPart();
                var sede = GetSedesScriptPart();
                var cptoTrans = GetConceptosTransScriptPart();
                // Resolved before the batch is built because the cash filter value is written into
                // the script text; this call uses the caller's context, not the clone.
                var naturalezaCaja = await GetNaturalezaCajaAnulAsync(idDocumento, context);
                var movCaja = GetMovCajaScriptPart(naturalezaCaja);
                var tiposDeImpuesto = GetTiposImpuestoScriptPart();

                var setIsolationLevel = SetIsolationLevel();
                var resetSetIsolationLevel = ResetSetIsolationLevel();
                var docRef = GetDocReferenciaScript(incluirDocReferencia);


                // Nine or ten result sets in this order: header, contracts, lines, taxes, tags,
                // branch, transactional concept, cash movements, tax types and, when requested,
                // the referenced document. The initializer below reads them in exactly this order.
                // The CRLF separators keep parts whose text ends without a newline, such as the
                // empty cash query, from running into the next SELECT.
                var cmd =
                    "\r\n" +
                    setIsolationLevel +
                    "\r\n" +
                    encabezadoDoc +
                    "\r\n" +
                    tercerosScriptPart +
                    "\r\n" +
                    detalle +
                    "\r\n" +
                    impuestos +
                    "\r\n" +
                    etiquetas +
                    "\r\n" +
                    sede +
                    "\r\n" +
                    cptoTrans +
                    "\r\n" +
                    movCaja +
                    "\r\n" +
                    tiposDeImpuesto +
                    "\r\n" +
                    docRef +
                    "\r\n" +
                    resetSetIsolationLevel +
                    "\r\n";

                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = idDocumento });

                // Header, branch, transactional concept and referenced document keep only the
                // first row, which is null when their set is empty. The other sets become lists,
                // which are empty rather than null when nothing matches.
                FACEDocInfo info = new FACEDocInfo
                {
                    EncabezadoDoc = (await reader.ReadAsync<Merlin_MovimientoDocumentosFacturacion_Enc>()).FirstOrDefault(),
                    Terceros = (await reader.ReadAsync<Merlin_Contratos>()).Cast<Merlin_Contratos>().ToList(),
                    Detalle = (await reader.ReadAsync<Merlin_Movimientos>()).Cast<Merlin_Movimientos>().ToList(),
                    Impuestos = (await reader.ReadAsync<Merlin_Movimientos_Impuestos>()).Cast<Merlin_Movimientos_Impuestos>().ToList(),
                    ClasificacionImpuestos = (await reader.ReadAsync<EvvaRex_Tags_EntidadesEtiquetadas>()).Cast<EvvaRex_Tags_EntidadesEtiquetadas>().ToList(),
                    InfoSede = (await reader.ReadAsync<EvvaRex_Sedes>()).Cast<EvvaRex_Sedes>().FirstOrDefault(),
                    ConceptoTrans = (await reader.ReadAsync<Merlin_ConceptosTransaccionales>()).Cast<Merlin_ConceptosTransaccionales>().FirstOrDefault(),
                    MovCaja = (await reader.ReadAsync<Merlin_Movimientos_Caja>()).Cast<Merlin_Movimientos_Caja>().ToList(),
                    TiposDeImpuestos = (await reader.ReadAsync<Merlin_ConceptosFacturacionTipoImpuesto>()).Cast<Merlin_ConceptosFacturacionTipoImpuesto>().ToList(),
                    DocumentoReferencia = incluirDocReferencia ? (await reader.ReadAsync<FACE_DocumentoReferencia>()).Cast<FACE_DocumentoReferencia>().FirstOrDefault() : new FACE_DocumentoReferencia()
                };
                // The company record comes from the cache under key "0", read with its own cloned
                // context.
                info.Empresa = await Cache.GetAsync<FACE_InfoEmpresa>("0", context.Clone());
                info.InfoComun = infoComun;

                // Looks up the header's resolution in the shared block. If none matches, the extra
                // query is skipped and TipoResolucion is not assigned.
                var res = info.InfoComun.Resoluciones.Where(x => x.IntIdResolucion == info.EncabezadoDoc.IntIdResolucion).FirstOrDefault();
                if (res != null)
                {
                    cmd =
                        "select * " +
                        "   from Merlin_TiposDocumentos_TiposDeResoluciones " +
                        "    where Id = @Id ";
                    // res.TipoResolucion is used as the Id of the resolution-type row; only the
                    // first match is kept.
                    var r = await dpCx.QueryAsync<Merlin_TiposDocumentos_TiposDeResoluciones>(cmd, new { Id = res.TipoResolucion });
                    info.TipoResolucion = r.FirstOrDefault();
                }

                //Info de geografía
                List<string> geo = info.Terceros.Select(s => s.StrCodigoGeo).Distinct().ToList(); //Obtengo el código geográfico de los terceros relacionados al Doc
                // Distinct runs before these additions, so the list can repeat a code, for example
                // when the company and a customer share one geo code; GetGeoByCodeAsync receives
                // the list as built.
                geo.Add(info.Empresa.StrCodigoGeo); //Adiciono el código Geografico de la empresa
                if (info.InfoSede != null)
                    geo.Add(info.InfoSede.CodigoGeo); //Adiciono el geo code de la sede si no es null
                // The incoterm geo code is trimmed before it is added, unlike the other codes, and
                // is skipped when null.
                if (info.EncabezadoDoc.StrCodigoGeoIncoterm != null)
                    geo.Add(info.EncabezadoDoc.StrCodigoGeoIncoterm.Trim());

                // Resolves all collected codes in one call using the caller's context.
                info.GeoUbicaciones = await Funcs.GetGeoByCodeAsync(geo, context);

                // Must run after the cache read above because it writes into info.Empresa.
                await GetResponsabilidadFiscalEmpresa(context, info);

                return info;
            }
        }

        /// <summary>
        /// Fills five FACE_ fields of the company from its tags, so info.Empresa must already be
        /// set. A Merlin_ParametrosEmpresa carrying only IntIdEmpresa is passed to the tag lookup.
        /// Each group is read in turn on one cloned context and flattened with the same
        /// StringListToString arguments, so the five fields share one format.
        /// </summary>
        public static async Task GetResponsabilidadFiscalEmpresa(DapperContext context, FACEDocInfo info)
        {
            using (DapperContext context1 = context.Clone())
            {
                var empresa = new Merlin_ParametrosEmpresa() { IntIdEmpresa = info.Empresa.IntIdEmpresa };
                var resF = await TagExtensions.GetTagCodesByGroup(empresa, EvvaRexTagsGroups.FACECodResponsabilidadFiscal, context1);
                info.Empresa.FACE_ResponsabilidadFiscal = resF.StringListToString(false, "'", ";");

                var regimen = await TagExtensions.GetTagCodesByGroup(empresa, EvvaRexTagsGroups.FACECodRegimen, context1);
                info.Empresa.FACE_Regimen = regimen.StringListToString(false, "'", ";");

                var actEconomica = await TagExtensions.GetTagCodesByGroup(empresa, EvvaRexTagsGroups.FACECodActividadesEconomicas, context1);
                info.Empresa.FACE_ActividadesEconomicas = actEconomica.StringListToString(false, "'", ";");

                var regFiscal = await TagExtensions.GetTagCodesByGroup(empresa, EvvaRexTagsGroups.FACECodRegimenFiscal, context1);
                info.Empresa.FACE_RegimenFiscal = regFiscal.StringListToString(false, "'", ";");

                var tipoPersona = await TagExtensions.GetTagCodesByGroup(empresa, EvvaRexTagsGroups.FACECodTipoPersona, context1);
                info.Empresa.FACE_TipoPersona = tipoPersona.StringListToString(false, "'", ";");
            }
        }

        /// <summary>
        /// Referenced documents are headers whose StrIdDocumento appears as StrIdDocumentoCruce on
        /// this document's lines, joined to their document type to get StrPrefijoDocumento. When
        /// not requested the method returns an empty string, which adds no result set, so the
        /// caller must skip the matching read.
        /// </summary>
        public static string GetDocReferenciaScript(bool incluirDocReferencia)
        {
            var ret = incluirDocReferencia ?
                " SELECT E.StrIdDocumento, Td.StrPrefijoDocumento, E.NumDocumentonumero, E.FaceUUID " +
                " , E.DatFechaDocumento " +
                "   FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E INNER JOIN "
                + "        Merlin_TiposDocumentos AS Td ON E.IntIdEmpresa = Td.IntIdEmpresa AND E.IntIdDocumento = Td.IntIdDocumento "
                + "   WHERE(E.StrIdDocumento in (select distinct StrIdDocumentoCruce " +
                "                                from Merlin_Movimientos " +
                "                                where StrIdDocumento = @StrIdDocumento)" +
                "        ) " :
                string.Empty;
            return ret;
        }

        /// <summary>
        /// Reads the cycle's date range into StartDate and EndDate through column aliases. On an
        /// exception the error goes to EstadoUltimaOperacion and the caller receives the empty
        /// FACE_Period created at the start. When the query succeeds but no cycle matches,
        /// FirstOrDefault returns null instead.
        /// </summary>
        public static async Task<FACE_Period> GetPeridoFactByCicloAsync
            (decimal idCiclo, DapperContext context)
        {
            FACE_Period ret = new FACE_Period();
            using (DapperContext dpCx = context.Clone())
            {
                try
                {
                    var cmd = " select DatFechaDesde as StartDate " +
                      " , DatFechaHasta as EndDate " +
                      "     from Merlin_Ciclos " +
                      "     where NumClaveCiclo = @NumClaveCiclo ";

                    ret = (await dpCx.QueryAsync<FACE_Period>(cmd, new { NumClaveCiclo = idCiclo })).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Period covered by the documents this one refers to through StrIdDocumentoreferencia on
        /// its lines: the earliest and latest DatFechaDocumento among them. Because the query
        /// aggregates, it returns one row even when nothing matches, with both values null. Errors
        /// are recorded as in GetPeridoFactByCicloAsync.
        /// </summary>
        public static async Task<FACE_Period> GetPeridoFactByDocIdAsync
            (string idDoc, DapperContext context)
        {
            FACE_Period ret = new FACE_Period();
            using (DapperContext dpCx = context.Clone())
            {
                try
                {
                    var cmd = " select max(DatFechaDocumento) as EndDate " +
                        ", min(DatFechaDocumento) as StartDate \n" +
                        "     from Merlin_MovimientoDocumentosFacturacion_Enc \n" +
                        "     where StrIdDocumento in ( \n" +
                        "         select distinct StrIdDocumentoreferencia \n" +
                        "             from Merlin_Movimientos \n" +
                        "             where StrIdDocumento = @StrIdDocumento) \n";

                    ret = (await dpCx.QueryAsync<FACE_Period>(cmd, new { StrIdDocumento = idDoc })).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Replaces any earlier state with a new EstadoProceso holding only this exception, so only
        /// the latest failure from the methods that call it remains; UpdateQueueStatus appends
        /// instead.
        /// </summary>
        private static void SetEstadoUltimaOperacion(Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex,
                TipoInconsistencia.Error,
                GrupoInconsistencias.CodigoG);
        }

        /// <summary>
        /// Returns the send-control row for a year and document kind, and creates it on first use.
        /// Example: on the first request for a given year, no row matches, so a row is built with
        /// Id set to the enum's numeric value, TipoDocumentoFace set to its name and
        /// IdDeEnvioActual 0, then inserted and returned. If the insert throws, the error is
        /// recorded and the built object is still returned.
        /// </summary>
        public static async Task<EvvaRex_FACE_SendControl> GetIdEnvioByTipoDocAsync
            (int year, FaceTipoDocumentoEnvio tipoDocumentoEnvio, DapperContext context)
        {
            EvvaRex_FACE_SendControl ret = new EvvaRex_FACE_SendControl();
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                try
                {
                    // TipoDocumentoFace is matched against the enum's name, not its number.
                    var cmd = "select * from EvvaRex_FACE_SendControl " +
                        " where Anio = @Anio " +
                        " and TipoDocumentoFace = @TipoDocumentoFace ";
                    ret = (await dpCx.QueryAsync<EvvaRex_FACE_SendControl>(cmd,
                        new { Anio = year, TipoDocumentoFace = tipoDocumentoEnvio.ToString().Trim() })).FirstOrDefault();
                    if (ret == null)
                    {
                        ret = new EvvaRex_FACE_SendControl { Id = (int)tipoDocumentoEnvio, Anio = year, TipoDocumentoFace = tipoDocumentoEnvio.ToString(), IdDeEnvioActual = 0 };
                        await dpCx.InsertAsync<EvvaRex_FACE_SendControl>(ret);
                        // The current send id stays at zero, as stored in the new row.
                    }
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns every test set when setId is null, empty or whitespace, and otherwise only the
        /// set with that Id. On an exception the error is recorded and the empty list created at
        /// the start is returned.
        /// </summary>
        public static async Task<List<EvvaRex_FACE_SetPruebas>> GetTestSets(DapperContext context, string setId)
        {
            List<EvvaRex_FACE_SetPruebas> ret = new List<EvvaRex_FACE_SetPruebas>();
            using (DapperContext dpCx = context.Clone())
            {
                try
                {
                    Query query = dpCx.Select<EvvaRex_FACE_SetPruebas>();
                    if (!setId.IsNullOrEmptyOrWhiteSpace())
                        query = query.Where<EvvaRex_FACE_SetPruebas>(x => x.Id == setId);
                    ret = await query.ToListAsync<EvvaRex_FACE_SetPruebas>();
                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }
            return ret;
        }

        public static async Task<List<EvvaRex_FACE_SendQueue>> GetRegistroEnvioAsync(List<string> documentos, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                var cmd = "select * " +
                    "   from EvvaRex_FACE_SendQueue with(nolock) " +
                    "    where StrIdDocumento in @StrIdDocumentos ";
                var lstDocsQ = (await dpCx.Cx.QueryAsync<EvvaRex_FACE_SendQueue>(cmd,
                    new { StrIdDocumentos = documentos ?? new List<string>() })).ToList();
                return lstDocsQ;
            }
        }

        /// <summary>
        /// Sets EstadoEnvio for each document inside one transaction opened on this clone. Each
        /// update sends a queue object holding only StrIdDocumento and the new state, and passes
        /// only EstadoEnvio's member name as fields. Any failure, including a null list, records
        /// the error in EstadoUltimaOperacion and rolls back; nothing is thrown to the caller.
        /// </summary>
        public static async Task UpdateQueueStatus(List<string> documentos, FaceSendState state, DapperContext context)
        {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
                // The connection is opened before BeginTransaction is called on it.
                dpCx.Cx.Open();
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        foreach (var doc in documentos)
                        {
                            var queue = new EvvaRex_FACE_SendQueue() { StrIdDocumento = doc, EstadoEnvio = (int)state };
                            await dpCx.UpdateAsync(queue, fields: queue.GetMemberNames(g => g.EstadoEnvio));
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Creates the state only when absent, then appends, so earlier
                        // inconsistencies are kept.
                        if (EstadoUltimaOperacion == null)
                            EstadoUltimaOperacion = new EstadoProceso();
                        EstadoUltimaOperacion.AddInconsistencia("", "", ex,
                            TipoInconsistencia.Error,
                            GrupoInconsistencias.CodigoG);
                        transaction.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// Send-queue rows that belong to one test set; exceptions propagate to the caller.
        /// </summary>
        public static async Task<List<EvvaRex_FACE_SendQueue>> GetSetPruebasFilesAsync
            (string setId, DapperContext context)
        {
            using (DapperContext dPcx = context.CloneOrDefault())
            {
                var cmd = "select * " +
                    "   from EvvaRex_FACE_SendQueue " +
                    "   where SetPruebasId = @SetPruebasId ";
                return (await dPcx.Cx.QueryAsync<EvvaRex_FACE_SendQueue>(cmd, new { SetPruebasId = setId })).ToList();
            }
        }

        /// <summary>
        /// Maps the document's module to the cash-movement nature used as a filter:
        /// MovCaja_StrTipoMovimiento "I" gives "D" and "O" gives "C". Any other value, or a module
        /// missing from the cache, gives null, which GetMovCajaScriptPart turns into an empty cash
        /// result set.
        /// </summary>
        private static async Task<string> GetNaturalezaCajaAnulAsync(string idDocumento, DapperContext context)
        {
            Modules modul = await EngineFuncs.GetModuleIdByDocAsync(idDocumento, context);
            Merlin_Modulos modulo = await Cache.GetAsync<Merlin_Modulos>((int)modul, context);
            switch (modulo?.MovCaja_StrTipoMovimiento)
            {
                case "I":
                    return "D";
                case "O":
                    return "C";
                default:
                    return null;
            }
        }
    }
}
