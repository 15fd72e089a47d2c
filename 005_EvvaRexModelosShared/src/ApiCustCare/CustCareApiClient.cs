/*
 * Entry point for the customer-care API that keeps a base URI and hands out a UtilidadesClient
 * bound to it.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System;
    using System.Net.Http;

    public class CustCareApiClient : IDisposable
    {
        /// <summary>
        /// Static, so one HttpClient is created lazily on first access and shared by every
        /// instance.
        /// </summary>
        private static HttpClient _HttpClient;
        public HttpClient HttpClient { 
            get {
                if (_HttpClient == null ) _HttpClient = new HttpClient();
                return _HttpClient;
            }
        }

        private Uri Url { get; set; }

        public CustCareApiClient(Uri url) 
        { 
            this.Url = url; 
        } // Constructor

        /// <summary>
        /// Each read builds a fresh UtilidadesClient from the absolute URI and the shared
        /// HttpClient.
        /// </summary>
        public UtilidadesClient Utilidades {
            get {
                return new UtilidadesClient(this.Url.AbsoluteUri, this.HttpClient);
            }
        }

        #region IDisposable Support
        public void Dispose()
        {
        }
        #endregion
    } // End of class CustCareApiClient
}
