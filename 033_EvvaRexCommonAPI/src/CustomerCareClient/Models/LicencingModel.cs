/*
 * Carries licensing data to and from a REST service as JSON. Newtonsoft.Json maps each property to
 * the camelCase key named in its JsonProperty attribute. Every value is a reference or nullable
 * type, so a key missing from the payload leaves its property null. Instances come either from the
 * parameterless constructor, which a deserializer can call before setting properties, or from the
 * constructor that takes every field as an optional argument.
 */
using Microsoft.Rest;
using Newtonsoft.Json;



namespace EvvaRex.Common.API.CustomerCareClient.Models
{
    /// <summary>
    /// Holds no logic; every property has a public setter, so callers can change any field after
    /// construction.
    /// </summary>
    public class LicencingModel
    {
        /// <summary>
        /// Initializes a new instance of the LicencingModel class.
        /// </summary>
        public LicencingModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the LicencingModel class.
        /// </summary>
        public LicencingModel(string customerInfo = default(string), double? customerId = default(double?), string deviceId = default(string), string custIdInfo = default(string), bool? localMode = default(bool?), string identificacion = default(string), string activationCode = default(string), string custInfo = default(string), string deviceGuid = default(string), string custToken = default(string), int? appMode = default(int?), string reporte = default(string))
        {
            // Each argument is assigned to its matching property without checks. An omitted
            // argument stays null, so new LicencingModel(deviceId: "x") sets only DeviceId.
            CustomerInfo = customerInfo;
            CustomerId = customerId;
            DeviceId = deviceId;
            CustIdInfo = custIdInfo;
            LocalMode = localMode;
            Identificacion = identificacion;
            ActivationCode = activationCode;
            CustInfo = custInfo;
            DeviceGuid = deviceGuid;
            CustToken = custToken;
            AppMode = appMode;
            Reporte = reporte;
        }

        [JsonProperty(PropertyName = "customerInfo")]
        public string CustomerInfo { get; set; }

        /// <summary>
        /// Declared as a nullable double, so the JSON number is held as floating point rather than
        /// as an integer.
        /// </summary>
        [JsonProperty(PropertyName = "customerId")]
        public double? CustomerId { get; set; }

        [JsonProperty(PropertyName = "deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty(PropertyName = "custIdInfo")]
        public string CustIdInfo { get; set; }

        /// <summary>
        /// Null here means the key was absent or null, which is distinct from an explicit false.
        /// </summary>
        [JsonProperty(PropertyName = "localMode")]
        public bool? LocalMode { get; set; }

        [JsonProperty(PropertyName = "identificacion")]
        public string Identificacion { get; set; }

        [JsonProperty(PropertyName = "activationCode")]
        public string ActivationCode { get; set; }

        [JsonProperty(PropertyName = "custInfo")]
        public string CustInfo { get; set; }

        [JsonProperty(PropertyName = "deviceGuid")]
        public string DeviceGuid { get; set; }

        [JsonProperty(PropertyName = "custToken")]
        public string CustToken { get; set; }

        [JsonProperty(PropertyName = "appMode")]
        public int? AppMode { get; set; }

        [JsonProperty(PropertyName = "reporte")]
        public string Reporte { get; set; }

    }
}
