/*
 * Keeps an in-process, type-and-key cache of rows read with Dapper, plus a separate list of
 * company parameters read one column at a time. CleanCache builds the registry (Cacheables), which
 * maps each cacheable type to the SQL that loads it or to a delegate, and empties both caches. The
 * Get overloads all turn their key into a CacheHelperParms and reach the single-parms Get, which
 * checks CacheInfo, runs the registered query on a miss and stores the first row. GetParm chooses
 * between flex parameters, cached as rows, and static parameters, cached in StaticParms. CacheLock
 * guards every list access, but no lock is held across an await.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using System.Data;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Engine;
using static EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.BussinessObjects.Engine;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Static state shared by every caller in the process; nothing here expires entries, so data
    /// stays until forceUpdate, AddToCache or CleanCache replaces it.
    /// </summary>
    public static class Cache
    {
        /// <summary>
        /// Company parameters read as single columns of Merlin_ParametrosEmpresa, keyed by Name;
        /// GetStaticParm keeps at most one entry per name.
        /// </summary>
        private static List<ParametroEmpresa> StaticParms { get; set; } = new List<ParametroEmpresa>();
        /// <summary>
        /// Guards Cacheables lookups' companion lists CacheInfo and StaticParms; queries and
        /// delegates run outside it, since C# does not allow await inside a lock.
        /// </summary>
        private static readonly object CacheLock = new object();
        /// <summary>
        /// CleanCache both creates the lists and fills the registry, so any Get is ready from the
        /// first use of the class.
        /// </summary>
        static Cache()
        {
            CleanCache();
        }

        private static List<CacheObject> Cacheables { get; set; }
        /// <summary>
        /// Cached results, one holder per type and key string; a null row is stored too, so a
        /// missing record is not queried again.
        /// </summary>
        private static List<CacheHolder> CacheInfo { get; set; }
        /// <summary>
        /// When set, the next Get call rebuilds the registry and drops all cached data; CleanCache
        /// sets it back to false.
        /// </summary>
        public static bool LimpiarCache { get; set; }
        public static void CleanCache()
        {
            // Several queries (FACE_InfoEmpresa, InfoEmpresa, PosPrintingInfo, EmailSettings)
            // ignore @Key and read company-wide values, so the key only names the cache slot.
            // ArgsImpuestoEmpresaModulo needs Key2 as well, and Merlin_Ciclos matches the period
            // whose date range contains Key. EngineDocument has neither query nor delegate, and
            // DnaObject is loaded through its GetAction.
            Cacheables = new List<CacheObject> {
                new CacheObject{ Tipo = typeof(Merlin_Plantillas), Query = @"select *  
	from Merlin_Plantillas 
	Where NumIdPlantilla = @Key " } ,
                new CacheObject{ Tipo = typeof(UbicacionesPorTipo), Query = @"select StrTipoUbicacion , count(*) as AforoDiario 
	from Merlin_vw_br_Mesas 
	Where StrTipoUbicacion = @Key 
	group by StrTipoUbicacion " } ,
                new CacheObject{ Tipo = typeof(FACE_InfoEmpresa), Query = @"select dbo.gep('IntIdEmpresa') as IntIdEmpresa ,
   dbo.gep('Strtelefono') as Strtelefono , 
   dbo.gep('Stremail') as Stremail , 
   dbo.gep('StrCodigoGeo') as StrCodigoGeo , 
   dbo.gep('FACE_NitEntidadControlGuvernamental') as FACE_NitEntidadControlGuvernamental, 
   dbo.gep('FACE_ValorUVT') as FACE_ValorUVT, 
   dbo.gep('FACE_CantUvtReportAdquirienteExportaciones') as FACE_CantUvtReportAdquirienteExportaciones, 
   dbo.gep('FACE_DigitoVerificacionNitEntidadControlGuv') FACE_DigitoVerificacionNitEntidadControlGuv, 
   dbo.gep('FACE_TipoDocControlGuvernamental') FACE_TipoDocControlGuvernamental, 
   dbo.gep('FACE_IdDelSoftware') FACE_IdDelSoftware, 
   dbo.gep('FACE_NombreDelSoftware') FACE_NombreDelSoftware, 
   dbo.gep('FACE_SoftwareProviderId') FACE_SoftwareProviderId, 
   dbo.gep('FACE_SoftwareProviderIdDv') FACE_SoftwareProviderIdDv, 
   dbo.gep('StrRazonSocial') StrRazonSocial, 
   dbo.gep('StrNit') StrNit, 
   dbo.gep('StrDireccion') StrDireccion, 
   dbo.gep('FACE_ZonaHoraria') FACE_ZonaHoraria, 
   dbo.gep('FACE_PostalZone') FACE_PostalZone, 
   dbo.gep('FACE_LanguageISO_639_1') FACE_LanguageISO_639_1, 
   dbo.gep('IntDigitoVerificacion') IntDigitoVerificacion, 
   dbo.gep('IntIdTipoIdentificacion') IntIdTipoIdentificacion, 
   dbo.gep('FACE_SoftwarePin') FACE_SoftwarePin , 
   dbo.gep('FACE_CustomizationID_TipoOperacion') FACE_CustomizationID_TipoOperacion , 
   dbo.gep('FACE_UrlBaseQrCodeHabilitacion') FACE_UrlBaseQrCodeHabilitacion , 
   dbo.gep('FACE_IdProveedorTecnologico') FACE_IdProveedorTecnologico , 
   dbo.gep('FACE_ZonaHoraria') FACE_ZonaHoraria , 
   dbo.gep('FACE_TipoDocumentoSoftwareProvider') FACE_TipoDocumentoSoftwareProvider , 
   dbo.gep('FACE_ActividadesEconomicas') FACE_ActividadesEconomicas , 
   dbo.gep('FACE_UrlBaseQrCode') FACE_UrlBaseQrCode , 
   dbo.gep('DireccionFiscal') DireccionFiscal , 
   dbo.gep('NombreComercial') NombreComercial , 
   dbo.gep('MobileLayoutUnderThisPixelAmount') MobileLayoutUnderThisPixelAmount 
" } ,
                new CacheObject{ Tipo = typeof(Merlin_MediosPago), Query = @"select *    from Merlin_MediosPago    where IntIdmedioPago = @Key " } ,
                new CacheObject{ Tipo = typeof(Merlin_cajas), Query = @"select *    from Merlin_cajas    where IntIdCaja = @Key " } ,
                new CacheObject{ Tipo = typeof(Merlin_vw_GeoUbicaciones_tres_Niveles), Query = @"select *    from Merlin_vw_GeoUbicaciones_tres_Niveles    where StrCodigoGeoNivel3 = @Key " } ,
                new CacheObject{ Tipo = typeof(Merlin_ParametrosEmpresa_Documentos_Informes), Query = @"select *    from Merlin_ParametrosEmpresa_Documentos_Informes    where IdReporte = @Key ", GetAction = null} ,
                new CacheObject{ Tipo = typeof(Merlin_parametrosempresa_Fechas), Query = @"select *    from Merlin_parametrosempresa_Fechas    where DatFecha = @Key ", GetAction = null} ,
                new CacheObject{ Tipo = typeof(Merlin_ConceptosFacturacionTipoImpuesto), Query = @"select *    from Merlin_ConceptosFacturacionTipoImpuesto    where IntIdTipoImpuesto = @Key ", GetAction = null} ,
                new CacheObject{ Tipo = typeof(Merlin_INV_TipoMovimiento), Query = @"select *    from Merlin_INV_TipoMovimiento    where IntIdMovimientoInv = @Key ", GetAction = null} ,
                new CacheObject{ Tipo = typeof(EngineDocument), Query = null, GetAction = null} ,
                new CacheObject{ Tipo = typeof(Merlin_INV_Bodegas), Query = @"select *    from Merlin_INV_Bodegas    where IntIdBodega = @Key " } ,
                new CacheObject{ Tipo = typeof(Merlin_ParametrosEmpresa_Estaciones), Query = @"select *    from Merlin_ParametrosEmpresa_Estaciones    where StrNombreEstacion = @Key " } ,
                new CacheObject{ Tipo = typeof(Merlin_parametrosEmpresa_Flex), Query = @"select StrNombreParametro , StrTipo , NumValue , BitValue , StrValue , DatValue    from Merlin_parametrosEmpresa_Flex with (nolock)    where StrNombreParametro = @Key " } ,
                new CacheObject{ Tipo = typeof(InfoTotalizarItem), Query = @"select NumIdConcepto, IntTipoEspecialItem , BitEsretencion, BitEsFlete    from Merlin_ConceptosFacturacion    where NumIdConcepto = @Key " } ,
                new CacheObject{ Tipo = typeof(InfoEmpresa), Query = @"select	IntIdEmpresa,    StrRazonSocial,    StrRazonSocial2,    StrNit,    IntIdMoneda,    IntIdTipoIdentificacion,    IntDigitoVerificacion,    StrDireccion,    Strtelefono,    StrEmail,    StrNombreGeografico ,    StrUbicacionGeografica,    StrCodigoGeo,    StrNombreBDatosArchivos,    dbo.gep('WebSite') as WebSite ,    dbo.gep('PlazoMaximoInstalacion') as PlazoMaximoInstalacion,    dbo.gep('MarcaEspecialFacturaESP') as MarcaEspecialFacturaESP,    dbo.gep('DiaCorteFacturacionESP') as DiaCorteFacturacionESP,    dbo.gep('StrLogoEmpresaIdArchivo') as StrLogoEmpresaIdArchivo,    dbo.gep('TwitterAccount') as TwitterAccount,    dbo.gep('FacebookAccount') as FacebookAccount,    dbo.gep('WhatsAppContactNumber') as WhatsAppNumber,    dbo.gep('ComentariosFactura') as ComentariosFactura,    dbo.Merlin_fn_MensajesUsuario(14) AS TextoTituloValor,    dbo.Merlin_fn_MensajesUsuario(13) AS TextoFactura,    dbo.gep('MobileLayoutUnderThisPixelAmount') MobileLayoutUnderThisPixelAmount, 
   dbo.gep('NoSugerirValorARecaudar') NoSugerirValorARecaudar 
from Merlin_VW_ParametrosEmpresa " } ,
                new CacheObject{ Tipo = typeof(PosPrintingInfo), Query = @"select IntIdEmpresa,    dbo.gep('PosPrintingPaperWidthChars') as PosPrintingPaperWidthChars,    dbo.gep('PosPrintingDecimalesMoneda') as PosPrintingDecimalesMoneda,    dbo.gep('PosPrintingMonedaLength') as PosPrintingMonedaLength,    dbo.gep('PosPrintingDecimalesCantidad') as PosPrintingDecimalesCantidad,    dbo.gep('PosPrintingCantidadLength') as PosPrintingCantidadLength,    dbo.gep('PosPrintingTitleFontSize') as PosPrintingTitleFontSize,    dbo.gep('PosPrintingSubTitleFontSize') as PosPrintingSubTitleFontSize,    dbo.gep('PosPrintingDetailFontSize') as PosPrintingDetailFontSize,    dbo.gep('PosInvoicePrintingMode') as PosInvoicePrintingMode,    dbo.gep('PosPrintingPrintRelatedMaterials') as PosPrintingPrintRelatedMaterials,    dbo.gep('PosPrintingSubFooterFontSize') as PosPrintingSubFooterFontSize,    dbo.gep('PosPrintingFeedLines') as PosPrintingFeedLines from Merlin_VW_ParametrosEmpresa " } ,
                new CacheObject{ Tipo = typeof(Merlin_TiposDocumentos), Query = @"select *    from Merlin_TiposDocumentos    where IntIdDocumento = @Key " } ,
                new CacheObject{ Tipo = typeof(DnaObject), Query = null, GetAction= CacheHelperExtensions.GetDnaAsync, FuncParmType = typeof(DnaElements)}  ,
                new CacheObject{ Tipo = typeof(Merlin_Modulos), Query = @"select * from Merlin_Modulos    where IntIdModulo = @Key " } ,
                new CacheObject{ Tipo = typeof(Merlin_UnidadesDeMedida), Query = @"select * from Merlin_UnidadesDeMedida    where IntIdUM = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_ParametrosEmpresa_x_Modulo), Query = @"select * from Merlin_ParametrosEmpresa_x_Modulo    where IntIdModulo = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_ParametrosEmpresa_CentrosDeCosto), Query = @"select * from Merlin_ParametrosEmpresa_CentrosDeCosto    where IntIdCentroDeCostos = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_Modulos_BehaviorsDetalle), Query = @"select * from Merlin_Modulos_BehaviorsDetalle    where IntIdModulo = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_ConceptosFacturacion), Query = @"select * from Merlin_ConceptosFacturacion    where NumIdConcepto = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_ConceptosTransaccionales), Query = @"select * from Merlin_ConceptosTransaccionales    where IntIdConceptoTransaccional = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_Monedas), Query = @"select * from Merlin_Monedas    where IntIdMoneda = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_TiposDocumentos_Resoluciones), Query = @"select * from Merlin_TiposDocumentos_Resoluciones    where IntIdResolucion = @Key " } ,
new CacheObject{ Tipo = typeof(Merlin_TiposDocumentos_TiposDeResoluciones), Query = @"select * from Merlin_TiposDocumentos_TiposDeResoluciones    where Id = @Key " } ,
new CacheObject{ Tipo = typeof(ArgsImpuestoEmpresaModulo), Query = @"SELECT Merlin_Modulos.DocMgr_ModoImpuestosVentasCompras,   dbo.gep('BitNoCalcularImpuestosSobreObsequios') AS BitNoCalcularImpuestosSobreObsequios, 
  dbo.gep('BitNoCalcImpuestosVentas') AS BitNoCalcImpuestosVentas, 
  dbo.gep('ImpoConsumoLicoresAfectaBaseIvaEnVentas') AS ImpoConsumoLicoresAfectaBaseIvaEnVentas, 
  dbo.gep('BitAsumirImpuestosObsequios') AS BitAsumirImpuestosObsequios, 
  Merlin_Monedas.IntPlazasDecimales, Merlin_Monedas.StrFuncionredondeo 
FROM Merlin_Modulos WITH(nolock) CROSS JOIN 
   Merlin_Monedas WITH(nolock) 
WHERE(Merlin_Modulos.IntIdModulo = @Key and IntIdMoneda = @Key2) 
"} ,
new CacheObject { Tipo = typeof(Merlin_Ciclos), Query = @"select *    from Merlin_Ciclos    where @Key between DatFechaDesde and DatFechaHasta "} ,
new CacheObject { Tipo = typeof(EmailSettings), Query = @"select	dbo.gep('StrSmtp_Server') as Host    ,   dbo.gep('StrSmtp_User') as SmtpUser    ,   dbo.gep('StrSmtp_Password') as SmtpPassword    ,   dbo.gep('StrSmtp_MailFrom') as SmtpSender    ,   dbo.gep('Smtp_EnableSSL') as EnableSSL    ,   dbo.gep('IntSmtp_Port') as Port "
                } 
            };

            // Replacing the lists, not clearing them, also resets anything a caller added with
            // AddToCache.
            CacheInfo = new List<CacheHolder>();
            StaticParms = new List<ParametroEmpresa>();
            LimpiarCache = false;
        }


        /// <summary>
        /// The key becomes its decimal text, so Get&lt;Merlin_cajas&gt;(7, ...) caches under "7",
        /// the same slot as the string "7".
        /// </summary>
        public static async Task<T> Get<T>(int key, DapperContext context, bool forceUpdate = false)
            => await Get<T>(key.ToString().Trim(), context, forceUpdate);

        /// <summary>
        /// A null key returns default without touching the cache or the database.
        /// </summary>
        public static async Task<T> Get<T>(int? key, DapperContext context, bool forceUpdate = false)
        {
            if (key == null) return default(T);
            return await Get<T>(key.ToString().Trim(), context, forceUpdate);
        }
        /// <summary>
        /// ToString uses the current culture, so the decimal separator in the key text follows that
        /// culture.
        /// </summary>
        public static async Task<T> Get<T>(decimal key, DapperContext context, bool forceUpdate = false)
            => await Get<T>(key.ToString("G0").Trim(), context, forceUpdate);

        /// <summary>
        /// For types loaded by a delegate instead of SQL: same lookup and forceUpdate rules as the
        /// query path, but the miss calls the registry entry's GetAction with the original key
        /// object, creds and context.
        /// </summary>
        public static async Task<T> GetNonDbObjectAsync<T>(object key, string creds, DapperContext context = null, bool forceUpdate = false)
        {
            var sKey = key.ToString().Trim();
            var tipo = typeof(T);
            CacheHolder myObject;
            lock (CacheLock)
            {
                // Hits need both the type and the trimmed key text to match.
                myObject = CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == sKey).FirstOrDefault();

                // forceUpdate discards the cached entry so the code below reloads and re-adds it.
                if (forceUpdate && myObject != null)
                {
                    CacheInfo.Remove(myObject);
                    myObject = null;
                }
            }

            // Convert.ChangeType returns the object itself when it is already of type T, and null
            // for a reference type T when the cached object is null.
            if (myObject != null)
                return (T)Convert.ChangeType(myObject.Object, tipo);

            var tmpObj = Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();

            // A type with no registry entry returns default and caches nothing.
            if (tmpObj != null)
            {
                var tmpV = await tmpObj.GetAction.Invoke(key, creds, context);

                // The delegate's result is cached even when it is null.
                lock (CacheLock)
                    CacheInfo.Add(new CacheHolder { Tipo = tipo, Key = sKey, Object = tmpV, CachedDate = DateTime.Now });
                return (T)tmpV;
            }
            return default(T);
        }

        /// <summary>
        /// Wraps the string as Key only; Key2 to Key4 stay null.
        /// </summary>
        public static async Task<T> Get<T>(string key, DapperContext context, bool forceUpdate = false)
        {
            return await Get<T>(new CacheHelperParms(key, null, null, null), context, forceUpdate);
        }

        /// <summary>
        /// Writes a parameter to the database, then refreshes any StaticParms copy. A name found in
        /// Merlin_parametrosEmpresa_Flex updates that row, in the value column chosen from its
        /// StrTipo. Any other name is treated as a column of Merlin_parametrosempresa for the
        /// company read from InfoEmpresa.
        /// </summary>
        public static async Task UpdateParmAsync(string parmName, object value, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // Key 0 is only the cache slot; the InfoEmpresa query has no @Key and reads the
                // company row.
                var infoe = await Get<InfoEmpresa>(0, context, false);
                var cmd = @"select * from Merlin_parametrosEmpresa_Flex with (nolock) where StrNombreParametro=  @StrNombreParametro";

                // Checks the flex table first; the cmd text above is replaced before it is ever
                // executed.
                var existe = await dpCx.Select<Merlin_parametrosEmpresa_Flex>()
                                 .Where(parmName, nameof(Merlin_parametrosEmpresa_Flex.StrNombreParametro))
                                 .FirstOrDefaultAsync();
                if (existe != null)
                {
                    // The column name goes into the SQL text, while the value itself is sent as
                    // @Value.
                    var column = CacheHelperExtensions.ColumnToUpdateInFlex(existe.StrTipo);

                    cmd = $"update Merlin_parametrosempresa_Flex" +
                          $"    set {column} = @Value" +
                          $"    where StrNombreParametro = @StrNombreParametro";
                    await dpCx.ExecuteAsync(cmd, new { Column = column, @Value = value, @StrNombreParametro = parmName }
                    );
                }
                else
                {
                    // The parameter name becomes a bracket-quoted column name, so a name with no
                    // matching column makes the update fail.
                    cmd = $"update Merlin_parametrosempresa" +
                          $"    set {QuoteIdentifier(parmName)} = @Value" +
                          $"    where IntIdEmpresa = @IntIdEmpresa ";
                    await dpCx.ExecuteAsync(cmd, new { parmName, @Value = value, @IntIdEmpresa = infoe.IntIdEmpresa }
                    );
                }

                // Only StaticParms is refreshed in place. A flex row already held in CacheInfo
                // keeps its old value until it is read with forceUpdate or the cache is cleaned.
                ParametroEmpresa p;
                lock (CacheLock)
                    p = StaticParms.FirstOrDefault(x => x.Name == parmName);
                if (p != null)
                    p.Value = value;
            }

        }

        /// <summary>
        /// Each decimal becomes a Key-only parms object; results keep the order of the input keys.
        /// </summary>
        public static async Task<List<T>> Get<T>(List<decimal> keys, DapperContext context, bool forceUpdate = false)
        {
            return await Get<T>(keys.Select(s => new CacheHelperParms(s, null, null, null)).ToList(), context, forceUpdate);
        }
        /// <summary>
        /// Keys are fetched one after another, not in parallel, and every key adds one item,
        /// default when nothing is found, so the result has as many items as parms.
        /// </summary>
        public static async Task<List<T>> Get<T>(List<CacheHelperParms> parms, DapperContext context, bool forceUpdate = false)
        {
            if (LimpiarCache) CleanCache();

            List<T> tmpList = new List<T>();

            foreach (var parm in parms)
            {
                tmpList.Add(await Get<T>(parm, context, forceUpdate));
            }

            return tmpList;
        }
        /// <summary>
        /// Core lookup for query-backed types. The cache key comes from parms.GetKey(), while the
        /// query receives Key to Key4 as separate SQL parameters.
        /// </summary>
        public static async Task<T> Get<T>(CacheHelperParms parms, DapperContext context, bool forceUpdate)
        {
            if (LimpiarCache) CleanCache();

            // The key is computed once and reused both for the lookup and for the stored entry, so
            // they always match.
            var tmpKey = parms.GetKey();
            var tipo = typeof(T);
            CacheHolder myObject;
            lock (CacheLock)
            {
                myObject = CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == tmpKey).FirstOrDefault();

                if (forceUpdate && myObject != null)
                {
                    CacheInfo.Remove(myObject);
                    myObject = null;
                }
            }

            if (myObject != null)
                return (T)Convert.ChangeType(myObject.Object, tipo);

            // Registry lookup by exact type; a derived type does not match its base's entry.
            var tmpObj = Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();

            if (tmpObj != null)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    try
                    {
                        // commandTimeout 0 means the query never times out. Only the first row is
                        // kept, so a query returning several rows caches just one, and no row
                        // caches default.
                        var obj = (await dpCx.Cx.QueryAsync<T>(tmpObj.Query, new { Key = parms.Key, Key2 = parms.Key2, Key3 = parms.Key3, Key4 = parms.Key4 }, commandTimeout: 0)).FirstOrDefault();
                        lock (CacheLock)
                            CacheInfo.Add(new CacheHolder { Tipo = tipo, Key = tmpKey, Object = (object)obj, CachedDate = DateTime.Now });
                        return obj;
                    }
                    catch (Exception)
                    {
                        // A failed query reaches the caller and caches nothing, so the next
                        // call retries.
                        throw;
                    }

                }
            }

            // Reached only when T has no registry entry; nothing is cached in that case.
            return default(T);
        }


        /// <summary>
        /// Untyped read: flex names return the row's GetVal() result, and all other names return
        /// the raw column value from Merlin_ParametrosEmpresa.
        /// </summary>
        public static async Task<object> GetParm(string nombreParm, DapperContext context)
        {
            if (FlexCatalog.IsFlex(nombreParm))
            {
                // Flex parameters are cached as whole Merlin_parametrosEmpresa_Flex rows keyed by
                // parameter name, through the registered flex query.
                return (await Get<Merlin_parametrosEmpresa_Flex>(nombreParm, context)).GetVal();
            }
            else
                return await GetStaticParm<dynamic>(nombreParm, context);
        }
        /// <summary>
        /// Typed read with the same flex or static split; forceUpdate re-reads whichever source the
        /// name belongs to.
        /// </summary>
        public static async Task<T> GetParm<T>(string nombreParm, DapperContext context, bool forceUpdate = false)
        {
            if (FlexCatalog.IsFlex(nombreParm))
            {
                return (await Get<Merlin_parametrosEmpresa_Flex>(nombreParm, context, forceUpdate)).Value<T>();
            }
            else
                return await GetStaticParm<T>(nombreParm, context, forceUpdate);
        }


        /// <summary>
        /// Reads one column of Merlin_ParametrosEmpresa and keeps it in StaticParms. For example,
        /// GetStaticParm&lt;int&gt;("IntIdMoneda") runs "select [IntIdMoneda] from
        /// Merlin_ParametrosEmpresa" and caches the value of the first row.
        /// </summary>
        private static async Task<T> GetStaticParm<T>(string nombreParm, DapperContext context, bool forceUpdate = false)
        {
            ParametroEmpresa parametro;
            lock (CacheLock)
                parametro = StaticParms.Where(x => x.Name == nombreParm).FirstOrDefault();
            // A single | gives the same result as || here because both operands are plain bools.
            if (parametro == null | forceUpdate)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var cmd = "select " + QuoteIdentifier(nombreParm) + " from Merlin_ParametrosEmpresa ";
                    // First() throws when the table has no rows; no row is cached in that case.
                    var resultado = (await dpCx.QueryAsync<T>(cmd)).First();

                    // When T is object (the dynamic call from GetParm), Dapper returns its row
                    // type, which implements IDictionary<string, object>, so the column value is
                    // taken by name instead of storing the row.
                    parametro = new ParametroEmpresa
                    {
                        Name = nombreParm,
                        Value = typeof(T) == typeof(object) ? ((IDictionary<string, object>)resultado)[nombreParm] : resultado
                    };

                    lock (CacheLock)
                    {
                        // RemoveAll before Add keeps a single entry per name, also when
                        // forceUpdate reloads a name that is already cached.
                        StaticParms.RemoveAll(x => x.Name == nombreParm);
                        StaticParms.Add(parametro);
                    }
                }
            }

            // This is an unboxing cast for value types, so the stored value's runtime type must be
            // exactly T. A column read as int and then requested as long throws
            // InvalidCastException.
            return (T)parametro.Value;
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, so "a]b" becomes "[a]]b]" and
        /// null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Stores an object from outside the query path, replacing any entry with the same type and
        /// key. Later Get calls for that type and key return it without querying.
        /// </summary>
        public static void AddToCache(CacheHolder myCacheObject)
        {
            lock (CacheLock)
            {
                // Guards against a null list, although the static constructor already creates it.
                CacheInfo = CacheInfo ?? new List<CacheHolder>();
                // When there is no match, FirstOrDefault yields null and Remove(null) just returns
                // false, so the first add for a key needs no special case.
                CacheInfo.Remove(CacheInfo.Where(x => x.Tipo == myCacheObject.Tipo && x.Key == myCacheObject.Key).FirstOrDefault());
                // A new holder is stored instead of the caller's, and CachedDate is set to now
                // whatever the caller passed.
                CacheInfo.Add(new CacheHolder { Tipo = myCacheObject.Tipo, Key = myCacheObject.Key, Object = myCacheObject.Object, CachedDate = DateTime.Now });
            }
        }

    }
}
