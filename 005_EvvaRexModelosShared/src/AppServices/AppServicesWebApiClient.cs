using System;
using System.Net.Http;

namespace EvvaRex.Modelos.Shared.AppServices
{
    /// <summary>
    /// Thin wrapper exposing the security client for one base URL.
    /// </summary>
    public class AppServicesWebApiClient : IDisposable
    {
        /// <summary>
        /// Static, so every instance shares one HttpClient.
        /// </summary>
        private static HttpClient _HttpClient;
        private Uri Url { get; set; }
        public AppServicesWebApiClient(Uri url)
        {
            this.Url = url;
        }

        public HttpClient HttpClient
        {
            get
            {
                if (_HttpClient == null)
                    _HttpClient = new HttpClient();

                return _HttpClient;
            }
        }

        public SecurityClient Security => new SecurityClient(HttpClient) { BaseUrl = Url.AbsoluteUri };

        /// <summary>
        /// Disposing one wrapper disposes the shared client; the next access makes a new one.
        /// </summary>
        public void Dispose()
        {
            HttpClient.Dispose();
            _HttpClient = null;
        }
    }
}
