/*
 * Request body model that pairs a document id with location, check-in, print and cash-movement
 * data. Newtonsoft.Json maps each property to a JSON key spelled exactly like the property. The
 * second constructor only copies its optional arguments, so an instance built with no arguments
 * has every member null.
 */
namespace EvvaRex.Modelos.Shared.Api.AppClient.Models
{
    using Newtonsoft.Json;

    public class ConfirmarDocumentoModel
    {
        /// <summary>
        /// Initializes a new instance of the ConfirmarDocumentoModel class.
        /// </summary>
        public ConfirmarDocumentoModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ConfirmarDocumentoModel class.
        /// </summary>
        public ConfirmarDocumentoModel(string creds = default(string), string idDocumento = default(string), int? idUbicacion = default(int?), string checkInObject = default(string), string guid = default(string), int? printVersionOption = default(int?), string movCaja = default(string), double? idTercero = default(double?))
        {
            // Each argument defaults to null, so callers can name only the fields they need and
            // the rest stay unset.
            Creds = creds;
            IdDocumento = idDocumento;
            IdUbicacion = idUbicacion;
            CheckInObject = checkInObject;
            Guid = guid;
            PrintVersionOption = printVersionOption;
            MovCaja = movCaja;
            IdTercero = idTercero;
        }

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
        /// Unlike the int? IdUbicacion, IdTercero is a nullable double, so this id travels as a
        /// JSON number that may carry a fraction.
        /// </summary>
        [JsonProperty(PropertyName = "IdTercero")]
        public double? IdTercero { get; set; }

    }
}
