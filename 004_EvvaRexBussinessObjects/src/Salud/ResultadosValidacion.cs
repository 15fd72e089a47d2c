using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;

namespace EvvaRex.BussinessObjects.Salud
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ResultadosValidacion
    {

        [Newtonsoft.Json.JsonProperty("Clase", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Clase { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("Codigo", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Codigo { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("Descripcion", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Descripcion { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("Observaciones", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Observaciones { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("PathFuente", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PathFuente { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("Fuente", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Fuente { get; set; } = default!;


        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

    }

        public class SisproApiService : IDisposable
        {
        private static System.Net.Http.HttpClient? _HttpClient;
        private static readonly object _HttpClientLock = new object();
        private static int _HttpClientUsers;
        private bool _disposed;
        public System.Net.Http.HttpClient HttpClient
        {
            get
            {
                if (_HttpClient == null)
                {

                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    var handler = new System.Net.Http.HttpClientHandler()
                    {
                        ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
                            errors == System.Net.Security.SslPolicyErrors.None || (message?.RequestUri?.IsLoopback ?? false)
                    };

                    _HttpClient = new System.Net.Http.HttpClient(handler);
                    
                    _HttpClient.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (compatible;)");

                    if (!_HttpClient.DefaultRequestHeaders.Accept.Contains(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json")))
                    {
                        _HttpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                    }

                }
                return _HttpClient;
            }
        }

        private Uri Url { get; set; }

        public SisproApiService(Uri url)
        {
            this.Url = url;
            lock (_HttpClientLock)
            {
                _HttpClientUsers++;
            }
        }

        public Client Client
        {
            get
            {
                return new Client(this.Url.AbsoluteUri, this.HttpClient);
            }
        }

        public bool CheckHealth()
        {
            try
            {
                var uriConstructed = $"{Url}health";

                var req = this.HttpClient.GetAsync(uriConstructed).Result;

                return req.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }

        }

        public void Dispose()
        {
            lock (_HttpClientLock)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                _HttpClientUsers--;
                if (_HttpClientUsers == 0 && _HttpClient != null)
                {
                    _HttpClient.Dispose();
                    _HttpClient = null;
                }
            }
        }
    }
}
