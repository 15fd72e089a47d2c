/*
 * Keeps one CatalogTenantSlot per tenant id in a thread-safe dictionary, created on first request
 * and reused by every later lookup of that id.
 */
using System.Collections.Concurrent;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Auth;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.UI.Blazor.Services
{
    /// <summary>
    /// Singleton cache entries shared across scopes for the same circuit tenant id.
    /// </summary>
    public sealed class CatalogCacheStore
    {
        /// <summary>
        /// Case-insensitive keys plus trimming mean " t1 " and "T1" resolve to the same slot.
        /// </summary>
        private readonly ConcurrentDictionary<string, CatalogTenantSlot> _slots =
            new(StringComparer.OrdinalIgnoreCase);

        public CatalogTenantSlot GetSlot(string tenantId)
        {
            // Null, empty or whitespace ids share CatalogTenantSlot.Empty, which is never added to
            // the dictionary.
            if (string.IsNullOrWhiteSpace(tenantId))
            {
                return CatalogTenantSlot.Empty;
            }

            var key = NormalizeTenantId(tenantId);
            // Under concurrent first calls the factory may run more than once, but GetOrAdd keeps
            // and returns a single slot per key.
            return _slots.GetOrAdd(key, static _ => new CatalogTenantSlot());
        }

        public static string NormalizeTenantId(string tenantId)
        {
            return tenantId.Trim();
        }
    }
}
