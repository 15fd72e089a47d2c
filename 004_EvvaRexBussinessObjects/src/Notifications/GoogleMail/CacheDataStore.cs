/*
 * Keeps Google API credential data for the IDataStore contract as JSON strings in an in-memory
 * dictionary and mirrors it to one persisted parameter, EmailOautCache, through Cache with the
 * given DapperContext. Store and delete calls change memory first and then the parameter. Reads
 * try memory and fall back to the parameter, copying what they find into memory.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using Google.Apis.Util.Store;

using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;

namespace EvvaRex.BussinessObjects.Notifications.GoogleMail
{
    public class CacheDataStore : IDataStore
    {
        private readonly DapperContext _context;
        /// <summary>
        /// Per-instance memory copy holding JSON text, which is deserialized again on every read.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _cache = new ConcurrentDictionary<string, string>();
        public CacheDataStore(DapperContext context)
        {
            _context = context;
        }

        public async Task ClearAsync()
        {
            _cache.Clear();
            await Cache.UpdateParmAsync("EmailOautCache", string.Empty, _context);
        }

        public async Task DeleteAsync<T>(string key)
        {
            _cache.TryRemove(key, out _);
            await Cache.UpdateParmAsync("EmailOautCache", string.Empty, _context);
        }

        public async Task<T> GetAsync<T>(string key)
        {
            if (_cache.TryGetValue(key, out string value))
            {
                return JsonConvert.DeserializeObject<T>(value);
            }

            // Fallback to fetching from the cache if not found in memory
            string cachedData = await Cache.GetParmAsync<string>("EmailOautCache", _context);
            if (!string.IsNullOrEmpty(cachedData))
            {
                // The parameter holds one value for all keys, so a miss on any key loads that same
                // value and caches it under the key.
                _cache[key] = cachedData;
                return JsonConvert.DeserializeObject<T>(cachedData);
            }

            // With nothing in memory and a null or empty parameter, the result is default(T), e.g.
            // null for a token class.
            return default;
        }

        public async Task StoreAsync<T>(string key, T value)
        {
            string serializedValue = JsonConvert.SerializeObject(value);
            _cache[key] = serializedValue;
            await Cache.UpdateParmAsync("EmailOautCache", serializedValue, _context);
        }
    }
}
