/*
 * Keeps in-memory caches of database lookups, one set per customer. It holds three kinds of data:
 * entities fetched by key through a table that maps each type to a query or a loader, company
 * parameters read from Merlin_ParametrosEmpresa columns or Merlin_parametrosEmpresa_Flex rows, and
 * loaded EngineDocument objects. Every public call first gets the CacheGroup for
 * context.Credentials.CustomerId and then reads and writes that group's CacheInfo, StaticParms and
 * DocsCache lists. On a miss, the first CacheObject whose Tipo equals T supplies a Dapper query or
 * a GetAction, and the result is stored under the pair (T, key). forceUpdate evicts one entry,
 * CleanCache resets a group, and UpdateParm writes a parameter, patches the caches and broadcasts
 * a message. Parameter reads retry after short sleeps and keep static failure counters shared by
 * all customers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Common;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Code;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.BussinessObjects.ImpuestosBO;
using ParametroEmpresa = EvvaRex.Helpers.ParametroEmpresa;

namespace EvvaRex.BussinessObjects.CacheInfo
{
    /// <summary>
    /// Everything here is static, so the groups and counters persist between calls and are shared
    /// by every thread of the process.
    /// </summary>
    public static class Cache
    {
        /// <summary>
        /// The static constructor runs before any member of Cache is used, so Cacheables is never
        /// null when GetCacheGroup searches it.
        /// </summary>
        static Cache()
        {
            Cacheables = new List<CacheGroup>();
        }

        /// <summary>
        /// Holds one CacheGroup per customer id. Groups are only ever added here, never removed, so
        /// each customer that has been seen keeps its cache for as long as the process lives.
        /// </summary>
        static List<CacheGroup> Cacheables { get; set; }

        /// <summary>
        /// Returns the caller's group, matched on CustomerId alone. Two contexts with the same
        /// CustomerId therefore share one cache even if their connection strings differ. On the
        /// first request for a customer, the group starts with empty CacheInfo and StaticParms
        /// lists and a freshly built query table.
        /// </summary>
        static CacheGroup GetCacheGroup(DapperContext context)
        {
            var grupo = Cacheables.FirstOrDefault(x => x.GroupId == context.Credentials.CustomerId);
            if (grupo == null)
            {
                grupo = new CacheGroup()
                {
                    GroupId = context.Credentials.CustomerId,
                    Cacheables = new List<CacheObject>(),
                    CacheInfo = new List<CacheHolder>(),
                    StaticParms = new List<ParametroEmpresa>()
                };
                // The query table is filled before the group is added to the list. Any caller that
                // later finds the group in Cacheables therefore already sees its type entries.
                SetCacheablesInfo(grupo);
                Cacheables.Add(grupo);
            }
            return grupo;
        }

        /// <summary>
        /// Resets one customer's cache. It rebuilds the query table, discards every cached entity
        /// and static parameter, and clears LimpiarCache so that the read paths checking that flag
        /// stop calling here. DocsCache is left as it is. The lists are replaced with new instances
        /// rather than cleared, so a thread still working under the old CacheInfo lock finishes on
        /// the old list.
        /// </summary>
        public static void CleanCache(DapperContext context)
        {
            var grupo = GetCacheGroup(context);
            SetCacheablesInfo(grupo);
            grupo.CacheInfo = new List<CacheHolder>();
            grupo.StaticParms = new List<ParametroEmpresa>();
            grupo.LimpiarCache = false;
        }

        /// <summary>
        /// The numeric overloads turn the key into text and end up in CacheHelperParms.
        /// Get&lt;T&gt;(5, ...) and Get&lt;T&gt;("5", ...) therefore resolve to the same cache
        /// entry.
        /// </summary>
        public static async Task<T> GetAsync<T>(int key, DapperContext context, bool forceUpdate = false)
        {
            return await GetAsync<T>(key.ToString().Trim(), context, forceUpdate);
        }

        public static T Get<T>(int key, DapperContext context, bool forceUpdate = false)
        {
            return Get<T>(key.ToString().Trim(), context, forceUpdate);
        }

        public static T Get<T>(decimal key, DapperContext context, bool forceUpdate = false)
        {
            return Get<T>(key.ToString().Trim(), context, forceUpdate);
        }

        /// <summary>
        /// A null key returns default(T) at once, without touching the cache or the database.
        /// </summary>
        public static async Task<T> GetAsync<T>(int? key, DapperContext context, bool forceUpdate = false)
        {
            if (key == null) return default(T);
            return await GetAsync<T>(key.ToString().Trim(), context, forceUpdate);
        }

        public static T Get<T>(int? key, DapperContext context, bool forceUpdate = false)
        {
            if (key == null) return default(T);
            return Get<T>(key.ToString().Trim(), context, forceUpdate);
        }

        public static async Task<T> GetAsync<T>(decimal key, DapperContext context, bool forceUpdate = false)
        {
            return await GetAsync<T>(key.ToString("G0").Trim(), context, forceUpdate);
        }

        /// <summary>
        /// Cache-or-fetch that calls the type's GetAction directly with the raw key object and the
        /// caller's own context. The cache entry itself is stored under the key's trimmed text.
        /// Unlike the other read paths, this one does not check LimpiarCache.
        /// </summary>
        public static async Task<T> GetNonDbObjectAsync<T>(object key, DapperContext context, bool forceUpdate = false)
        {
            var grupo = GetCacheGroup(context);
            var sKey = key.ToString().Trim();
            var tipo = typeof(T);

            CacheHolder myObject;
            // Every read and change of CacheInfo takes this lock, because all threads serving the
            // same customer share one group.
            lock (grupo.CacheInfo)
            {
                myObject = grupo.CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == sKey).FirstOrDefault();
            }

            // With forceUpdate the old entry is removed first. The fetch below then adds the only
            // entry for this type and key instead of a second one beside it; lookups would
            // otherwise keep finding the older one.
            if (forceUpdate && myObject != null)
            {
                lock (grupo.CacheInfo)
                {
                    grupo.CacheInfo.Remove(myObject);
                }
                myObject = null;
            }


            // A hit goes through Convert.ChangeType. An object that already has type T comes back
            // unchanged, and a cached null comes back as null for reference types.
            if (myObject != null)
                return (T)Convert.ChangeType(myObject.Object, tipo);


            // When no CacheObject exists for T, nothing is fetched or cached and default(T) is
            // returned.
            var tmpObj = grupo.Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();
            if (tmpObj != null)
            {                
                // The fetch is awaited outside the lock, because C# does not allow await inside a
                // lock block.
                var obj = await tmpObj.GetAction(key, context);

                //Caching
                lock (grupo.CacheInfo)
                {
                    grupo.CacheInfo.Add(new CacheHolder()
                    {
                        Tipo = tipo,
                        Key = sKey,
                        Object = obj,
                        CachedDate = DateTime.Now
                    });
                }

                return (T)obj;

            }

            return default(T);
        }


        /// <summary>
        /// The string key is wrapped in CacheHelperParms. The text from its GetKey, together with
        /// T, identifies the cache entry.
        /// </summary>
        public static async Task<T> GetAsync<T>(string key, DapperContext context, bool forceUpdate = false)
        {
            return await GetAsync<T>(new CacheHelperParms(key), context, forceUpdate);
        }


        public static T Get<T>(string key, DapperContext context, bool forceUpdate = false)
        {
            return Get<T>(new CacheHelperParms(key), context, forceUpdate);
        }


        /// <summary>
        /// Writes one company parameter and refreshes the caches that hold it. A name that has a
        /// row in Merlin_parametrosEmpresa_Flex is updated in the value column chosen from that
        /// row's StrTipo. Any other name is treated as a column of Merlin_parametrosempresa and
        /// updated for the company id taken from the cached InfoEmpresa. This is the synchronous
        /// twin of UpdateParmAsync and follows the same steps.
        /// </summary>
        public static void UpdateParm(string parmName, object value, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var grupo = GetCacheGroup(context);

                // The InfoEmpresa query has no @Key and reads one company row, so key 0 simply
                // names that cache entry. Only the non-flex branch uses its IntIdEmpresa.
                var infoe = Get<InfoEmpresa>(0, context);
                

                string existeP = "select * from Merlin_parametrosEmpresa_Flex with (nolock) where StrNombreParametro=  @StrNombreParametro";
                // Whether a flex row exists decides which table the update goes to.
                var existe = dpCx.Select<Merlin_parametrosEmpresa_Flex>().Where(parmName, "StrNombreParametro").FirstOrDefault();
                if (existe != null)
                {
                    // ColumnToUpdateInFlex maps StrTipo to the column written into the UPDATE
                    // text, since a column name cannot be passed as a SQL parameter.
                    var column = CacheHelperExtensions.ColumnToUpdateInFlex(existe.StrTipo);
                    existeP = $"update Merlin_parametrosempresa_Flex    set {column} = @Value    where StrNombreParametro = @StrNombreParametro";
                    dpCx.Execute(existeP, new { column, Value = value, StrNombreParametro = parmName });
                    // The flex entity is cached under CacheHelperParms(parmName).GetKey(), the
                    // same key that the flex read in GetParmAsync produces. Removing that entry
                    // makes the next read query the new value.
                    var flexKey = new CacheHelperParms(parmName).GetKey();
                    lock (grupo.CacheInfo)
                    {
                        grupo.CacheInfo.RemoveAll(x => x.Tipo == typeof(Merlin_parametrosEmpresa_Flex) && x.Key == flexKey);
                    }
                }
                else
                {
                    // The parameter name becomes a bracketed column name. Doubling any ] keeps the
                    // whole name inside the brackets, as T-SQL identifier quoting requires.
                    existeP = $"update Merlin_parametrosempresa    set [{parmName.Replace("]", "]]")}] = @Value    where IntIdEmpresa = @IntIdEmpresa ";
                    dpCx.Execute(existeP, new { parmName, Value = value, infoe.IntIdEmpresa });
                    
                }
                // Patches the static-parameter cache in place. A cached
                // Merlin_parametrosEmpresa_Flex entity for this name was evicted above, so the
                // next read reloads it.
                var p = grupo.StaticParms.FirstOrDefault(x => x.Name == parmName);
                if (p != null)
                    p.Value = value;

                EvvaRex.Modelos.Shared.Base.Messaging.Messenger.Default.Send<EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage>(new EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage(MessageType.Todos), MessageType.Todos);

            }
        }

        /// <summary>
        /// Async twin of UpdateParm, with the same order of steps: database write, eviction of the
        /// flex entity, StaticParms patch, then the broadcast.
        /// </summary>
        public static async Task UpdateParmAsync(string parmName, object value, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var grupo = GetCacheGroup(context);

                var infoe = await GetAsync<InfoEmpresa>(0, context);
                

                string existeP = "select * from Merlin_parametrosEmpresa_Flex with (nolock) where StrNombreParametro=  @StrNombreParametro";
                var existe = await dpCx.Select<Merlin_parametrosEmpresa_Flex>().Where(parmName, "StrNombreParametro").FirstOrDefaultAsync();
                if (existe != null)
                {
                    var column = CacheHelperExtensions.ColumnToUpdateInFlex(existe.StrTipo);
                    existeP = $"update Merlin_parametrosempresa_Flex    set {column} = @Value    where StrNombreParametro = @StrNombreParametro";
                    await dpCx.ExecuteAsync(existeP, new { column, Value = value, StrNombreParametro = parmName });
                    var flexKey = new CacheHelperParms(parmName).GetKey();
                    lock (grupo.CacheInfo)
                    {
                        grupo.CacheInfo.RemoveAll(x => x.Tipo == typeof(Merlin_parametrosEmpresa_Flex) && x.Key == flexKey);
                    }
                }
                else
                {
                    existeP = $"update Merlin_parametrosempresa    set [{parmName.Replace("]", "]]")}] = @Value    where IntIdEmpresa = @IntIdEmpresa ";
                    await dpCx.ExecuteAsync(existeP, new { parmName, Value = value, infoe.IntIdEmpresa });
                    
                }

                // Only a ParametroEmpresa that is already loaded gets patched. A name that has
                // never been read stays absent and is loaded from the database on its first read,
                // so it also ends up with the new value.
                var p = grupo.StaticParms.FirstOrDefault(x => x.Name == parmName);
                if (p != null)
                    p.Value = value;

                EvvaRex.Modelos.Shared.Base.Messaging.Messenger.Default.Send<EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage>(new EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage(MessageType.Todos), MessageType.Todos);

            }
        }


        /// <summary>
        /// Each decimal key is wrapped in CacheHelperParms and handed to the list overload below.
        /// </summary>
        public static async Task<List<T>> Get<T>(List<decimal> keys, DapperContext context, bool forceUpdate = false)
        {
            List<CacheHelperParms> parms = keys.Select(s => new CacheHelperParms(s)).ToList();

            return await Get<T>(keys.Select(s => new CacheHelperParms(s)).ToList(), context, forceUpdate);
        }

        /// <summary>
        /// Fetches the keys one after another, awaiting each GetAsync. The result has the same
        /// order and count as parms, and a key that misses or fails contributes default(T) in its
        /// place. Example: keys 3 and 7 where 7 has no row give [item3, null] for a class T.
        /// </summary>
        public static async Task<List<T>> Get<T>(List<CacheHelperParms> parms, DapperContext context, bool forceUpdate = false)
        {
            var grupo = GetCacheGroup(context);
            // The LimpiarCache check comes before any lookup, so a pending reset takes effect
            // before this batch reads the cache.
            if (grupo.LimpiarCache) CleanCache(context);

            var tmpList = new List<T>();
            foreach (var parm in parms)
            {
                tmpList.Add(await GetAsync<T>(parm, context, forceUpdate));
            }

            return tmpList;
        }

        public static async Task<List<T>> GetListAsync<T>(object key, DapperContext context, bool forceUpdate = false)
        {
            var grupo = GetCacheGroup(context);

            if (grupo.LimpiarCache) CleanCache(context);

            var tmpKey = key.ToString();
            var tipo = typeof(T);

            CacheHolder myObject;
            lock (grupo.CacheInfo)
            {
                myObject = grupo.CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == tmpKey).FirstOrDefault();
            }

            if (forceUpdate && myObject != null)
            {
                lock (grupo.CacheInfo)
                {
                    grupo.CacheInfo.Remove(myObject);
                }
                myObject = null;
            }


            // A hit is cast straight to List<T>, so the Object cached for this type and key must
            // be a list.
            if (myObject != null) return (List<T>)myObject.Object;

            var tmpObj = grupo.Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();
            if (tmpObj != null)
            {
                using (var dpCx = context.CloneOrDefault())
                {
                    try
                    {
                        // commandTimeout 0 lets the query run with no time limit.
                        var myList = (await dpCx.Cx.QueryAsync<T>(tmpObj.Query, new { Key = key }, commandTimeout: 0)).ToList();

                        //Caching
						lock (grupo.CacheInfo)
						{
							grupo.CacheInfo.Add(new CacheHolder()
							{
								Tipo = tipo,
								Key = tmpKey,
								Object = myList,
								CachedDate = DateTime.Now
							});
						}
						return myList;
                    }
                    catch (Exception myEx)
                    {
                        // The message is read into a local but not logged or rethrown, so the
                        // caller only sees null.
                        var s = myEx.Message;
                    }
                    //End Caching
                    return null;
                }
            }

            return null;
        }


        /// <summary>
        /// Main cache-or-fetch path behind the string and numeric overloads. On a miss, it uses the
        /// first CacheObject for T: a non-null Query is run with Dapper and its first row is kept,
        /// otherwise its GetAction is called. Either result is stored, including null for a missing
        /// row. A key with no row is therefore not queried again until forceUpdate or CleanCache
        /// removes that null entry.
        /// </summary>
        public static async Task<T> GetAsync<T>(CacheHelperParms parms, DapperContext context, bool forceUpdate)
        {
            var grupo = GetCacheGroup(context);
            if (grupo.LimpiarCache) CleanCache(context);
            
            
            // The cache entry is identified by GetKey's text, while the query receives the
            // separate Key to Key4 values.
            var tmpKey = parms.GetKey();
            
            var tipo = typeof(T);

            CacheHolder myObject;
            lock (grupo.CacheInfo)
            {
                myObject = grupo.CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == tmpKey).FirstOrDefault();
            }

            if (forceUpdate && myObject != null)
            {
                lock (grupo.CacheInfo)
                {
                    grupo.CacheInfo.Remove(myObject);
                }
                myObject = null;
            }


            if (myObject != null) return (T)Convert.ChangeType(myObject.Object, tipo);

            var tmpObj = grupo.Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();
            // Both fetch branches use doCache, so entries from a query and from a GetAction are
            // stored the same way under tipo and tmpKey.
            Action<object> doCache = (obj) =>
            {
                //Caching
                lock (grupo.CacheInfo)
                {
                    grupo.CacheInfo.Add(new CacheHolder()
                    {
                        Tipo = tipo,
                        Key = tmpKey,
                        Object = obj,
                        CachedDate = DateTime.Now
                    });
                }
            };

            if (tmpObj != null)
            {
                using (var dpCx = context.CloneOrDefault())
                {
                    try
                    {
                        // The query takes priority: GetAction is used only when Query is null.
                        if (tmpObj.Query != null)
                        {
                            // All four keys are always sent. Queries use only the ones they name,
                            // e.g. EvvaRex_PreferenciasUsuario needs @Key2 for the user. Extra
                            // parameters are ignored.
                            var obj = (await dpCx.Cx.QueryAsync<T>(tmpObj.Query, new { parms.Key, parms.Key2, parms.Key3, parms.Key4 }, commandTimeout: 0)).FirstOrDefault();
                            doCache(obj);
                            return obj;
                        }

                        if (tmpObj.GetAction != null)
                        {
                            // GetAction receives only the first key part and the cloned context.
                            // Its result is cached as returned and then converted to T for the
                            // caller.
                            var obj = await tmpObj.GetAction(parms.Key, dpCx);
                            doCache(obj);
                            return (T)Convert.ChangeType(obj, typeof(T));
                        }
                    }
                    catch (Exception myEx)
                    {
                        // A failure caches nothing and returns default(T), so a later call for the
                        // same key tries the fetch again.
                        var s = myEx.Message;
                    }
                    //End Caching
                    return default(T);
                }
            }

            return default(T);
        }


        /// <summary>
        /// Synchronous counterpart of the CacheHelperParms GetAsync. It only runs the CacheObject's
        /// Query; GetAction is never called on this path.
        /// </summary>
        public static T Get<T>(CacheHelperParms parms, DapperContext context, bool forceUpdate)
        {
            var grupo = GetCacheGroup(context);
            if (grupo.LimpiarCache) CleanCache(context);

            var tmpKey = parms.GetKey();
            var tipo = typeof(T);

            CacheHolder myObject;
            lock (grupo.CacheInfo)
            {
                myObject = grupo.CacheInfo.Where(x => x.Tipo == typeof(T) && x.Key == tmpKey).FirstOrDefault();
            }

            if (forceUpdate && myObject != null)
            {
                lock (grupo.CacheInfo)
                {
                    grupo.CacheInfo.Remove(myObject);
                }
                myObject = null;
            }


            if (myObject != null)
                return (T)Convert.ChangeType(myObject.Object, tipo);


            var tmpObj = grupo.Cacheables.Where(x => x.Tipo == tipo).FirstOrDefault();
            if (tmpObj != null)
            {
                using (var dpCx = context.CloneOrDefault())
                {
                    try
                    {
                        // FirstOrDefault yields null when no row matches, and that null is cached
                        // too, as in the async path.
                        var obj = dpCx.Cx.Query<T>(tmpObj.Query, new { parms.Key, parms.Key2, parms.Key3, parms.Key4 }, commandTimeout: 0).FirstOrDefault();

                        //Caching
                        lock (grupo.CacheInfo)
                        {
                            grupo.CacheInfo.Add(new CacheHolder()
                            {
                                Tipo = tipo,
                                Key = tmpKey,
                                Object = obj,
                                CachedDate = DateTime.Now
                            });
                        }
                        return obj;
                    }
                    catch (Exception myEx)
                    {
                        var s = myEx.Message;
                    }
                    //End Caching
                    return default(T);
                }
            }

            return default(T);
        }



        /// <summary>
        /// The columns of Merlin_ParametrosEmpresa that GetParmAsync reads by name, for naming them with nameof
        /// (nameof(Cache.Parameter.StrNit)).
        /// </summary>
        public abstract class Parameter : Merlin_ParametrosEmpresa { }

        /// <summary>
        /// Untyped parameter read. Flex names go through the cached Merlin_parametrosEmpresa_Flex
        /// row and its GetVal; other names go through GetStaticParmAsync&lt;object&gt;, which
        /// returns the column's raw value. The Intentos retry counter is not involved here.
        /// </summary>
        public static async Task<object> GetParm(string nombreParm, DapperContext context)
        {
            if (FlexCatalog.IsFlex(nombreParm))
                return (await GetAsync<Merlin_parametrosEmpresa_Flex>(nombreParm, context)).GetVal();

            return await GetStaticParmAsync<object>(nombreParm, context);
        }


        /// <summary>
        /// Retry counter used by GetParmAsync and GetParm&lt;T&gt;. Because it is static, failures
        /// for different parameters, customers and threads all add to the same count, and any
        /// success resets it to 0.
        /// </summary>
        static Int32 Intentos { get; set; }
        /// <summary>
        /// Reads a typed setting with retries. Each failure waits 250 ms and tries again with
        /// forceUpdate. Once Intentos reaches 5, support is e-mailed with the parameter name,
        /// customer id and machine name, and an exception is thrown. With noFallBack a
        /// setting that is missing or unreadable gives default(T) at once (no retry, no mail), so
        /// the caller can fall back to another setting.
        /// </summary>
        public static async Task<T> GetParmAsync<T>(string nombreParm, DapperContext context, bool forceUpdate = false, bool noFallBack = false)
        {
            EvvaRexException myEx = new EvvaRexException("", new Exception());

            // Example with Intentos at 0 and a parameter that always fails: the failed calls raise
            // it to 1, 2, 3, 4 and 5, each one recursing. The sixth call finds 5 and takes the
            // else branch after five attempts and about 1.25 s of sleeps.
            if (Intentos < 5)
            {
                try
                {
                    T val;
                    // Flex parameters come from the cached flex row, converted by Value<T>. All
                    // others come from the StaticParms cache of Merlin_ParametrosEmpresa columns.
                    if (FlexCatalog.IsFlex(nombreParm))
                        val = (await GetAsync<Merlin_parametrosEmpresa_Flex>(nombreParm, context, forceUpdate)).Value<T>();
                    else
                        val = await GetStaticParmAsync<T>(nombreParm, context, forceUpdate);

                    // A success resets the shared counter, so an earlier series of failures does
                    // not count against the next read.
                    Intentos = 0;
                    return val;
                }
                catch (Exception myException)
                {
					// The name and the exception are both logged before the noFallBack check, so
					// even a read that falls back leaves a log entry.
					Log.Add(nombreParm);
                    Log.Add(myException);
                    if (noFallBack)
                        return default(T);
                    myEx = new EvvaRexException($"Error al cargar el parámetro ({nombreParm})", myException);
                    Intentos++;
                    // Thread.Sleep blocks the calling thread for the pause, even inside this async
                    // method.
                    System.Threading.Thread.Sleep(250);
                    // The retry passes forceUpdate true, so it skips both the cached flex row and
                    // the cached static value.
                    return await GetParmAsync<T>(nombreParm, context, true);
                }
            }
            else
            {
                // The description text identifies the generic type, the parameter, the customer id
                // and the machine. It goes into an EstadoProceso that is serialized to JSON and
                // sent with the support mail.
                var estado = new EstadoProceso();
                estado.AddInconsistencia("", $"Cache.GetParm<{typeof(T).Name}>({nombreParm}) en {context.Credentials.CustomerId}.{Environment.MachineName}", myEx);
                var sEstado = JsonConvert.SerializeObject(estado);

                // The counter is reset before mailing, so the next read starts a fresh series of
                // five tries.
                Intentos = 0;
                await EvvaRex.BussinessObjects.Notifications.NotificationFuncs.SendMailToLanretixSupport(new Merlin_Modulos(), $"Cache.GetParm<{typeof(T).Name}>({nombreParm}) en {context.Credentials.CustomerId}.{Environment.MachineName}", sEstado);

                throw myEx;
            }
        }

        /// <summary>
        /// Synchronous variant of GetParmAsync. It uses the same shared Intentos counter and
        /// five-try limit, but it does not log or mail and has no noFallBack option. After the
        /// limit it builds an EstadoProceso that stays local, resets Intentos and throws.
        /// </summary>
        public static T GetParm<T>(string nombreParm, DapperContext context, bool forceUpdate = false)
        {
            EvvaRexException myEx = new EvvaRexException("", new Exception());

            if (Intentos < 5)
            {
                try
                {
                    T val;
                    if (FlexCatalog.IsFlex(nombreParm))
                        val = (Get<Merlin_parametrosEmpresa_Flex>(nombreParm, context,forceUpdate)).Value<T>();
                    else
                        val = GetStaticParm<T>(nombreParm, context,forceUpdate);

                    Intentos = 0;
                    return val;
                }
                catch (Exception )
                {
                    // Same counting, 250 ms pause and forced re-read as the async version.
                    Intentos++;
                    System.Threading.Thread.Sleep(250);
                    return GetParm<T>(nombreParm, context, true);
                }
            }
            else
            {
                var estado = new EstadoProceso();
                estado.AddInconsistencia("", $"Cache.GetParm<{typeof(T).Name}>({nombreParm}) en {context.ConnectionString}.{Environment.MachineName}", myEx);

                Intentos = 0;
                throw myEx;
            }
        }

        /// <summary>
        /// Failure counter for GetStaticParmAsync only. It is static and shared in the same way as
        /// Intentos, and a successful read resets it.
        /// </summary>
        static Int32 GetStaticParmErrorCounter;
        /// <summary>
        /// Reads one column of Merlin_ParametrosEmpresa by name and keeps the value in the group's
        /// StaticParms. With T = object, Dapper returns a dynamic row, which is read as
        /// IDictionary&lt;string, object&gt; to take the column's raw value. For any other T,
        /// Dapper maps the single column straight to T.
        /// </summary>
        static async Task<T> GetStaticParmAsync<T>(string nombreParm, DapperContext context, bool forceUpdate = false)
        {
            try
            {
                var grupo = GetCacheGroup(context);
                var parametro = grupo.StaticParms.Where(x => x.Name == nombreParm).FirstOrDefault();

                if (parametro == null || forceUpdate)
                {
                    using (var dpCx = context.CloneOrDefault())
                    {

                        // The name is used as a bracketed column name, with ] doubled so the name
                        // cannot close the brackets early.
                        string cmdExisteT = $"select [{nombreParm.Replace("]", "]]")}] from Merlin_ParametrosEmpresa ";
                        // First returns the first row of the table. It throws when the table is
                        // empty, which sends control to the catch.
                        var val = (await dpCx.QueryAsync<T>(cmdExisteT)).First();

                        parametro = new ParametroEmpresa()
                        {
                            Name = nombreParm,
                            Value = typeof(T) == typeof(object) ? ((IDictionary<string, object>)val)[nombreParm] : val
                        };

                        // With forceUpdate any earlier ParametroEmpresa with the same name is
                        // replaced, so later lookups find the new value.
                        grupo.StaticParms.RemoveAll(x => x.Name == nombreParm);
                        grupo.StaticParms.Add(parametro);

                    }
                }

                // Unboxing to T throws when the stored value has another runtime type. For
                // example, a decimal stored by an object read and later read as int fails here;
                // the catch treats that like any other failure.
                var tmpval = (T)parametro.Value;
                GetStaticParmErrorCounter = 0;
                return tmpval;

            }
            catch (Exception myException)
            {
                // Example over consecutive failures: counts 1 to 4 only sleep and retry. From
                // count 5 on, each failure also calls CleanCache, which empties StaticParms and
                // the entity cache. At count 11 the method throws after the sleep. Since the
                // counter is shared, failures of other parameters move it too.
                Log.Add(myException);
                GetStaticParmErrorCounter++;

                if (GetStaticParmErrorCounter >= 5) CleanCache(context);

                System.Threading.Thread.Sleep(250);
                if (GetStaticParmErrorCounter > 10)
                    throw new Exception("Can't get " + nombreParm + " from Cache.GetStaticParmAsync() for " + context.ConnectionString);

                // The retry passes the caller's original forceUpdate. Below five failures, a value
                // already in StaticParms is therefore reused rather than reloaded.
                return await GetStaticParmAsync<T>(nombreParm, context, forceUpdate);
            }

        }


        /// <summary>
        /// Synchronous form of GetStaticParmAsync without its catch. Database, empty-table and cast
        /// failures all propagate to GetParm&lt;T&gt;, whose retry loop handles them.
        /// </summary>
        static T GetStaticParm<T>(string nombreParm, DapperContext context, bool forceUpdate = false)
        {
            var grupo = GetCacheGroup(context);
            var parametro = grupo.StaticParms.Where(x => x.Name == nombreParm).FirstOrDefault();

            if (parametro == null || forceUpdate)
            {
                using (var dpCx = context.CloneOrDefault())
                {
                    var cmdExisteT = $"select [{nombreParm.Replace("]", "]]")}] from Merlin_ParametrosEmpresa ";
                    var val = dpCx.Query<T>(cmdExisteT).First();

                    parametro = new ParametroEmpresa()
                    {
                        Name = nombreParm,
                        Value = typeof(T) == typeof(object) ? ((IDictionary<string, object>)val)[nombreParm] : val
                    };

                    grupo.StaticParms.RemoveAll(x => x.Name == nombreParm);
                    grupo.StaticParms.Add(parametro);

                }
            }
            var tmpval = (T)parametro.Value;
            return tmpval;
        }

        /// <summary>
        /// Puts a caller-built entry into the customer's cache, replacing any entry with the same
        /// Tipo and Key.
        /// </summary>
        public static void AddToCache(CacheHolder myCacheObject, DapperContext context)
        {
            var grupo = GetCacheGroup(context);
            // lock on a null reference would throw, so the list is created if it is missing before
            // being locked.
            grupo.CacheInfo = grupo.CacheInfo ?? new List<CacheHolder>();

            lock (grupo.CacheInfo)
            {
                // When nothing matches, FirstOrDefault gives null and List.Remove(null) just
                // returns false, so the add still goes ahead.
                grupo.CacheInfo.Remove(grupo.CacheInfo.Where(x => x.Tipo == myCacheObject.Tipo && x.Key == myCacheObject.Key).FirstOrDefault());
                // A new holder is stored rather than the caller's object. Later changes to
                // myCacheObject's own fields therefore do not alter the entry, and CachedDate is
                // set to the time of insertion.
                grupo.CacheInfo.Add(new CacheHolder()
                {
                    Tipo = myCacheObject.Tipo,
                    Key = myCacheObject.Key,
                    Object = myCacheObject.Object,
                    CachedDate = DateTime.Now
                });
            }
        }


        /// <summary>
        /// Stores a document under its header's StrIdDocumento, in the group of the document's own
        /// context, replacing any earlier entry for that id. The inner lock is on the same list and
        /// the lock is re-entrant, so it adds no blocking.
        /// </summary>
        public static void AddDocToCache(EngineDocument doc)
        {
            var grupo = GetCacheGroup(doc.Context);

            lock (grupo.DocsCache)
            {
                var cacheObject = grupo.DocsCache.FirstOrDefault(x => x.DocId == doc.Header.StrIdDocumento);

                lock (grupo.DocsCache)
                {
                    if (cacheObject != null)
                        grupo.DocsCache.Remove(cacheObject);
                    grupo.DocsCache.Add(new DocCache(doc.Header.StrIdDocumento, doc));
                }
            }

        }

        /// <summary>
        /// Returns the cached document for docId. On a miss it loads the document with
        /// EngineFuncs.LoadDocument in ModoProcesamiento.Desatentido and caches it if the load
        /// returns one. A null load is not cached, so the next call tries again.
        /// </summary>
        public static async Task<EngineDocument> GetDocFromCache(string docId, DapperContext context)
        {
            var grupo = GetCacheGroup(context);
            EngineDocument doc;

            lock (grupo.DocsCache)
            {
                var cacheObject = grupo.DocsCache.FirstOrDefault(x => x.DocId == docId);
                doc = cacheObject == null ? null : (EngineDocument)cacheObject.DocObject;
            }

            if (doc == null)
            {
                // The load is awaited outside the lock, because await is not allowed inside a lock
                // block.
                doc = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.LoadDocument(docId, ModoProcesamiento.Desatentido, context);
                if (doc != null)
                {
                    lock (grupo.DocsCache)
                    {
                        // The entry is keyed by the loaded header's StrIdDocumento, not by the
                        // requested docId.
                        grupo.DocsCache.Add(new DocCache(doc.Header.StrIdDocumento, doc));
                    }
                }
            }

            return doc;
        }

        /// <summary>
        /// Evicts one document so the next GetDocFromCache loads it again. An id that is not cached
        /// is ignored.
        /// </summary>
        public static void RemoveDocFromCache(string docId, DapperContext context)
        {
            var grupo = GetCacheGroup(context);
            lock (grupo.DocsCache)
            {
                var cacheObject = grupo.DocsCache.FirstOrDefault(x => x.DocId == docId);
                if (cacheObject != null)
                {
                    grupo.DocsCache.Remove(cacheObject);
                }
            }
        }


        static void SetCacheablesInfo(CacheGroup group)
        {
            // A new list is assigned on every call, so CleanCache replaces the table instead of
            // appending to it. Queries without @Key, such as those for FACE_InfoEmpresa,
            // InfoEmpresa, PosPrintingFormatInfo and EmailSettings, return one row for the whole
            // company, so the key only separates cache entries. For EvvaRex_Sedes, key 0 returns
            // one row (top 1) with Id forced to 0. Merlin_Ciclos matches the cycle whose date
            // range contains @Key. ArgsImpuestoEmpresaModulo takes the module as @Key and the
            // currency as @Key2.
            group.Cacheables = new List<CacheObject>
            {
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Tasks_TaskType),
                    Query=@"select * 
   from Merlin_Tasks_TaskType    where TaskId = @Key"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion_Grupos),
                    Query=@"select * 
   from Merlin_ConceptosFacturacion_Grupos    where NumIdgrupoProducto = @Key"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion_Lineas),
                    Query=@"select * 
   from Merlin_ConceptosFacturacion_Lineas   where NumIdLineaProducto = @Key"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Terceros_Tipos_De_Identificacion),
                    Query=@"select * 
   from Merlin_Terceros_Tipos_De_Identificacion    where IntIdTipoIdentificacion = @Key"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_NM_Turnos),
                    Query=@"select *  
	from Merlin_NM_Turnos 
	where IntIdTurno = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_ConceptosDeNomina),
                    Query=@"select *  
	from EvvaRex_NM_ConceptosDeNomina 
	where Id = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_NM_TablaRangosPorItem),
                    Query=@"select *  
	from EvvaRex_NM_TablaRangosPorItem 
	where IdConcepto = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion_Retenciones_Tipos),
                    Query=@"select *  
	from Merlin_ConceptosFacturacion_Retenciones_Tipos 
	Where IntIdTipoRetencion = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Plantillas),
                    Query=@"select *  
	from Merlin_Plantillas 
	Where NumIdPlantilla = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Ubicaciones),
                    Query=@"select *  
	from Merlin_BR_Ubicaciones 
	Where IntIdUbicacion = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Abh.UbicacionesPorTipo),
                    Query=@"select StrTipoUbicacion , count(*) as AforoDiario 
	from Merlin_vw_br_Mesas 
	Where StrTipoUbicacion = @Key 
	group by StrTipoUbicacion "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.FACE.FACE_InfoEmpresa),
                    Query=@"select dbo.gep('IntIdEmpresa') as IntIdEmpresa ,
   dbo.gep('Strtelefono') as Strtelefono , 
   dbo.gep('Stremail') as Stremail , 
   dbo.gep('StrCodigoGeo') as StrCodigoGeo , 
   dbo.gep('FACE_NitEntidadControlGuvernamental') as FACE_NitEntidadControlGuvernamental, 
   dbo.gep('FACE_ValorUVT') as FACE_ValorUVT, 
   dbo.gep('FACE_CantUvtReportAdquirienteExportaciones') as FACE_CantUvtReportAdquirienteExportaciones, 
   dbo.gep('FACE_DigitoVerificacionNitEntidadControlGuv') FACE_DigitoVerificacionNitEntidadControlGuv, 
   dbo.gep('FACE_TipoDocControlGuvernamental') FACE_TipoDocControlGuvernamental, 
   dbo.gep('FACE_IdDelSoftware') FACE_IdDelSoftware, 
   dbo.gep('FACE_DocEq_IdDelSoftware') FACE_DocEq_IdDelSoftware, 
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
   dbo.gep('FACE_DocEq_SoftwarePin') FACE_DocEq_SoftwarePin , 
   dbo.gep('FACE_CustomizationID_TipoOperacion') FACE_CustomizationID_TipoOperacion , 
   dbo.gep('FACE_UrlBaseQrCodeHabilitacion') FACE_UrlBaseQrCodeHabilitacion , 
   dbo.gep('FACE_IdProveedorTecnologico') FACE_IdProveedorTecnologico , 
   dbo.gep('FACE_ZonaHoraria') FACE_ZonaHoraria , 
   dbo.gep('FACE_TipoDocumentoSoftwareProvider') FACE_TipoDocumentoSoftwareProvider , 
   dbo.gep('FACE_ActividadesEconomicas') FACE_ActividadesEconomicas , 
   dbo.gep('FACE_UrlBaseQrCode') FACE_UrlBaseQrCode , 
   dbo.gep('DireccionFiscal') DireccionFiscal , 
   dbo.gep('NombreComercial') NombreComercial , 
   dbo.gep('FACE_DocEq_RazonSocialProveedorSoftware') FACE_DocEq_RazonSocialProveedorSoftware , 
   dbo.gep('FACE_DocEq_NombreComercialSofware') FACE_DocEq_NombreComercialSofware , 
   dbo.gep('MobileLayoutUnderThisPixelAmount') MobileLayoutUnderThisPixelAmount 
"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Sexo),
                    Query=@"select *    from EvvaRex_Sexo    where Id = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_Especies),
                    Query=@"select *    from Merlin_vet_Especies    where IdEspecie = @Key "
                },
				new CacheObject()
				{
					Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_vet_Razas),
					Query=@"select *    from Merlin_vet_Razas    where IdRaza = @Key "
				},
				new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_MediosPago),
                    Query=@"select *    from Merlin_MediosPago    where IntIdmedioPago = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_cajas),
                    Query=@"select *    from Merlin_cajas    where IntIdCaja = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_GeoUbicaciones_tres_Niveles),
                    Query=@"select *    from Merlin_vw_GeoUbicaciones_tres_Niveles    where StrCodigoGeoNivel3 = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa_Documentos_Informes),
                    Query=@"select *    from Merlin_ParametrosEmpresa_Documentos_Informes    where IdReporte = @Key ",
                    GetAction=null
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_CEN),
                    Query=@"select * from Merlin_BR_CEN where IntIdCEN = @Key",
                    GetAction=null
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Tiempos),
                    Query=@"select * from Merlin_BR_Tiempos where IntIdTiempo = @Key",
                    GetAction=null
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_parametrosempresa_Fechas),
                    Query=@"select *    from Merlin_parametrosempresa_Fechas    where DatFecha = @Key ",
                    GetAction=null
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacionTipoImpuesto),
                    Query=@"select *    from Merlin_ConceptosFacturacionTipoImpuesto    where IntIdTipoImpuesto = @Key ",
                    GetAction=null
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_INV_TipoMovimiento),
                    Query=@"select *    from Merlin_INV_TipoMovimiento    where IntIdMovimientoInv = @Key ",
                    GetAction=null
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.BussinessObjects.Engine.EngineDocument),
                    Query=null,
                    GetAction= CacheHelperExtensions.GetEngineDoc,
                    FuncParmType=typeof(string)
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_INV_Bodegas),
                    Query=@"select *    from Merlin_INV_Bodegas    where IntIdBodega = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa_Estaciones),
                    Query=@"select *    from Merlin_ParametrosEmpresa_Estaciones    where StrNombreEstacion = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Sedes),
                    Query=@"if(@key = 0 ) 
    select top 1 0 as Id,Descripcion,Telefono,UsuarioSupervisor,IdArchivoLogoSede,SedeActiva,CajaDeLaSede,RegistroMercantil,CodigoGeo,PostalZone,MyColor from EvvaRex_Sedes 
else 
    select * from EvvaRex_Sedes where Id = @key 
"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_parametrosEmpresa_Flex),
                    Query=@"select StrNombreParametro , StrTipo , NumValue , BitValue , StrValue , DatValue    from Merlin_parametrosEmpresa_Flex with (nolock)    where StrNombreParametro = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Items.InfoTotalizarItem),
                    Query=@"select NumIdConcepto, IntTipoEspecialItem , BitEsretencion, BitEsFlete    from Merlin_ConceptosFacturacion    where NumIdConcepto = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Printing.InfoEmpresa),
                    Query=@"select	IntIdEmpresa,    StrRazonSocial,    StrRazonSocial2,    StrNit,    IntIdMoneda,    IntIdTipoIdentificacion,    IntDigitoVerificacion,    StrDireccion,    Strtelefono,    StrEmail,    StrNombreGeografico ,    StrUbicacionGeografica,    StrCodigoGeo,    StrNombreBDatosArchivos,    dbo.gep('NombreComercial') as NombreComercial,    dbo.gep('WebSite') as WebSite ,    dbo.gep('PlazoMaximoInstalacion') as PlazoMaximoInstalacion,    dbo.gep('MarcaEspecialFacturaESP') as MarcaEspecialFacturaESP,    dbo.gep('DiaCorteFacturacionESP') as DiaCorteFacturacionESP,    dbo.gep('StrLogoEmpresaIdArchivo') as StrLogoEmpresaIdArchivo,    dbo.gep('TwitterAccount') as TwitterAccount,    dbo.gep('FacebookAccount') as FacebookAccount,    dbo.gep('WhatsAppContactNumber') as WhatsAppNumber,    dbo.gep('ComentariosFactura') as ComentariosFactura,    dbo.Merlin_fn_MensajesUsuario(14) AS TextoTituloValor,    dbo.Merlin_fn_MensajesUsuario(13) AS TextoFactura,    dbo.gep('MobileLayoutUnderThisPixelAmount') MobileLayoutUnderThisPixelAmount, 
   dbo.gep('NoSugerirValorARecaudar') NoSugerirValorARecaudar 
from Merlin_VW_ParametrosEmpresa "
                },
				new CacheObject()
				{
					Tipo=typeof(EvvaRex.Modelos.Shared.Printing.PosPrintingFormatInfo),
					Query=@"select IntIdEmpresa,    dbo.gep('PosPrintingPaperWidthChars') as PosPrintingPaperWidthChars,    dbo.gep('PosPrintingDecimalesMoneda') as PosPrintingDecimalesMoneda,    dbo.gep('PosPrintingMonedaLength') as PosPrintingMonedaLength,    dbo.gep('PosPrintingDecimalesCantidad') as PosPrintingDecimalesCantidad,    dbo.gep('PosPrintingCantidadLength') as PosPrintingCantidadLength,    dbo.gep('PosPrintingTitleFontSize') as PosPrintingTitleFontSize,    dbo.gep('PosPrintingSubTitleFontSize') as PosPrintingSubTitleFontSize,    dbo.gep('PosPrintingDetailFontSize') as PosPrintingDetailFontSize,    dbo.gep('PosInvoicePrintingMode') as PosInvoicePrintingMode,    dbo.gep('PosPrintingPrintRelatedMaterials') as PosPrintingPrintRelatedMaterials,    dbo.gep('PosPrintingSubFooterFontSize') as PosPrintingSubFooterFontSize,    dbo.gep('PosPrintingFeedLines') as PosPrintingFeedLines,   dbo.gep('PosPrintingCommandSet') as PosPrintingCommandSet,    dbo.gep('PosPrintingComandaHeaderLines') as PosPrintingComandaHeaderLines from Merlin_VW_ParametrosEmpresa "

				},
				new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_TiposDocumentos),
                    Query=@"select *    from Merlin_TiposDocumentos    where IntIdDocumento = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(DnaObject),
                    Query=null,
                    GetAction=CacheHelperExtensions.GetDnaAsync,
                    FuncParmType=typeof(DnaElements)
                },
                new CacheObject()
                {
                    Tipo=typeof(EngineDocument),
                    Query=null,
                    GetAction= CacheHelperExtensions.GetEngineDoc,
                    FuncParmType=typeof(string)
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Modulos),
                    Query=@"select * from Merlin_Modulos    where IntIdModulo = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_UnidadesDeMedida),
                    Query=@"select * from Merlin_UnidadesDeMedida    where IntIdUM = @Key "
                },
                  new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_UnidadesDeMedida),
                    Query=@"select * from Merlin_UnidadesDeMedida    where IntIdUM = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa_x_Modulo),
                    Query=@"select * from Merlin_ParametrosEmpresa_x_Modulo    where IntIdModulo = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Archivos.Merlin_RutasActivas),
                    Query=@"select * from Merlin_RutasActivas    where IntIdArchivo = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ParametrosEmpresa_CentrosDeCosto),
                    Query=@"select * from Merlin_ParametrosEmpresa_CentrosDeCosto    where IntIdCentroDeCostos = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Modulos_BehaviorsDetalle),
                    Query=@"select * from Merlin_Modulos_BehaviorsDetalle    where IntIdModulo = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosFacturacion),
                    Query=@"select * from Merlin_ConceptosFacturacion    where NumIdConcepto = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_ConceptosTransaccionales),
                    Query=@"select * from Merlin_ConceptosTransaccionales    where IntIdConceptoTransaccional = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Monedas),
                    Query=@"select * from Merlin_Monedas    where IntIdMoneda = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_TiposDocumentos_Resoluciones),
                    Query=@"select * from Merlin_TiposDocumentos_Resoluciones    where IntIdResolucion = @Key "
                },
                 new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_TiposDocumentos_TiposDeResoluciones),
                    Query=@"select * from Merlin_TiposDocumentos_TiposDeResoluciones    where Id = @Key "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_PreferenciasUsuario),
                    Query=@"select * from EvvaRex_PreferenciasUsuario    where IdPreferencia = @Key and Usuario = @Key2 "
                },
                new CacheObject()
                {
                    Tipo=typeof(ArgsImpuestoEmpresaModulo),
                    Query=@"SELECT Merlin_Modulos.DocMgr_ModoImpuestosVentasCompras,   dbo.gep('BitNoCalcularImpuestosSobreObsequios') AS BitNoCalcularImpuestosSobreObsequios, 
  dbo.gep('BitNoCalcImpuestosVentas') AS BitNoCalcImpuestosVentas, 
  dbo.gep('ImpoConsumoLicoresAfectaBaseIvaEnVentas') AS ImpoConsumoLicoresAfectaBaseIvaEnVentas, 
  dbo.gep('BitAsumirImpuestosObsequios') AS BitAsumirImpuestosObsequios, 
  Merlin_Monedas.IntPlazasDecimales, Merlin_Monedas.StrFuncionredondeo 
FROM Merlin_Modulos WITH(nolock) CROSS JOIN 
   Merlin_Monedas WITH(nolock) 
WHERE(Merlin_Modulos.IntIdModulo = @Key and IntIdMoneda = @Key2) 
"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_Ciclos),
                    Query=@"select *    from Merlin_Ciclos    where @Key between DatFechaDesde and DatFechaHasta "
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_TipoPeriodoAlquiler),
                    Query=@"select * 
    from EvvaRex_TipoPeriodoAlquiler 
    where IntIdUM = @Key 
"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.Merlin_AF_TiposDeActivos),
                    Query=@"select * 
    from Merlin_AF_TiposDeActivos 
    where IntIdTipoActivo = @Key 
"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.EmailSettings),
                    Query=@"select dbo.gep('StrSmtp_Server') as Host 
    , dbo.gep('StrSmtp_User') as SmtpUser 
    , dbo.gep('StrSmtp_Password') as SmtpPassword 
    , dbo.gep('StrSmtp_MailFrom') as SmtpSender 
    , dbo.gep('Smtp_EnableSSL') as EnableSSL 
    , dbo.gep('IntSmtp_Port') as Port 
    , dbo.gep('EmailSMTPAlterantePort') as AlternativePort 
    , dbo.gep('EmailSMTPUsarPuertoAlterno') as UseAlternativePort 
    , dbo.gep('EmailPermitirAutoEnviarse') as PermitirAutoEnviarse 
"
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_DemandaFlujo),
                    Query=null,
                    GetAction= CacheHelperExtensions.GetFlujoDemanda,
                    FuncParmType=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_DemandaFlujo)
                },
                new CacheObject()
                {
                    Tipo=typeof(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_DemandaFlujoDealle),
                    Query=@"select * from EvvaRex_DemandaFlujoDealle where Id = @Key",
                    GetAction=null
                }
            };

        }
    }
}
