/*
 * Models one newborn entry of the services JSON: identity, birth data and discharge. The birth
 * date is required and the discharge date optional, and both go through
 * CustomDateFormatConverter's minute pattern; IdPaciente stays out of the payload.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    

    using Newtonsoft.Json;
    using System;

    public class RecienNacido
    {
        /// <summary>
        /// Ignored by the serializer, so it is zero after deserialization unless set later.
        /// </summary>
        [JsonIgnore]
        public decimal IdPaciente { get; set; }

        [JsonProperty("codPrestador")]
        public string CodPrestador { get; set; }

        [JsonProperty("tipoDocumentoIdentificacion")]
        public string TipoDocumentoIdentificacion { get; set; }

        [JsonProperty("numDocumentoIdentificacion")]
        public string NumDocumentoIdentificacion { get; set; }

        /// <summary>
        /// Required DateTime, so the birth time is written to the minute and an unset value comes
        /// out as DateTime.MinValue.
        /// </summary>
        [JsonProperty("fechaNacimiento")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime FechaNacimiento { get; set; }

        /// <summary>
        /// EdadGestacional and NumConsultasCPrenatal are ints written as JSON numbers, so
        /// fractional values cannot be held.
        /// </summary>
        [JsonProperty("edadGestacional")]
        public int EdadGestacional { get; set; }

        [JsonProperty("numConsultasCPrenatal")]
        public int NumConsultasCPrenatal { get; set; }

        [JsonProperty("codSexoBiologico")]
        public string CodSexoBiologico { get; set; }

        /// <summary>
        /// An int, so the weight is a whole number written as a JSON number.
        /// </summary>
        [JsonProperty("peso")]
        public int Peso { get; set; }

        [JsonProperty("codDiagnosticoPrincipal")]
        public string CodDiagnosticoPrincipal { get; set; }

        [JsonProperty("condicionDestinoUsuarioEgreso")]
        public string CondicionDestinoUsuarioEgreso { get; set; } //1=vivo // 2=muerto

        [JsonProperty("codDiagnosticoCausaMuerte")]
        public string CodDiagnosticoCausaMuerte { get; set; }

        /// <summary>
        /// Nullable, so a missing discharge reads as null from a JSON null and is written as null
        /// under default settings.
        /// </summary>
        [JsonProperty("fechaEgreso")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime? FechaEgreso { get; set; }


        [JsonProperty("consecutivo")]
        public decimal Consecutivo { get; set; }
    }



}
