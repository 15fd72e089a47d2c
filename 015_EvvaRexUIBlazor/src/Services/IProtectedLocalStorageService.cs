/*
 * Declares typed get and set by string key, with GetItemAsync returning a nullable T, plus reading
 * and writing the user name.
 */
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.Services;

public interface IProtectedLocalStorageService
{
    Task SetItemAsync<T>(string key, T value);
    Task<T?> GetItemAsync<T>(string key);
    Task<string> GetUser();
    Task SetUser(string userName);
}
