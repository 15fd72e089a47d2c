/*
 * Reads and writes values in ASP.NET Core's ProtectedLocalStorage, which encrypts them with data
 * protection before they reach the browser's localStorage. A stored "authToken" is used to
 * authenticate HttpClient calls. ProtectedLocalStorageService wraps the storage for injection and
 * delegates user-name handling to the extension methods, which keep the name under the "user" key.
 * ReadWithAuthHandleAsync answers a 401 by blanking the stored token, which EnsureAuthTokenAsync
 * then treats as absent, and by sending the browser to the login page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.Services;

public class ProtectedLocalStorageService : IProtectedLocalStorageService
{
    private readonly ProtectedLocalStorage _protectedLocalStorage;

    public ProtectedLocalStorageService( ProtectedLocalStorage protectedLocalStorage )
    {
        this._protectedLocalStorage = protectedLocalStorage;
    }

    public async Task SetItemAsync< T >( string key, T value )
    {
        await _protectedLocalStorage.SetAsync( key, value );
    }

    /// <summary>
    /// Any failure yields default(T) instead of throwing, for example a value that can no longer be
    /// unprotected or JS interop that is unavailable during prerendering. A missing key also gives
    /// default, because the result's Value is unset.
    /// </summary>
    public async Task< T > GetItemAsync< T >( string key )
    {
        try
        {
            ProtectedBrowserStorageResult< T > _Result = await _protectedLocalStorage.GetAsync< T >( key );

            return _Result.Value;
        }
        catch ( Exception )
        {
            return default!;
        }
    }

    public async Task< string > GetUser()
    {
        return await _protectedLocalStorage.GetUser();
    }

    public async Task SetUser( string userName )
    {
        await _protectedLocalStorage.SetUser( userName );
    }

}

public static class ProtectedStorageExtensions
{
    public static class Constants
    {
        public static string NullString = "null";
        public static string AnyField = "~";

        public static string User = "user";

        public static string ConsolidadoView = "consolidadoview";
    }

    /// <summary>
    /// Returns an empty string both when the key is absent and when reading throws, so callers
    /// cannot tell the two cases apart.
    /// </summary>
    public static async Task< string > GetUser( this ProtectedLocalStorage storage )
    {
        string user = string.Empty;

        try
        {
            var result = await storage.GetAsync< string >( Constants.User );
            user = result.Success ? result.Value! : string.Empty;
        }
        catch ( Exception )
        {
        }

        return user!;
    }

    public static async Task SetUser( this ProtectedLocalStorage storage, string user )
    {
        await storage.SetAsync( Constants.User, user );
    }

    /// <summary>
    /// The token is read and attached only while the client has no Authorization header. Once a
    /// header is set, later calls keep it even if the stored token changes, and a blank or missing
    /// token leaves the client unauthenticated. The client is returned typed as its
    /// HttpMessageInvoker base.
    /// </summary>
    public static async Task< HttpMessageInvoker > EnsureAuthTokenAsync( this HttpClient client, IProtectedLocalStorageService localStorage )
    {
        if ( client.DefaultRequestHeaders.Authorization == null )
        {
            var token = await localStorage.GetItemAsync< string >( "authToken" );
            if ( !string.IsNullOrWhiteSpace( token ) )
            {
                client.DefaultRequestHeaders.Authorization =
                            new AuthenticationHeaderValue( "Bearer", token );
            }
        }

        return client;
    }

    /// <summary>
    /// Never returns null: a null response, a 401, any other non-success status or a JSON body of
    /// null all produce new T().
    /// </summary>
    public static async Task< T > ReadWithAuthHandleAsync< T >( this HttpResponseMessage response, IProtectedLocalStorageService localStorageService, AuthenticationStateProvider authStateProvider, NavigationManager navigationManager ) where T : new()
    {
        if ( response == null )
        {
            return new T();
        }

        if ( response.StatusCode == HttpStatusCode.Unauthorized )
        {
            // Eliminar el token de autenticación del localStorage
            await localStorageService.SetItemAsync( "authToken", string.Empty );
            // Acceder al AuthStateProvider personalizado
            if ( authStateProvider is CustomAuthStateProvider customAuthStateProvider )
            {
                customAuthStateProvider.NotifyUserLogout();  // Limpia el estado de autenticación y notifica
            }

            // With forceLoad set to true, the browser does a full page load of /login instead of
            // client-side navigation.
            navigationManager.NavigateTo( "/login", true );
            return new T();
        }

        if ( !response.IsSuccessStatusCode )
        {
            return new T();
        }

        var result = await response.Content.ReadFromJsonAsync< T >();

        return result ?? new T();
    }
}
