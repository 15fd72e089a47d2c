/*
 * Attaches a fixed bearer token, supplied once at construction, to outgoing requests. One overload
 * sets the Authorization header on a raw HttpRequestMessage and the other adds it to a Kiota
 * RequestInformation. The token is never refreshed or checked here.
 */
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Abstractions.Authentication;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Notifications.MS
{
    public class CustomAuthenticationProvider : IAuthenticationProvider
    {
        private readonly string _accessToken;

        public CustomAuthenticationProvider(string accessToken)
        {
            _accessToken = accessToken;
        }

        public Task AuthenticateRequestAsync(HttpRequestMessage request)
        {
            // Assigning Authorization replaces any value the request already had.
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", _accessToken);
            return Task.CompletedTask;
        }

     

        // Método con la firma requerida por Kiota
        public Task AuthenticateRequestAsync(RequestInformation request, Dictionary<string, object> additionalAuthenticationContext = null, CancellationToken cancellationToken = default)
        {
            request.Headers.Add("Authorization", $"Bearer {_accessToken}");
            return Task.CompletedTask;
        }
    }
}
