/*
 * Runs StrawberryShake GraphQL operations and turns their results into AppServicesResponse
 * objects. ExecuteGql fetches a bearer token, makes it current through GraphQlBearerAsyncLocal for
 * the duration of the call, and passes the result to FormatResponse. FormatResponse first maps
 * client errors into EstadoValidar through HandleErrors, with authorization errors also
 * redirecting to the login page. Only then does it copy the selected data into the shared model
 * type through a JSON round trip in BridgeToType.
 */
using StrawberryShake;
using System.Text.Json;
using EvvaRex.Modelos.Shared.AppServices;

namespace EvvaRex.UI.Blazor.Services
{
    public class GrapQLHelperService
    {
        IAuthTokenHydrationService _authTokenHydration;
        VldHelperService _vldHelperService;
        Microsoft.AspNetCore.Components.NavigationManager _navigationManager;
        readonly JsonSerializerOptions _jsonOptions;

        public GrapQLHelperService(
            IAuthTokenHydrationService authTokenHydration,
            Microsoft.AspNetCore.Components.NavigationManager navigationManager,
            VldHelperService vldHelperService)
        {
            _authTokenHydration = authTokenHydration;
            _vldHelperService = vldHelperService;
            _navigationManager = navigationManager;
            _jsonOptions = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };
        }

        public AppServicesResponse<TOut> FormatResponse<TResultData, TOut>(
            IOperationResult<TResultData> result,
            Func<TResultData, object> ssSelector)
            where TResultData : class
        {
            AppServicesResponse<TOut> response = new AppServicesResponse<TOut>();

            // Errors are applied first, so Data is only filled when the response is still valid
            // afterwards; otherwise Data stays at its default.
            HandleErrors(result.Errors, response);

            if (response.IsValid)
            {
                // The selector picks the part of the generated result to return, which
                // BridgeToType then copies into TOut.
                response.Data = BridgeToType<TOut>(ssSelector(result.Data));
            }

            return response;
        }

        public AppServicesResponse<TOut> FormatResponse<TResultData, TOut>(
            IOperationResult<TResultData> result,
            Func<TResultData, object> ssSelector,
            TOut defaultValue)
            where TResultData : class
        {
            AppServicesResponse<TOut> response = new AppServicesResponse<TOut>();

            HandleErrors(result.Errors, response);

            if (response.IsValid)
            {
                var sourceValue = ssSelector(result.Data);
                // Differs from the overload above only here: a null selection yields defaultValue,
                // for example an empty list, rather than default(TOut).
                response.Data = sourceValue == null ? defaultValue : BridgeToType<TOut>(sourceValue);
            }

            return response;
        }

        public async Task<AppServicesResponse<TOut>> ExecuteGql<TResultData, TOut>(
            Func<Task<IOperationResult<TResultData>>> executeAsync,
            Func<TResultData, object> ssSelector,
            TOut defaultValue = default)
            where TResultData : class
        {
            try
            {
                var token = await _authTokenHydration.GetBearerTokenAsync();
                // Without a token the operation is never sent; the caller gets an inconsistency
                // and the app is sent to the login page.
                if (string.IsNullOrWhiteSpace(token))
                {
                    var unauthResponse = new AppServicesResponse<TOut>();
                    unauthResponse.EstadoValidar.AddInconsistencia(
                        "Sesión no válida. Inicie sesión nuevamente.");
                    TryNavigateToLogin(_navigationManager);
                    return unauthResponse;
                }

                // The token is visible to code running inside this scope, including across the
                // await below, and the previous value is restored when the scope ends, even if the
                // call throws.
                using (GraphQlBearerAsyncLocal.Use(token))
                {
                    var result = await executeAsync();
                    return FormatResponse<TResultData, TOut>(result, ssSelector, defaultValue);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only this exception type redirects to login; any other exception is just wrapped
                // into the response.
                TryNavigateToLogin(_navigationManager);
                return new AppServicesResponse<TOut>(ex);
            }
            catch (Exception ex)
            {
                return new AppServicesResponse<TOut>(ex);
            }
        }

        void TryNavigateToLogin(Microsoft.AspNetCore.Components.NavigationManager navigationManager)
        {
            try
            {
                // forceLoad true makes a full page load instead of in-app navigation; any
                // exception from NavigateTo is swallowed so the error path can continue.
                navigationManager.NavigateTo("/login", true);
            }
            catch
            {
            }
        }

        public T BridgeToType<T>(object ssData)
        {
            if (ssData is null)
                return default;

            // Round-trips through JSON with case-insensitive names, so a generated client type
            // maps onto a shared model with matching property names; null input gives default(T).
            var json = JsonSerializer.Serialize(ssData, _jsonOptions);
            return JsonSerializer.Deserialize<T>(json, _jsonOptions);
        }

        private void HandleErrors(IReadOnlyList<IClientError> errors, AppServicesResponse response)
        {
            if (errors == null || errors.Count <= 0)
            {
                return;
            }

            // Each error is handled by the first rule that fits: authorization error, then an
            // estadoValidar extension, then the plain message.
            foreach (var error in errors)
            {
                // Every authorization error repeats the notification and redirect, so two such
                // errors produce two notifications.
                if (IsAuthorizationError(error))
                {
                    _vldHelperService.NotificarError("No autorizado. Por favor, inicie sesión.");
                    TryNavigateToLogin(_navigationManager);
                    response.EstadoValidar.AddInconsistencia(
                        "Sesión no válida o expirada. Inicie sesión nuevamente.");
                    continue;
                }

                if (TryMergeEstadoValidarExtension(error, response))
                {
                    continue;
                }

                response.EstadoValidar.AddInconsistencia(error.Message);
            }
        }

        static bool IsAuthorizationError(IClientError error)
        {
            if (string.Equals(error.Code, "UNAUTHORIZED", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(error.Code, "AUTH_NOT_AUTHENTICATED", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(error.Code, "AUTH_NOT_AUTHORIZED", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Besides the three codes, a message containing "not authorized" in any letter case
            // also counts; a null message does not.
            return error.Message?.Contains("not authorized", StringComparison.OrdinalIgnoreCase) == true;
        }

        bool TryMergeEstadoValidarExtension(IClientError error, AppServicesResponse response)
        {
            var extensions = error.Extensions;
            // The extension must already be a JsonElement; any other value, or no extension at
            // all, leaves the plain message to be used.
            if (extensions == null ||
                !extensions.TryGetValue("estadoValidar", out var estadoValidarExt) ||
                estadoValidarExt is not JsonElement estadoElement)
            {
                return false;
            }

            try
            {
                // The property name match here is case-sensitive, while the list items are read
                // with the case-insensitive options.
                if (!estadoElement.TryGetProperty("listaInconsistencias", out var inconsistenciasElement))
                {
                    return false;
                }

                var inconsistencias = JsonSerializer.Deserialize<List<EvvaRex.Modelos.Shared.Base.InfoEstado>>(
                    inconsistenciasElement,
                    _jsonOptions);

                // A null or empty list returns false so the caller falls back to the raw message;
                // the same happens on any parse exception.
                if (inconsistencias is not { Count: > 0 })
                {
                    return false;
                }

                foreach (var inconsistencia in inconsistencias)
                {
                    response.EstadoValidar.ListaInconsistencias.Add(inconsistencia);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
