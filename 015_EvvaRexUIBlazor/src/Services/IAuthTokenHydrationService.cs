/*
 * Supplies a bearer token as a string, obtained asynchronously.
 */
namespace EvvaRex.UI.Blazor.Services;

public interface IAuthTokenHydrationService
{
    Task<string> GetBearerTokenAsync();
}
