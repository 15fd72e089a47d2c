// The pieces of the SISPRO FEV-RIPS API client that SaludFuncs calls (login and package upload),
// beside its generated models LoginResponse, CargarFevRipsResponse and ResultadosValidacion.
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace EvvaRex.BussinessObjects.Salud
{
    public class Identificacion
    {
        [JsonProperty("tipo")]
        public string Tipo { get; set; }

        [JsonProperty("numero")]
        public string Numero { get; set; }
    }

    public class Persona
    {
        [JsonProperty("identificacion")]
        public Identificacion Identificacion { get; set; }
    }

    /// <summary>
    /// Login body: the person who signs in, the provider's NIT and the password.
    /// </summary>
    public class LoginRequest
    {
        [JsonProperty("persona")]
        public Persona Persona { get; set; }

        [JsonProperty("clave")]
        public string Clave { get; set; }

        [JsonProperty("nit")]
        public string Nit { get; set; }
    }

    /// <summary>
    /// A call the API answered with an error status; Response holds the body it sent.
    /// </summary>
    public class ApiException : Exception
    {
        public int StatusCode { get; }

        public string Response { get; }

        public ApiException(string message, int statusCode, string response)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response)
        {
            StatusCode = statusCode;
            Response = response;
        }
    }

    /// <summary>
    /// Posts JSON to the API under baseUrl with the caller's HttpClient (which carries the bearer
    /// token) and reads the JSON answer.
    /// </summary>
    public class Client
    {
        private readonly string _baseUrl;
        private readonly HttpClient _httpClient;

        public Client(string baseUrl, HttpClient httpClient)
        {
            _baseUrl = baseUrl.TrimEnd('/') + "/";
            _httpClient = httpClient;
        }

        public Task<LoginResponse> LoginSISPROAsync(LoginRequest body)
            => PostAsync<LoginResponse>("api/Auth/LoginSISPRO", body);

        public Task<CargarFevRipsResponse> CargarFevRipsAsync(EvvaRex.Modelos.Shared.Salud.Rips.Rips body)
            => PostAsync<CargarFevRipsResponse>("api/PaquetesFevRips/CargarFevRips", body);

        private async Task<T> PostAsync<T>(string path, object body)
        {
            using var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            using var response = await _httpClient.PostAsync(_baseUrl + path, content).ConfigureAwait(false);
            var text = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                throw new ApiException("The HTTP status code of the response was not expected.", (int)response.StatusCode, text);
            return JsonConvert.DeserializeObject<T>(text);
        }
    }
}
