/*
 * Caches reference rows and company settings in process memory, keyed by the requested type plus a
 * string key. Callers use the Get overloads, which turn int, decimal or string keys into a
 * CacheHelperParms and reach the core Get. On a miss, the core Get finds the first Cacheables
 * entry for the type, runs its SQL through Dapper with @Key and param2 to param4, and stores the
 * first row. GetParm sends flex parameters down that same path and all other parameters to a
 * separate list keyed by name. CleanCache rebuilds every list, and UpdateParmAsync calls it after
 * each write, so all cached values are loaded again on their next request.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using Dapper;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{

    /// <summary>
    /// Static cache keyed by type and string key. Entries never expire on their own; they are
    /// dropped only by CleanCache, by forceUpdate, or by replacement through AddToCache. The lists
    /// are plain List instances; access to CacheInfo and StaticParms is serialized by CacheLock.
    /// </summary>
    public static class CacheHelper
    {

        /// <summary>
        /// Static field initializers run before this body, so CacheLock and StaticParms already
        /// exist here; CleanCache then supplies Cacheables and CacheInfo, which have no initializer
        /// of their own.
        /// </summary>
        static CacheHelper()
        {
            // Without this call, Cacheables and CacheInfo would be null, and the first Get would
            // fail on its Where call.
            CleanCache();            
        }

        /// <summary>
        /// Assigns new list instances rather than clearing the old ones, so every cached object and
        /// static parameter is dropped at once. Lookups match a Cacheables entry by exact type and
        /// take the first, so each type needs exactly one entry here. Entries whose Query is null
        /// (EngineDocument, DnaObject) give the core Get no SQL to run. DnaObject is meant for
        /// GetNonDbObjectAsync, which calls its GetAction instead.
        /// </summary>
        public static void CleanCache()
        {
            // Each query receives @Key, param2, param3 and param4 from Get, but only the names it
            // references are used; ArgsImpuestoEmpresaModulo takes the currency from param2.
            Cacheables = new List<CacheObject>()
            {
                new CacheObject(){ Tipo = typeof(FACE_InfoEmpresa) , Query = @"select dbo.gep('IntIdEmpresa') as IntIdEmpresa ,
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
   dbo.gep('NombreComercial') NombreComercial 
" },
                new CacheObject(){ Tipo = typeof(Merlin_vw_GeoUbicaciones_tres_Niveles ) , Query = @"select *    from Merlin_vw_GeoUbicaciones_tres_Niveles    where StrCodigoGeoNivel3 = @Key " },
                new CacheObject(){ Tipo = typeof(Merlin_ParametrosEmpresa_Documentos_Informes ) , Query = @"select *    from Merlin_ParametrosEmpresa_Documentos_Informes    where IdReporte = @Key ",GetAction=null},
                new CacheObject(){ Tipo = typeof(Merlin_parametrosempresa_Fechas ) , Query = @"select *    from Merlin_parametrosempresa_Fechas    where DatFecha = @Key ",GetAction=null},
                new CacheObject(){ Tipo = typeof(Merlin_ConceptosFacturacionTipoImpuesto ) , Query = @"select *    from Merlin_ConceptosFacturacionTipoImpuesto    where IntIdTipoImpuesto = @Key ",GetAction=null},
                new CacheObject(){ Tipo = typeof(Merlin_INV_TipoMovimiento ) , Query = @"select *    from Merlin_INV_TipoMovimiento    where IntIdMovimientoInv = @Key ",GetAction=null},
                new CacheObject(){ Tipo = typeof(EngineDocument) , Query = null ,GetAction=null},
                new CacheObject(){ Tipo = typeof(Merlin_INV_Bodegas ) , Query = @"select *    from Merlin_INV_Bodegas    where IntIdBodega = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_ParametrosEmpresa_Estaciones ) , Query = @"select *    from Merlin_ParametrosEmpresa_Estaciones    where StrNombreEstacion = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_parametrosEmpresa_Flex ) , Query = @"select StrNombreParametro , StrTipo , NumValue , BitValue , StrValue , DatValue    from Merlin_parametrosEmpresa_Flex with (nolock)    where StrNombreParametro = @Key "},
                new CacheObject(){ Tipo = typeof(InfoTotalizarItem ) , Query = @"select NumIdConcepto, IntTipoEspecialItem , BitEsretencion, BitEsFlete    from Merlin_ConceptosFacturacion    where NumIdConcepto = @Key "},
                new CacheObject(){ Tipo = typeof(InfoEmpresa ) , Query = "select\tIntIdEmpresa,    StrRazonSocial,    StrRazonSocial2,    StrNit,    IntIdMoneda,    IntIdTipoIdentificacion,    IntDigitoVerificacion,    StrDireccion,    Strtelefono,    StrEmail,    StrNombreGeografico ,    StrUbicacionGeografica,    StrCodigoGeo,    StrNombreBDatosArchivos,    dbo.gep('WebSite') as WebSite ,    dbo.gep('PlazoMaximoInstalacion') as PlazoMaximoInstalacion,    dbo.gep('MarcaEspecialFacturaESP') as MarcaEspecialFacturaESP,    dbo.gep('DiaCorteFacturacionESP') as DiaCorteFacturacionESP,    dbo.gep('StrLogoEmpresaIdArchivo') as StrLogoEmpresaIdArchivo,    dbo.gep('TwitterAccount') as TwitterAccount,    dbo.gep('FacebookAccount') as FacebookAccount,    dbo.gep('WhatsAppContactNumber') as WhatsAppNumber,    dbo.fn_TextToList(cast(dbo.gep('ComentariosFactura') as varchar(2000))) as ComentariosFactura,    dbo.Merlin_fn_MensajesUsuario(14) AS TextoTituloValor,    dbo.Merlin_fn_MensajesUsuario(13) AS TextoFactura from Merlin_VW_ParametrosEmpresa "},
                new CacheObject(){ Tipo = typeof(PosPrintingInfo ) , Query = @"select IntIdEmpresa,    dbo.gep('PosPrintingPaperWidthChars') as PosPrintingPaperWidthChars,    dbo.gep('PosPrintingDecimalesMoneda') as PosPrintingDecimalesMoneda,    dbo.gep('PosPrintingMonedaLength') as PosPrintingMonedaLength,    dbo.gep('PosPrintingDecimalesCantidad') as PosPrintingDecimalesCantidad,    dbo.gep('PosPrintingCantidadLength') as PosPrintingCantidadLength,    dbo.gep('PosPrintingTitleFontSize') as PosPrintingTitleFontSize,    dbo.gep('PosPrintingSubTitleFontSize') as PosPrintingSubTitleFontSize,    dbo.gep('PosPrintingDetailFontSize') as PosPrintingDetailFontSize,    dbo.gep('PosInvoicePrintingMode') as PosInvoicePrintingMode,    dbo.gep('PosPrintingPrintRelatedMaterials') as PosPrintingPrintRelatedMaterials,    dbo.gep('PosPrintingSubFooterFontSize') as PosPrintingSubFooterFontSize from Merlin_VW_ParametrosEmpresa "},
                new CacheObject(){ Tipo = typeof(Merlin_TiposDocumentos ) , Query = @"select *    from Merlin_TiposDocumentos    where IntIdDocumento = @Key "},
                new CacheObject(){ Tipo = typeof(DnaObject ) , Query = null , GetAction = CacheHelperExtensions.GetDnaAsync, FuncParmType= typeof(DnaElements)},
                new CacheObject(){ Tipo = typeof(Merlin_Modulos ) , Query = @"select * from Merlin_Modulos    where IntIdModulo = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_UnidadesDeMedida ) , Query = @"select * from Merlin_UnidadesDeMedida    where IntIdUM = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_ParametrosEmpresa_x_Modulo ) , Query = @"select * from Merlin_ParametrosEmpresa_x_Modulo    where IntIdModulo = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_ParametrosEmpresa_CentrosDeCosto ) , Query = @"select * from Merlin_ParametrosEmpresa_CentrosDeCosto    where IntIdCentroDeCostos = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_Modulos_BehaviorsDetalle ) , Query = @"select * from Merlin_Modulos_BehaviorsDetalle    where IntIdModulo = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_ConceptosFacturacion ) , Query = @"select * from Merlin_ConceptosFacturacion    where NumIdConcepto = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_ConceptosTransaccionales ) , Query = @"select * from Merlin_ConceptosTransaccionales    where IntIdConceptoTransaccional = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_Monedas ) , Query = @"select * from Merlin_Monedas    where IntIdMoneda = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_TiposDocumentos_Resoluciones ) , Query = @"select * from Merlin_TiposDocumentos_Resoluciones    where IntIdResolucion = @Key "},
                new CacheObject(){ Tipo = typeof(Merlin_TiposDocumentos_TiposDeResoluciones ) , Query = @"select * from Merlin_TiposDocumentos_TiposDeResoluciones    where Id = @Key "},
                new CacheObject(){ Tipo = typeof(ArgsImpuestoEmpresaModulo ) , Query = @"SELECT Merlin_Modulos.DocMgr_ModoImpuestosVentasCompras,   dbo.gep('BitNoCalcularImpuestosSobreObsequios') AS BitNoCalcularImpuestosSobreObsequios, 
  dbo.gep('BitNoCalcImpuestosVentas') AS BitNoCalcImpuestosVentas, 
  dbo.gep('ImpoConsumoLicoresAfectaBaseIvaEnVentas') AS ImpoConsumoLicoresAfectaBaseIvaEnVentas, 
  dbo.gep('BitAsumirImpuestosObsequios') AS BitAsumirImpuestosObsequios, 
  Merlin_Monedas.IntPlazasDecimales, Merlin_Monedas.StrFuncionredondeo 
FROM Merlin_Modulos WITH(nolock) CROSS JOIN 
   Merlin_Monedas WITH(nolock) 
WHERE(Merlin_Modulos.IntIdModulo = @Key and IntIdMoneda = @param2) 
" },
                new CacheObject(){ Tipo = typeof(Merlin_Ciclos ) , Query = @"select *    from Merlin_Ciclos    where @Key between DatFechaDesde and DatFechaHasta "},
                new CacheObject(){ Tipo = typeof(EmailSettings) , Query = "select\tdbo.gep('StrSmtp_Server') as Host    ,   dbo.gep('StrSmtp_User') as SmtpUser    ,   dbo.gep('StrSmtp_Password') as SmtpPassword    ,   dbo.gep('StrSmtp_MailFrom') as SmtpSender    ,   dbo.gep('Smtp_EnableSSL') as EnableSSL    ,   dbo.gep('IntSmtp_Port') as Port "}

            };
            // Holds the loaded objects. Each holder pairs a type and key string with the object
            // and the time it was stored.
            CacheInfo = new List<CacheHolder>();
            // Parameters read by GetStaticParm are cached here by name only, separately from
            // CacheInfo.
            StaticParms = new List<ParametroEmpresa>();
            // Resetting the flag here means a LimpiarCache request causes one clean, not one clean
            // on every later Get.
            LimpiarCache = false;
        }

        /// <summary>
        /// Entry point for Entity Framework callers. The Dapper context built from the DbContext
        /// lives only for this one lookup and is disposed after the awaited result returns.
        /// </summary>
        public static async Task<T> Get<T>(string key,DbContext context,bool forceUpdate=false)
        {
            using (var dpContext = ConnectionHelper.DapperContextFromEfFactory(context))
            {
               return await Get<T>(key, dpContext,forceUpdate);
            }

        }
        public static async Task<T> Get<T>(int key, DapperContext context,bool forceUpdate=false)
        {
            // The int becomes its plain decimal text, so Get<T>(5, cx) shares the cache entry
            // stored under key "5".
            return await Get<T>(key.ToString().Trim(), context,forceUpdate);
        }

        public static async Task<T> Get<T>(int? key, DapperContext context,bool forceUpdate = false)
        {
            // A null key returns default(T) without touching the cache or the database.
            if (key is null)
            {
                return default;
            }
            return await Get<T>(key.ToString().Trim(), context,forceUpdate);
        }
        public static async Task<T> Get<T>(decimal key, DapperContext context,bool forceUpdate=false)
        {
            // Formats with "G0" before the string path. The List<decimal> overload instead passes
            // the decimal itself into CacheHelperParms, so the key text comes from GetKey there.
            return await Get<T>(key.ToString("G0").Trim(), context,forceUpdate);
        }

        /// <summary>
        /// Works like the core Get, but a miss runs the Cacheables entry's GetAction with the
        /// original key object, creds and context instead of a SQL query. The result is stored
        /// under the trimmed key text.
        /// </summary>
        public static async Task<T> GetNonDbObjectAsync<T>(object key, string creds, DapperContext context = null, bool forceUpdate = false)
        {
            // Retorna un objeto que no corresponde a una entidad de la base de datos (como DnaObject ó ArgsImpuestoEmpresaModulo)
            // tiene que estar definido en la lista de Cacheables

            string sKey = key.ToString().Trim();
            // Both the cache entry and the Cacheables entry are matched on this exact type, so a
            // base or derived type does not match.
            var tipo = typeof(T);

            // Ubico si está en el cache
            CacheHolder myObject;
            // Only the list read happens under the lock. The check, the fetch and the add below
            // are separate steps.
            lock (CacheLock) myObject = CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == sKey).FirstOrDefault();

            // forceUpdate removes the cached entry before the fetch, so the object is rebuilt and
            // stored again under the same key.
            if (forceUpdate && myObject is object)
            {
                lock (CacheLock) CacheInfo.Remove(myObject);
                myObject = null;
            }

            // A hit returns the stored object through Convert.ChangeType, without calling
            // GetAction.
            if (myObject is object) return (T)Convert.ChangeType(myObject.Object, tipo);

            // Si no está en el cache, lo ubico en la lista de cacheables
            var tmpObj = Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();

            // If the type has no Cacheables entry, nothing is fetched or cached, and default(T) is
            // returned.
            if (tmpObj is object)
            {
                // Si está en el cacheable, ejecuto la acción
                var dc = await tmpObj.GetAction(key, creds, context);

                // lo agrego al cache
                lock (CacheLock) CacheInfo.Add(new CacheHolder() { Tipo = tipo, Key = sKey, Object = dc, CachedDate = DateTime.Now });

                // The freshly fetched object is cast directly, while a cached hit goes through
                // Convert.ChangeType.
                return (T)dc;
            }
            return default;
        }

        // Parametros estáticos del DbContext
        private static List<ParametroEmpresa> StaticParms { get; set; } = new List<ParametroEmpresa>();
        /// <summary>
        /// Built only by CleanCache. It maps each cacheable type to its SQL text or fetch delegate.
        /// </summary>
        private static List<CacheObject> Cacheables { get; set; }
        /// <summary>
        /// Replaced as a whole by CleanCache, and also created by AddToCache if it is still null.
        /// </summary>
        private static List<CacheHolder> CacheInfo { get; set; }
        /// <summary>
        /// Guards each read and write of CacheInfo and StaticParms. Queries run outside it, so a
        /// slow database call does not block other lookups.
        /// </summary>
        private static readonly object CacheLock = new object();
        /// <summary>
        /// Any caller may set this to true; the next Get with CacheHelperParms, or its list form,
        /// then runs CleanCache before looking anything up.
        /// </summary>
        public static bool LimpiarCache { get; set; }


        public static async Task<T> Get<T>(string key, DapperContext context,bool forceUpdate=false)
        {
            // The string key fills only Key; param2 to param4 stay null, so queries that use
            // param2 (such as ArgsImpuestoEmpresaModulo) need the CacheHelperParms overload.
            return await Get<T>(new CacheHelperParms(key,null,null,null), context,forceUpdate);
        }

        /// <summary>
        /// Writes one company parameter, then clears the whole cache so that no stale value is
        /// served afterwards.
        /// </summary>
        public static async Task UpdateParmAsync(string parmName, object value, DapperContext context)
        {
            using (var dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                // Ubico la empresa

                var infoe = await Get<InfoEmpresa>(0, context);

                // The SQL text is built per branch because the column name cannot be passed as a
                // Dapper parameter.
                string cmd;

                // Ubico si es un parámetro flex
                var existe = await dpCx.Select<Merlin_parametrosEmpresa_Flex>()
                                        .Where(parmName, nameof(Merlin_parametrosEmpresa_Flex.StrNombreParametro))
                                        .FirstOrDefaultAsync();

                // A parameter is treated as flex when a row with that name exists in the flex
                // table. Otherwise it is taken to be a column of the company parameter table.
                if (existe is object)
                {
                    // Es un flex
                    var column = CacheHelperExtensions.ColumnToUpdateInFlex(existe.StrTipo);

                    // The target column comes from ColumnToUpdateInFlex according to the row's
                    // StrTipo. The name and the new value travel as @StrNombreParametro and
                    // @Value.
                    cmd = $"update Merlin_parametrosempresa_Flex" +
                          $"    set {column} = @Value" +
                          $"    where StrNombreParametro = @StrNombreParametro";
                    await dpCx.ExecuteAsync(cmd, new { StrNombreParametro = parmName, Value = value, Column = column });
                } else
                {
                    // No es un Flex
                    cmd = $"update Merlin_parametrosempresa    set {QuoteIdentifier(parmName)} = @Value    where IntIdEmpresa = @IntIdEmpresa ";

                    // Only @Value and @IntIdEmpresa appear in this statement; Dapper binds
                    // parameters by the names the SQL uses.
                    await dpCx.ExecuteAsync(cmd, new { StrNombreParametro = parmName, Value = value, infoe.IntIdEmpresa });
                }

                // Siempre limpio al terminar
                CacheHelper.CleanCache();
            };
        }

        /// <summary>
        /// Each decimal becomes its own CacheHelperParms, so a list of n keys means n sequential
        /// lookups.
        /// </summary>
        public static async Task<List<T>> Get<T>(List<decimal> keys, DapperContext context, bool forceUpdate = false)
        {
            return await Get<T>(keys.Select(s => new CacheHelperParms(s, null, null, null)).ToList(), context, forceUpdate);
        }

        public static async Task<List<T>> Get<T>(List<CacheHelperParms> parms, DapperContext context, bool forceUpdate = false)
        {

            // Checked here and again in each per-item call. After the first clean resets the flag,
            // the later checks do nothing.
            if (LimpiarCache) CacheHelper.CleanCache();

            List<T> tmpList = new List<T>();
            // The items are awaited one after another, so the result keeps the order of parms. A
            // key with no row still adds its default to the list.
            foreach (var parm in parms)
            {
                tmpList.Add(await Get<T>(parm, context,forceUpdate));
            };
            return tmpList;
        }

        /// <summary>
        /// Core lookup. A failed query reaches the caller and caches nothing, so it is retried on
        /// the next call.
        /// </summary>
        public static async Task<T> Get<T>(CacheHelperParms parms, DapperContext context, bool forceUpdate)
        {
            // Honours a pending LimpiarCache request before the lookup, so this call already sees
            // the emptied cache.
            if (LimpiarCache) CacheHelper.CleanCache();

            // The cache key text comes from CacheHelperParms.GetKey, so all four keys can take
            // part in telling entries apart.
            string tmpKey = parms.GetKey();

            // Ubico si está en el cache
            CacheHolder myObject;
            // Only this read is locked. Two concurrent misses for one key may each query and add
            // an entry, and FirstOrDefault then returns the one added first.
            lock (CacheLock) myObject = CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == tmpKey).FirstOrDefault();
            var tipo = typeof(T);

            // A forced update drops the existing entry before querying, so the result stored below
            // is the only one for this key.
            if (forceUpdate && myObject is object)
            {
                lock (CacheLock) CacheInfo.Remove(myObject);
                myObject = null;
            }

            if (myObject is object) return (T)Convert.ChangeType(myObject.Object, tipo);

            // Si no está en el cache, lo ubico en la lista de cacheables
            var tmpObj = Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();

            // If the type has no Cacheables entry, nothing is queried or cached, and default(T) is
            // returned.
            if (tmpObj is object)
            {
                // Si está en el cacheable, ejecuto la query
                using var dpCx = ConnectionHelper.CloneOrDefault(context);
                {
                    try
                    {
                        // A commandTimeout of 0 lets the query wait without limit. Only the first
                        // row is kept, and the anonymous object supplies @Key, @param2, @param3
                        // and @param4.
                        var obj = (await dpCx.Cx.QueryAsync<T>(tmpObj.Query, new { parms.Key, param2 = parms.Key2, param3 = parms.Key3, param4 = parms.Key4 }, commandTimeout: 0)).FirstOrDefault();

                        // lo agrego al cache
                        lock (CacheLock) CacheInfo.Add(new CacheHolder() { Tipo = tipo, Key = tmpKey, Object = obj, CachedDate = DateTime.Now });

                        // When no row matches, the default value is stored too, so the miss is
                        // remembered until the cache is cleaned or a forced update runs.
                        return obj;
                    } catch (Exception)
                    {
                        // The exception leaves before the add above, so a failed query stores
                        // nothing.
                        throw;
                    }
                }
            }
            else return default;
        }

        /// <summary>
        /// Always reads through the flex table cache and does not consult FlexCatalog, unlike the
        /// DapperContext overload.
        /// </summary>
        public static async Task<T> GetParm<T>(string nombreParm,DbContext context)
        {
            // The parameter name is the key, matched against StrNombreParametro, and Value<T>()
            // converts the row's stored value.
            return (await Get<Merlin_parametrosEmpresa_Flex>(nombreParm, context)).Value<T>();
        }

        public static async Task <T> GetParm<T>(string nombreParm,DapperContext context, bool forceUpdate = false)
        {
            // Ubico si es un parámetro flex
            if (FlexCatalog.IsFlex(nombreParm)) return (await Get<Merlin_parametrosEmpresa_Flex>(nombreParm, context,forceUpdate)).Value<T>();

            // Any name that FlexCatalog does not mark as flex is read as a column of
            // Merlin_ParametrosEmpresa.
            return await GetStaticParm<T>(nombreParm, context,forceUpdate);
        }

        private static async Task<T> GetStaticParm<T>(string nombreParm, DapperContext context, bool forceUpdate = false)
        {
            // Ubico si es un parámetro estático
            ParametroEmpresa parametro;
            // Cached by name only, not by T. The stored value keeps the type of the first request,
            // and later calls cast that same object to their own T.
            lock (CacheLock) parametro = StaticParms.Where(x => x.Name == nombreParm).FirstOrDefault();

            // Reloads when the name is missing or when forceUpdate is set. Both operands of this
            // check are evaluated.
            if (parametro is null | forceUpdate)
            {
                using var dpCx = ConnectionHelper.CloneOrDefault(context);
                // Reads the named column from Merlin_ParametrosEmpresa with no filter, and First()
                // keeps the first row.
                var cmd = $"select {QuoteIdentifier(nombreParm)} from Merlin_ParametrosEmpresa ";

                var valor = (await dpCx.Cx.QueryAsync<T>(cmd)).First();

                // The old entry is removed and the new one added inside a single lock, so readers
                // never see two entries with the same name.
                lock (CacheLock)
                {
                    if (parametro is object) StaticParms.Remove(parametro);
                    parametro = new ParametroEmpresa() { Name = nombreParm, Value = valor };
                    StaticParms.Add(parametro);
                }
            }
            // Returns either the value just loaded or the cached object unchanged.
            return (T)parametro.Value;
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in brackets and doubles each closing bracket: "a]b" gives "[a]]b]",
            // and null gives "[]".
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Stores an object that was loaded elsewhere, replacing any entry with the same type and
        /// key, so later Get calls return it without querying.
        /// </summary>
        public static void AddToCache(CacheHolder myCacheObject)
        {
            lock (CacheLock)
            {
                // Creates the list if CacheInfo is null, so this method does not depend on
                // CleanCache having run.
                CacheInfo = CacheInfo ?? new List<CacheHolder>();

                // Lo remueve si hubiera (por si desde mantemimiento se grabó)
                CacheInfo.Remove(CacheInfo.Where(x => x.Tipo == myCacheObject.Tipo && x.Key == myCacheObject.Key).FirstOrDefault());

                // Lo agrega al cache
                CacheInfo.Add(new CacheHolder() { Tipo = myCacheObject.Tipo, Key = myCacheObject.Key, Object = myCacheObject.Object, CachedDate = DateTime.Now });
            }
        }
    }
}
