/*
 * Models one emergency-care entry of the services JSON, with the start date and the optional
 * discharge date both in CustomDateFormatConverter's minute pattern. Each property maps to a
 * camelCase key, and IdPaciente is kept out of the payload.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;

    public class Urgencia
    {
        /// <summary>
        /// Ignored by the serializer, so it stays zero after deserialization until the program sets
        /// it.
        /// </summary>
        [JsonIgnore]
        public decimal IdPaciente { get; set; }

        [JsonProperty("codPrestador")]
        public string CodPrestador { get; set; }

        /// <summary>
        /// Required DateTime, so an unset value goes out as DateTime.MinValue in the minute
        /// pattern.
        /// </summary>
        [JsonProperty("fechaInicioAtencion")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime FechaInicioAtencion { get; set; }

        [JsonProperty("causaMotivoAtencion")]
        public string CausaMotivoAtencion { get; set; }

        [JsonProperty("codDiagnosticoPrincipal")]
        public string CodDiagnosticoPrincipal { get; set; }

        [JsonProperty("codDiagnosticoPrincipalE")]
        public string CodDiagnosticoPrincipalE { get; set; }

        [JsonProperty("codDiagnosticoRelacionadoE1")]
        public string CodDiagnosticoRelacionadoE1 { get; set; }

        [JsonProperty("codDiagnosticoRelacionadoE2")]
        public string CodDiagnosticoRelacionadoE2 { get; set; }

        [JsonProperty("codDiagnosticoRelacionadoE3")]
        public string CodDiagnosticoRelacionadoE3 { get; set; }

        [JsonProperty("condicionDestinoUsuarioEgreso")]
        public string CondicionDestinoUsuarioEgreso { get; set; }

        [JsonProperty("codDiagnosticoCausaMuerte")]
        public string CodDiagnosticoCausaMuerte { get; set; }

        /// <summary>
        /// Nullable, so an open episode has no discharge date; a JSON null reads back as null.
        /// </summary>
        [JsonProperty("fechaEgreso")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime? FechaEgreso { get; set; }

        [JsonProperty("consecutivo")]
        public decimal Consecutivo { get; set; }
    }

}
