/*
 * Thin wrapper that pairs a base URI with one HttpClient shared by every instance. Each new
 * wrapper increments a static live count under a lock, and Dispose decrements it. The shared
 * client is created lazily the first time it is accessed.
 */
using System;
using System.Net.Http;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public class AppServicesWebApiClient : IDisposable
    {
        private static HttpClient _HttpClient;
        private static readonly object _InstanceLock = new object();
        /// <summary>
        /// Counts wrappers that have not been disposed yet; every change to it happens under
        /// _InstanceLock.
        /// </summary>
        private static int _InstanceCount;
        private bool _Disposed;
        private Uri Url { get; set; }
        public AppServicesWebApiClient(Uri url)
        {
            this.Url = url;
            lock (_InstanceLock)
            {
                _InstanceCount++;
            }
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

        /// <summary>
        /// Each access creates a new SecurityClient; all of them use the shared HttpClient, with
        /// this wrapper's URI as the base URL.
        /// </summary>
        public SecurityClient Security => new SecurityClient(HttpClient) { BaseUrl = Url.AbsoluteUri };

        /// <summary>
        /// Disposing the last live wrapper disposes the shared client; the next access makes a new one.
        /// </summary>
        public void Dispose()
        {
            lock (_InstanceLock)
            {
                // A second Dispose on the same wrapper returns early, so the count drops only once
                // per instance.
                if (_Disposed)
                    return;
                _Disposed = true;
                if (--_InstanceCount > 0)
                    return;
                HttpClient.Dispose();
                _HttpClient = null;
            }
        }
    }
}
