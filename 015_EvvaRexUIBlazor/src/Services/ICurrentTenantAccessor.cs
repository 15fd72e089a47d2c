/*
 * Exposes the current tenant id as a string; unlike ICatalogCache.CurrentTenantId, it is declared
 * non-nullable.
 */
using System.Security.Claims;

namespace EvvaRex.UI.Blazor.Services;

public interface ICurrentTenantAccessor
{
    string TenantId { get; }
}
