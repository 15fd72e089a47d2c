namespace EvvaRex.Common.API.CustomerCare
{
    using System = global::System;

    /// <summary>
    /// Clase para manejo de las peticiones de licenciamiento en CustomerCare.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.4.6.0 (Newtonsoft.Json v11.0.0.0)")]
    public class LicencingModel 
    {
        /// <summary>
        /// Info del customer:  (name<character>id)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("customerInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerInfo { get; set; }

        /// <summary>
        /// Id del Customer
        /// </summary>
        [Newtonsoft.Json.JsonProperty("customerId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double CustomerId { get; set; }

        /// <summary>
        /// Id del dispositivo desde donde se realiza la peticion.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("deviceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DeviceId { get; set; }

        [Newtonsoft.Json.JsonProperty("custIdInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustIdInfo { get; set; }

        /// <summary>
        /// Parametro para indicar si el cliente se encuentra en modo sin internet.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("localMode", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool LocalMode { get; set; }

        /// <summary>
        /// Identificación del cliente, en caso de que se requiera validar dispositivo por facial
        /// </summary>
        [Newtonsoft.Json.JsonProperty("identificacion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Identificacion { get; set; }

        /// <summary>
        /// Código de activación.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("activationCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActivationCode { get; set; }

        [Newtonsoft.Json.JsonProperty("custInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustInfo { get; set; }

        [Newtonsoft.Json.JsonProperty("deviceGuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DeviceGuid { get; set; }

        /// <summary>
        /// Token del cliente.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("custToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustToken { get; set; }

        /// <summary>
        /// Id de la appmode configurada
        /// </summary>
        [Newtonsoft.Json.JsonProperty("appMode", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int AppMode { get; set; }

        [Newtonsoft.Json.JsonProperty("reporte", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Reporte { get; set; }
    }
}
