/*
 * Loads a billing document's data and the related catalogue rows with Dapper, and reads and writes
 * the send-control, test-set and send-queue tables. Each loader joins several SELECT scripts from
 * the private builders into one batch and runs it with QueryMultipleAsync. It then reads the
 * result sets back in the same order the scripts were appended. GetInfoComunDocumento and
 * GetInfoComunCiclo return the shared catalogue data for one document or one billing cycle, and
 * GetFaceInfoByIdAsync reuses or fetches that object before adding the document's own rows,
 * company, geo locations and company tags. Methods with a catch block record failures in the
 * static EstadoUltimaOperacion and return their default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Helpers;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;

namespace EvvaRex.Modelos.DataRepository
{
    public static class FACERepository
    {
        /// <summary>
        /// Goes at the start of the per-document batches so the SELECTs after it in the same batch
        /// read without waiting on locks; it produces no result set, so no ReadAsync matches it.
        /// </summary>
        static string SetIsolationLevel()
        {
            string cmd = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED; \n";
            return cmd;
        }

        /// <summary>
        /// Header row of the document; GetFaceInfoByIdAsync keeps only its first row as
        /// EncabezadoDoc.
        /// </summary>
        static string GetEncabezadoDocScriptPart()
        {
            string cmd = @"select * 
   from Merlin_MovimientoDocumentosFacturacion_Enc  
   where StrIdDocumento = @StrIdDocumento 
";
            return cmd;
        }

        /// <summary>
        /// Looks up both the document currency and the local currency; when both ids are equal the
        /// document yields one row, otherwise two.
        /// </summary>
        static string GetMonedasScriptPart()
        {
            string cmd = @"select distinct * 
   from Merlin_Monedas  
   where IntIdMoneda in (  select IntIdMoneda 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento  
                           union  
                           select IntIdMonedaLocal 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento) 
";
            return cmd;
        }

        /// <summary>
        /// Contracts used on the header as contract, ship-to and seller; UNION removes repeated
        /// ids, so a contract used in two roles comes back once.
        /// </summary>
        static string GetTercerosScriptPart()
        {
            string cmd = @"select * 
   from Merlin_Contratos  
   where NumIdContrato in (select NumIdContrato 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento 
                           union 
                           select NumIdContratoShipTo 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento 
                           union 
                           select NumIdTerceroVendedor 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento)	
";
            return cmd;
        }

        static string GetDetalleScriptPart()
        {
            string cmd = @"select * 
   from Merlin_Movimientos  
   where StrIdDocumento = @StrIdDocumento 
";
            return cmd;
        }

        static string GetImpuestosScriptPart()
        {
            string cmd = @"select * 
   from Merlin_Movimientos_Impuestos  
   where StrIdDocumento = @StrIdDocumento 
";
            return cmd;
        }

        /// <summary>
        /// Tag rows with IdTipoEntidad = 1 whose entity id is a concept on this document, either a
        /// tax concept from the tax movements or a line concept; they become
        /// ClasificacionImpuestos.
        /// </summary>
        static string GetEtiquetasScriptPart()
        {
            string cmd = @"select * 
   from EvvaRex_Tags_EntidadesEtiquetadas with (nolock)
   where IdTipoEntidad = 1 and 
       IdEntidad in (select NumIdConcepto_Impuesto 
                               from Merlin_Movimientos_Impuestos with (nolock)
                               where StrIdDocumento = @StrIdDocumento 
                           union 
                           select NumIdConcepto 
                               from Merlin_Movimientos 
                               where StrIdDocumento = @StrIdDocumento) 
";
            return cmd;
        }

        /// <summary>
        /// Covers both line concepts and tax concepts, so Items holds every concept id that Detalle
        /// and Impuestos refer to.
        /// </summary>
        static string GetItemsScriptPart()
        {
            string cmd = @"select * 
   from Merlin_ConceptosFacturacion  
   where NumIdConcepto in (select distinct NumIdConcepto 
                               from Merlin_Movimientos  
                               where StrIdDocumento = @StrIdDocumento 
                           union 
                           select distinct NumIdConcepto_Impuesto  
                               from Merlin_Movimientos_Impuestos  
                               where StrIdDocumento = @StrIdDocumento ) 
";
            return cmd;
        }

        /// <summary>
        /// Unlike GetItemsScriptPart, only line concepts are looked up, so tax concepts get no
        /// export info rows.
        /// </summary>
        static string GetInfoExportItemsScriptPart()
        {
            string cmd = @"select * 
   from Merlin_ConceptosFacturacion_InfoExportaciones
   where NumIdConcepto in 
       (
           select Distinct NumIdConcepto 
               from Merlin_Movimientos 
               where StrIdDocumento = @StrIdDocumento 
       ) 
";
            return cmd;
        }

        static string GetUnidadesMedidaScriptPart()
        {
            string cmd = @"select * 
   from Merlin_UnidadesDeMedida  
   where IntIdUM in (select distinct IntIdUM 
                       from Merlin_Movimientos  
                       where StrIdDocumento = @StrIdDocumento) 
";
            return cmd;
        }

        static string GetTiposDocumentoScriptPart()
        {
            string cmd = @"select * 
   from Merlin_TiposDocumentos  
   where IntIdDocumento in (select IntIdDocumento 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento) 
";
            return cmd;
        }

        /// <summary>
        /// Resolution of the header; GetFaceInfoByIdAsync later finds it in InfoComun by
        /// IntIdResolucion.
        /// </summary>
        static string GetResolucionesScriptPart()
        {
            string cmd = @"select * 
   from Merlin_TiposDocumentos_Resoluciones  
   where IntIdResolucion in (select IntIdResolucion 
                               from Merlin_MovimientoDocumentosFacturacion_Enc  
                               where StrIdDocumento = @StrIdDocumento) 
";
            return cmd;
        }

        /// <summary>
        /// Identification types of every contract in the three header roles. The UNION also adds
        /// the type whose id dbo.Gep('IntIdTipoIdentificacion') returns, so that type is present
        /// even when no party uses it.
        /// </summary>
        static string GetTiposIdentificScriptPart()
        {
            string cmd = @"select * 
   from Merlin_Terceros_Tipos_De_Identificacion
   where IntIdTipoIdentificacion in 
                               ( 
                                   select distinct IntIdTipoIdentificacion
                                       from Merlin_Contratos 
                                       where NumIdContrato in( 
                                                               select NumIdContrato 
                                                                   from Merlin_MovimientoDocumentosFacturacion_Enc  
                                                                   where StrIdDocumento = @StrIdDocumento 
                                                               union 
                                                               select NumIdContratoShipTo 
                                                                   from Merlin_MovimientoDocumentosFacturacion_Enc  
                                                                   where StrIdDocumento = @StrIdDocumento 
                                                               union 
                                                               select NumIdTerceroVendedor 
                                                                   from Merlin_MovimientoDocumentosFacturacion_Enc  
                                                                   where StrIdDocumento = @StrIdDocumento 
                                                              ) 
                                   union
                                   select dbo.Gep('IntIdTipoIdentificacion')
                               ) 
";
            return cmd;
        }

        /// <summary>
        /// Branch row for the header's IdSede; it is read with FirstOrDefault, so a header with no
        /// matching branch leaves InfoSede null.
        /// </summary>
        static string GetSedesScriptPart()
        {
            string cmd = @"select * 
   from EvvaRex_Sedes 
   where Id in ( 
                   Select IdSede 
                       from Merlin_MovimientoDocumentosFacturacion_Enc 
                       where StrIdDocumento = @StrIdDocumento 
               ) 
";
            return cmd;
        }

        /// <summary>
        /// Transactional concept of the header; only its first row is kept as ConceptoTrans.
        /// </summary>
        static string GetConceptosTransScriptPart()
        {
            string cmd = @"select * 
   from Merlin_ConceptosTransaccionales  
   where IntIdConceptoTransaccional in(select IntIdConceptoTransaccional 
                                           from Merlin_MovimientoDocumentosFacturacion_Enc  
                                           where StrIdDocumento = @StrIdDocumento) 
";
            return cmd;
        }

        /// <summary>
        /// Holds two SELECT statements and so yields two result sets: first the document's debit
        /// ('D') cash movements, then the tax types of the tax concepts on its tax movements. Both
        /// must be read, in this order, before the referenced-document set.
        /// </summary>
        static string GetMovCajaScriptPart()
        {
            string cmd = @"select * 
   from Merlin_Movimientos_Caja  
   where StrIdDocumento = @StrIdDocumento 
       and (StrIdCr_Db = 'D')  
" +
@"select * 
   from Merlin_ConceptosFacturacionTipoImpuesto  
   where IntIdTipoImpuesto in (select IntIdTipoImpuesto 
                                   from Merlin_ConceptosFacturacion  
                                   where NumIdConcepto in (select distinct NumIdConcepto_Impuesto
                                                               from Merlin_Movimientos_Impuestos with (nolock)
                                                               where StrIdDocumento = @StrIdDocumento) 
                               ) 
";
            return cmd;
        }

        /// <summary>
        /// Appended last so the session goes back to READ COMMITTED after the batch rather than
        /// keeping the READ UNCOMMITTED level set at its start.
        /// </summary>
        static string ResetSetIsolationLevel()
        {
            return " SET TRANSACTION ISOLATION LEVEL READ COMMITTED; ";
        }

        /// <summary>
        /// Static, so one value is shared by every caller. The methods that catch database errors
        /// return their default value, and this property is where the failure can be seen.
        /// </summary>
        public static EstadoProceso EstadoUltimaOperacion { get; set; }

        /// <summary>
        /// Builds the shared catalogue data for every document in billing cycle idCiclo. Seven
        /// scripts run in one batch, and seven ReadAsync calls take the sets in the order the
        /// scripts were joined, so moving a script requires moving its read. Unlike
        /// GetInfoComunDocumento, no isolation level is set and identification types are not
        /// filtered.
        /// </summary>
        public static async Task<FACEDocInfoComun> GetInfoComunCiclo(decimal idCiclo, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                string cmd = GetItemsCicloScriptPart() +
                             GetUdsMedCicloScriptPart() +
                             GetInfoExportCicloScriptPart() +
                             GetTiposDocCicloScriptPart() +
                             GetResolucionesCicloScriptPart() +
                             GetMonedasCicloScriptPart() +
                             GetTiposIdentificacion();

                // The cycle id is bound to @IdCicloFacturaESP, the only parameter these cycle
                // scripts use.
                var reader = await dpCx.QueryMultipleAsync(cmd, new { IdCicloFacturaESP = idCiclo });
                var infoComun = new FACEDocInfoComun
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
        /// Concepts on any movement line of any header in the cycle; unlike GetItemsScriptPart, tax
        /// concepts are not added.
        /// </summary>
        static string GetItemsCicloScriptPart()
        {
            string cmd = @"select * 
   from Merlin_ConceptosFacturacion 
   where NumIdConcepto in 
   ( 
       select distinct NumIdConcepto 
           from Merlin_Movimientos 
       where StrIdDocumento in ( 
                                   select distinct StrIdDocumento 
                                       From Merlin_MovimientoDocumentosFacturacion_Enc 
                                       where IdCicloFacturaESP = @IdCicloFacturaESP) 
                               ) 
";
            return cmd;
        }

        /// <summary>
        /// Units of measure used by the lines of any document in the cycle.
        /// </summary>
        static string GetUdsMedCicloScriptPart()
        {
            string cmd = @"select * 
   from Merlin_UnidadesDeMedida 
   where IntIdUM in 
   ( 
       select distinct IntIdUM 
           from Merlin_Movimientos 
           where StrIdDocumento in ( 
                                       select distinct StrIdDocumento 
                                           From Merlin_MovimientoDocumentosFacturacion_Enc 
                                           where IdCicloFacturaESP = @IdCicloFacturaESP) 
   ) 
";
            return cmd;
        }

        static string GetInfoExportCicloScriptPart()
        {
            string cmd = @"select * 
   from Merlin_ConceptosFacturacion_InfoExportaciones 
   where NumIdConcepto in  
       ( select distinct NumIdConcepto 
           from Merlin_Movimientos 
           where StrIdDocumento in ( select distinct StrIdDocumento 
                                       From Merlin_MovimientoDocumentosFacturacion_Enc 
                                       where IdCicloFacturaESP = @IdCicloFacturaESP) 
       )" ;
            return cmd;
        }

        static string GetTiposDocCicloScriptPart()
        {
            string cmd = @"select * 
   from Merlin_TiposDocumentos 
   where IntIdDocumento in ( 
       select distinct IntIdDocumento 
           From Merlin_MovimientoDocumentosFacturacion_Enc 
           where IdCicloFacturaESP = @IdCicloFacturaESP 
) 
";
            return cmd;
        }

        /// <summary>
        /// Resolutions referenced by the cycle's headers; IN ignores repeated ids, so each
        /// resolution is returned once.
        /// </summary>
        static string GetResolucionesCicloScriptPart()
        {
            string cmd = @"select * 
   from Merlin_TiposDocumentos_Resoluciones 
   where IntIdResolucion in (select IntIdResolucion 
                               from Merlin_MovimientoDocumentosFacturacion_Enc 
                               where IdCicloFacturaESP = @IdCicloFacturaESP) 
";
            return cmd;
        }

        /// <summary>
        /// Currencies of the cycle's headers (the document currency only, not the local one),
        /// joined with the currency whose id is dbo.Gep('IntIdMoneda') cast to int. UNION drops the
        /// repeated row when that currency is already used in the cycle.
        /// </summary>
        static string GetMonedasCicloScriptPart()
        {
            string cmd = @"select * 
   from Merlin_Monedas 
   where IntIdMoneda in (select distinct IntIdmoneda 
                               from Merlin_MovimientoDocumentosFacturacion_Enc 
                               where IdCicloFacturaESP = @IdCicloFacturaESP) 
" +
@"union 
select * 
   from Merlin_Monedas 
   where IntIdMoneda = cast(dbo.Gep('IntIdMoneda') as int) 
";
            return cmd;
            
        }

        /// <summary>
        /// Has no filter and returns every identification type, so the cycle result does not depend
        /// on which parties appear.
        /// </summary>
        static string GetTiposIdentificacion()
        {
            string cmd = @"select * 
   from Merlin_Terceros_Tipos_De_Identificacion 
";
            return cmd;
        }

        /// <summary>
        /// Per-document counterpart of GetInfoComunCiclo. It reads the same seven result sets in
        /// the same order into FACEDocInfoComun, with the isolation statements around them
        /// producing no sets.
        /// </summary>
        public static async Task<FACEDocInfoComun> GetInfoComunDocumento(string idDocumento, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                string cmd = SetIsolationLevel() +
                             GetItemsScriptPart() +
                             GetUnidadesMedidaScriptPart() +
                             GetInfoExportItemsScriptPart() +
                             GetTiposDocumentoScriptPart() +
                             GetResolucionesScriptPart() +
                             GetMonedasScriptPart() +
                             GetTiposIdentificScriptPart() + ResetSetIsolationLevel();


                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = idDocumento });
                var infoComun = new FACEDocInfoComun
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
        /// Assembles everything for one document. The batch is read strictly in append order:
        /// header, contracts, lines, taxes, tags, branch, transactional concept, cash movements,
        /// tax types, and the referenced document only when incluirDocReferencia is true. Company,
        /// resolution type, geo locations and company tags are then loaded by separate calls.
        /// </summary>
        public static async Task<FACEDocInfo> GetFaceInfoByIdAsync(string idDocumento, bool incluirDocReferencia, 
            FACEDocInfoComun infoComun, EvvaRexEntities context)
        {
            // A caller handling many documents can pass one infoComun, for example from
            // GetInfoComunCiclo, to skip the seven catalogue queries per document; null runs the
            // per-document query built from the same connection string.
            infoComun = infoComun ?? await GetInfoComunDocumento(idDocumento, Cx.DapperContextFromEfFactory(((DbContext)context).Database.Connection.ConnectionString));
            
            using (DbConnection dpCx = Cx.DapperCxFromEfFactory(((DbContext)context).Database.Connection.ConnectionString))
            {
                
                string cmd = SetIsolationLevel() +
                             GetEncabezadoDocScriptPart() +
                             GetTercerosScriptPart() +
                             GetDetalleScriptPart() +
                             GetImpuestosScriptPart() +
                             GetEtiquetasScriptPart() +
                             GetSedesScriptPart() +
                             GetConceptosTransScriptPart() +
                             GetMovCajaScriptPart() +
                             GetDocReferenciaScript(incluirDocReferencia) + ResetSetIsolationLevel();

                // The single parameter is bound to every @StrIdDocumento in the batch, subqueries
                // included.
                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = idDocumento });
                
                // EncabezadoDoc is null for an unknown id, and later lines read its fields
                // directly, so the document must exist.
                var info = new FACEDocInfo
                {
                    EncabezadoDoc = (await reader.ReadAsync(typeof(Merlin_MovimientoDocumentosFacturacion_Enc))).FirstOrDefault() as Merlin_MovimientoDocumentosFacturacion_Enc,
                    Terceros = (await reader.ReadAsync(typeof(Merlin_Contratos))).Cast<Merlin_Contratos>().ToList(),
                    Detalle = (await reader.ReadAsync(typeof(Merlin_Movimientos))).Cast<Merlin_Movimientos>().ToList(),
                    Impuestos = (await reader.ReadAsync(typeof(Merlin_Movimientos_Impuestos))).Cast<Merlin_Movimientos_Impuestos>().ToList(),
                    ClasificacionImpuestos = (await reader.ReadAsync(typeof(EvvaRex_Tags_EntidadesEtiquetadas))).Cast<EvvaRex_Tags_EntidadesEtiquetadas>().ToList(),
                    InfoSede = (await reader.ReadAsync(typeof(EvvaRex_Sedes))).Cast<EvvaRex_Sedes>().FirstOrDefault(),
                    ConceptoTrans = (await reader.ReadAsync(typeof(Merlin_ConceptosTransaccionales))).Cast<Merlin_ConceptosTransaccionales>().FirstOrDefault(),
                    MovCaja = (await reader.ReadAsync(typeof(Merlin_Movimientos_Caja))).Cast<Merlin_Movimientos_Caja>().ToList(),
                    TiposDeImpuestos = (await reader.ReadAsync(typeof(Merlin_ConceptosFacturacionTipoImpuesto))).Cast<Merlin_ConceptosFacturacionTipoImpuesto>().ToList()
                };

                var m = info;
                // The referenced-document set exists only when GetDocReferenciaScript added its
                // SELECT. Reading it under the same flag keeps reader and batch aligned, and false
                // gives an empty FACE_DocumentoReferencia rather than null.
                m.DocumentoReferencia = incluirDocReferencia ? 
                    (await reader.ReadAsync(typeof(FACE_DocumentoReferencia))).Cast<FACE_DocumentoReferencia>().FirstOrDefault() :
                     new FACE_DocumentoReferencia();

                // Company data comes from the cache under key "0", not from this batch.
                info.Empresa = await Helpers.Cache.Get<FACE_InfoEmpresa>("0", Cx.DapperContextFromEfFactory(((DbContext)context).Database.Connection.ConnectionString));
                info.InfoComun = infoComun;
                // The resolution is looked up in InfoComun, so a shared infoComun passed in must
                // contain this document's resolution. Otherwise res is null and TipoResolucion
                // stays unset.
                var res = info.InfoComun.Resoluciones.Where(x => x.IntIdResolucion == info.EncabezadoDoc.IntIdResolucion).FirstOrDefault();

                if (res != null)
                {
                    cmd = @"select *
                        from Merlin_TiposDocumentos_TiposDeResoluciones 
                    where Id = @Id ";
                    var r = info;
                    // The resolution's TipoResolucion is matched against Id in
                    // Merlin_TiposDocumentos_TiposDeResoluciones; no match leaves TipoResolucion
                    // null.
                    var t = await dpCx.QueryAsync<Merlin_TiposDocumentos_TiposDeResoluciones>(cmd, new { Id = res.TipoResolucion });
                    r.TipoResolucion = t.FirstOrDefault();
                }

                // Geo codes to resolve are the distinct party codes, followed by the company,
                // branch and trimmed incoterm codes added after Distinct. For example, a party and
                // the company sharing one code put that code in the list twice.
                var geo = info.Terceros.Select(s => s.StrCodigoGeo).Distinct().ToList();
                geo.Add(info.Empresa.StrCodigoGeo);

                if (info.InfoSede != null)
                    geo.Add(info.InfoSede.CodigoGeo);

                if (info.EncabezadoDoc.StrCodigoGeoIncoterm != null)
                    geo.Add(info.EncabezadoDoc.StrCodigoGeoIncoterm.Trim());

                info.GeoUbicaciones = await GeoRepository.GetByCodeAsync(geo, context);
                
                // Each of the five tag groups is read for the company's IntIdEmpresa and flattened
                // with the same StringListToString arguments into one string field of
                // info.Empresa.
                using (var context1 = Cx.DapperContextFromEfFactory(((DbContext)context).Database.Connection.ConnectionString))
                {
                    var empresa = new Merlin_ParametrosEmpresa() { IntIdEmpresa = info.Empresa.IntIdEmpresa };
                    info.Empresa.FACE_ResponsabilidadFiscal = (await empresa.GetTagCodesByGroup(EvvaRexTagsGroups.ResponsabilidadesFiscales, context1)).StringListToString(false, "'", ";");
                    info.Empresa.FACE_Regimen = (await empresa.GetTagCodesByGroup(EvvaRexTagsGroups.Regimenes, context1)).StringListToString(false, "'", ";");
                    info.Empresa.FACE_ActividadesEconomicas = (await empresa.GetTagCodesByGroup(EvvaRexTagsGroups.FACEActividadesEconomicas, context1)).StringListToString(false, "'", ";");
                    info.Empresa.FACE_RegimenFiscal = (await empresa.GetTagCodesByGroup(EvvaRexTagsGroups.FACERegimenesFiscales, context1)).StringListToString(false, "'", ";");
                    info.Empresa.FACE_TipoPersona = (await empresa.GetTagCodesByGroup(EvvaRexTagsGroups.FacePersonType, context1)).StringListToString(false, "'", ";");
                }
          
                return info;
            }
        }
        
        /// <summary>
        /// Returns an empty string when incluirDocReferencia is false, so the batch then has no
        /// referenced-document set. When true, it selects id, prefix, number, UUID and date of the
        /// documents named in StrIdDocumentoCruce on this document's lines, matching document types
        /// on both company and document type.
        /// </summary>
        static string GetDocReferenciaScript(bool incluirDocReferencia)
        {
            string cmd = incluirDocReferencia ? @" SELECT E.StrIdDocumento, Td.StrPrefijoDocumento, E.NumDocumentonumero, E.FaceUUID ,
                                        E.DatFechaDocumento
                                        FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E INNER JOIN 
                                        Merlin_TiposDocumentos AS Td ON E.IntIdEmpresa = Td.IntIdEmpresa AND E.IntIdDocumento = Td.IntIdDocumento
                                        WHERE(E.StrIdDocumento 
                                            in (select distinct StrIdDocumentoCruce
                                                from Merlin_Movimientos
                                                where StrIdDocumento = @StrIdDocumento)
		                                    ) " : string.Empty;
            return cmd;
        }



        /// <summary>
        /// Reads the start and end dates of cycle idCiclo. A found cycle gives its dates, and no
        /// matching row gives null from FirstOrDefault. A database error gives the empty
        /// FACE_Period created first and stores the error in EstadoUltimaOperacion.
        /// </summary>
        public static async Task<FACE_Period> GetPeridoFactByCicloAsync(decimal idCiclo, EvvaRexEntities context)
        {
            var ret = new FACE_Period();

            
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                
                try
                {
                    string cmd = @" select DatFechaDesde as StartDate  , DatFechaHasta as EndDate
                                    from Merlin_Ciclos
                                    where NumClaveCiclo = @NumClaveCiclo ";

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
        /// The period spans the earliest and latest DatFechaDocumento of the documents named in
        /// StrIdDocumentoreferencia on this document's lines. With references dated the 3rd, 10th
        /// and 28th of a month, StartDate is the 3rd and EndDate the 28th. The aggregate always
        /// returns one row, with NULL dates when there are no references.
        /// </summary>
        public static async Task<FACE_Period> GetPeridoFactByDocIdAsync(string idDoc, EvvaRexEntities context)
        {
            var ret = new FACE_Period();
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                try
                {
                    string cmd = @" select max(DatFechaDocumento) as EndDate , min(DatFechaDocumento) as StartDate 
     from Merlin_MovimientoDocumentosFacturacion_Enc 
     where StrIdDocumento in ( 
         select distinct StrIdDocumentoreferencia 
             from Merlin_Movimientos 
             where StrIdDocumento = @StrIdDocumento) 
";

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
        /// Returns every tag in a group that contains the tag Tags.FACEIncoterms.FaceElemento; this
        /// method does not catch exceptions.
        /// </summary>
        public static List<EvvaRex_Tags> GetUblObjectsAsync(EvvaRexEntities context)
        {

            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = @"select *
                                    from EvvaRex_Tags
                                where IdGrupoTag in (select IdGrupoTag 
                                                        from Evvarex_GrupoTag 
                                                        where IdTag = @IdTag ) ";

                return dpCx.Query<EvvaRex_Tags>(cmd,
                    new {IdTag = Tags.FACEIncoterms.FaceElemento}).ToList();
            }
        }

        /// <summary>
        /// Replaces the shared state with a new EstadoProceso that holds only this database error,
        /// so an error recorded earlier is dropped; UpdateQueueStatus adds to the existing state
        /// instead.
        /// </summary>
        static void SetEstadoUltimaOperacion(System.Exception ex)
        {
            EstadoUltimaOperacion = new EstadoProceso();
            EstadoUltimaOperacion.AddInconsistencia("", "", ex,
                            TipoInconsistencia.Error, GrupoInconsistencias.BaseDeDatos);
        }

        /// <summary>
        /// Devuelve el registro de control de envíos de un tipo de documento para el año indicado.
        /// Si el registro no existía lo crea y devuelve el id del envío.
        /// </summary>
        public static async Task<EvvaRex_FACE_SendControl> GetIdEnvioByTipoDocAsync(int year,
            FaceTipoDocumentoEnvio tipoDocumentoEnvio,
            DapperContext context)
        {
            // Returned unchanged when the lookup query itself throws.
            var ret = new EvvaRex_FACE_SendControl();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    // Rows are keyed by year and enum name, trimmed for the lookup. The inserted
                    // row stores the enum name untrimmed, the enum's integer value as Id and zero
                    // as IdDeEnvioActual.
                    var cmd = $@"select * from EvvaRex_FACE_SendControl 
 where Anio = @Anio 
 and TipoDocumentoFace = @TipoDocumentoFace ";
                    ret = (await dpCx.QueryAsync<EvvaRex_FACE_SendControl>(cmd,
                        new { Anio = year, TipoDocumentoFace = tipoDocumentoEnvio.ToString().Trim() })).FirstOrDefault();
                    if (ret == null)
                    {
                        ret = new EvvaRex_FACE_SendControl()
                        {
                            Id = (int) tipoDocumentoEnvio,
                            Anio = year,
                            TipoDocumentoFace = tipoDocumentoEnvio.ToString(),
                            IdDeEnvioActual = Decimal.Zero,
                        };
                        long? id = await dpCx.InsertAsync(ret);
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
        /// Reads every test set, or only the one whose Id is setId; a database error leaves the
        /// empty list and sets EstadoUltimaOperacion.
        /// </summary>
        public static async Task<List<EvvaRex_FACE_SetPruebas>> GetTestSets(
            DapperContext context, string setId)
        {
            var ret = new List<EvvaRex_FACE_SetPruebas>();

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                try
                {
                    var cmd = $@"select * 
 from EvvaRex_FACE_SetPruebas ";
                    // A null, empty or blank setId drops the filter and returns every test set;
                    // the Id parameter is still passed but unused in that case.
                    cmd += setId.IsNullOrEmptyOrWhiteSpace() ? string.Empty : " where Id = @Id ";
                    
                    ret = (await dpCx.Cx.QueryAsync<EvvaRex_FACE_SetPruebas>(cmd,
                        new { Id = setId })).ToList();

                }
                catch (Exception ex)
                {
                    SetEstadoUltimaOperacion(ex);
                }
            }

            return ret;
        }

        public static async Task<List<EvvaRex_FACE_SendQueue>> GetRegistroEnvioAsync(List<string> documentos,
            DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                string cmd = @"select *
    from EvvaRex_FACE_SendQueue with(nolock) 
    where StrIdDocumento in @Documentos ";

                List<EvvaRex_FACE_SendQueue> lstDocsQ = (await dpCx.Cx.QueryAsync<EvvaRex_FACE_SendQueue>(cmd,
                    new { Documentos = documentos ?? new List<string>() })).ToList();
                return lstDocsQ;
            }

            
        }

        /// <summary>
        /// Sets EstadoEnvio to state for each listed document in one transaction, so all updates
        /// commit together or none do. For example, if the update for the second of two documents
        /// throws, the first is rolled back too. The error is added to EstadoUltimaOperacion and
        /// not rethrown.
        /// </summary>
        public static async Task UpdateQueueStatus(List<string> documentos, FaceSendState state, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                dpCx.Cx.Open();
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        foreach (var doc in documentos)
                        {
                            // The entity carries only StrIdDocumento and the new EstadoEnvio, and
                            // the member list passed to UpdateAsync names only EstadoEnvio.
                            var queue = new EvvaRex_FACE_SendQueue
                            {
                                StrIdDocumento = doc,
                                EstadoEnvio = (int) state
                            };
                            await dpCx.UpdateAsync(queue, queue.GetMemberNames(g => g.EstadoEnvio));
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // A null documentos list also ends here, because the foreach throws inside
                        // the try.
                        EstadoUltimaOperacion = EstadoUltimaOperacion ?? new EstadoProceso();
                        EstadoUltimaOperacion.AddInconsistencia("", "", ex,
                            TipoInconsistencia.Error, GrupoInconsistencias.BaseDeDatos);
                        transaction.Rollback();
                    }
                }
            }

            
        }

        /// <summary>
        /// Send-queue rows tagged with test set setId. Unlike GetTestSets, a blank setId is not
        /// treated as "all", and a null one compares as SQL NULL and matches no rows.
        /// </summary>
        public static async Task<List<EvvaRex_FACE_SendQueue>> GetSetPruebasFilesAsync(string setId,
            DapperContext context)
        {
            using (var dPcx = Cx.CloneOrDefault(context))
            {
                string cmd = @" select *
    from EvvaRex_FACE_SendQueue 
    where SetPruebasId = @SetPruebasId ";

                return (await dPcx.Cx.QueryAsync<EvvaRex_FACE_SendQueue>(cmd, new { SetPruebasId = setId })).ToList();
            }
                

        }
    }
}
