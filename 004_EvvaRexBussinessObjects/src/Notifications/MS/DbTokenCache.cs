/*
 * Keeps an MSAL token cache in a database parameter so that tokens outlive the process.
 * RegisterCache hooks two callbacks. Before each cache access, the stored Base64 text is read and
 * deserialized into the cache. After an access that changed the cache, it is serialized,
 * Base64-encoded and written back. A failed read clears the stored value and leaves the cache as
 * it was.
 */
using Microsoft.Identity.Client;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Tools.Dapper;
using System;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.Notifications.MS
{
    public class DbTokenCache
    {
        private DapperContext Context;

        public DbTokenCache(DapperContext context)
        {
            Context = context;
        }

        public void RegisterCache(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        private void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            byte[] cacheData = ReadCacheFromDb();
            // A null result means the read failed and the stored value was already cleared, so
            // nothing is deserialized.
            if (cacheData != null)
            {
                args.TokenCache.DeserializeMsalV3(cacheData);
            }
        }

        private void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // Writes happen only when MSAL reports a change, so plain reads of the cache cost no
            // database update.
            if (args.HasStateChanged)
            {
                byte[] serializedCache = args.TokenCache.SerializeMsalV3();
                WriteCacheToDb(serializedCache);
            }
        }

        private byte[] ReadCacheFromDb()
        {
            using var dpCx = Cx.Clone(Context);
            try
            {
                var ctx = Cache.GetParm<string>(nameof(ConstantesFlex.EmailOautCache), dpCx);
                // A null parameter becomes an empty string, which decodes to an empty array. Text
                // that is not valid Base64 throws and falls into the catch.
                return Convert.FromBase64String(ctx ?? string.Empty);
            }
            catch (Exception)
            {
                // Any failure, malformed Base64 included, overwrites the stored value with an
                // empty string so later reads stop failing. It returns null so the caller skips
                // deserialization.
                Cache.UpdateParm(nameof(ConstantesFlex.EmailOautCache), string.Empty, Context);
                return null;
            }
        }

        private void WriteCacheToDb(byte[] cacheData)
        {
            using var dpCx = Cx.Clone(Context);
            var ctxEncoded = Convert.ToBase64String(cacheData);
            Cache.UpdateParm(nameof(ConstantesFlex.EmailOautCache), ctxEncoded, Context);
            // After the update through the original context, the parameter is read back through
            // the cloned context with the third argument set to true.
            Cache.GetParm<string>(nameof(ConstantesFlex.EmailOautCache), dpCx, true);
        }


    }
}
