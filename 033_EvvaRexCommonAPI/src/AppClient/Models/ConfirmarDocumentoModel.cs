/*
 * Holds the fields of a document confirmation request as string or nullable properties, each
 * serialized by Newtonsoft.Json under a key equal to its property name. Both constructors end by
 * calling the partial CustomInit hook. The parameterized constructor assigns every property before
 * that call, so a hook implementation can read or override the passed values.
 */
namespace EvvaRex.Common.API.AppClient.Models
{
    using Newtonsoft.Json;
    using System;

    public partial class ConfirmarDocumentoModel
    {
        /// <summary>
        /// Initializes a new instance of the ConfirmarDocumentoModel class.
        /// </summary>
        public ConfirmarDocumentoModel()
        {
            // If no other part of the class implements CustomInit, this call does nothing and
            // every property stays null.
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the ConfirmarDocumentoModel class.
        /// </summary>
        public ConfirmarDocumentoModel(string creds = default(string), string idDocumento = default(string), int? idUbicacion = default(int?), string checkInObject = default(string), string guid = default(string), int? printVersionOption = default(int?), string movCaja = default(string), double? idTercero = default(double?))
        {
            // Every parameter defaults to null, so callers can pass only the named arguments they
            // need, and the omitted properties stay null.
            Creds = creds;
            IdDocumento = idDocumento;
            IdUbicacion = idUbicacion;
            CheckInObject = checkInObject;
            Guid = guid;
            PrintVersionOption = printVersionOption;
            MovCaja = movCaja;
            IdTercero = idTercero;
            // This runs last, so any default a hook sets here replaces the value just passed in.
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// The explicit key keeps the JSON name fixed even if the property is renamed.
        /// </summary>
        [JsonProperty(PropertyName = "Creds")]
        public string Creds { get; set; }

        [JsonProperty(PropertyName = "IdDocumento")]
        public string IdDocumento { get; set; }

        [JsonProperty(PropertyName = "IdUbicacion")]
        public int? IdUbicacion { get; set; }

        [JsonProperty(PropertyName = "CheckInObject")]
        public string CheckInObject { get; set; }

        [JsonProperty(PropertyName = "Guid")]
        public string Guid { get; set; }

        [JsonProperty(PropertyName = "PrintVersionOption")]
        public int? PrintVersionOption { get; set; }

        [JsonProperty(PropertyName = "MovCaja")]
        public string MovCaja { get; set; }

        /// <summary>
        /// IdTercero is a nullable double rather than an integer, so it serializes as a JSON
        /// number, or as null when unset.
        /// </summary>
        [JsonProperty(PropertyName = "IdTercero")]
        public double? IdTercero { get; set; }
    }
}
