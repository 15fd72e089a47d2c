/*
 * Models one hospital-stay entry of the services JSON, with both the start date and the optional
 * discharge date formatted by CustomDateFormatConverter. Each property maps to a camelCase key,
 * and IdPaciente is kept out of the payload.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;

    public class Hospitalizacion
    {
        /// <summary>
        /// Ignored by the serializer, so it is zero after deserialization unless the program sets
        /// it afterwards.
        /// </summary>
        [JsonIgnore]
        public decimal IdPaciente { get; set; }

        [JsonProperty("codPrestador")]
        public string CodPrestador { get; set; }

        [JsonProperty("viaIngresoServicioSalud")]
        public string ViaIngresoServicioSalud { get; set; } // 06 paso de hospitalizacion a hospitalizacion

        /// <summary>
        /// Required because DateTime cannot be null, so an unset value is written as
        /// DateTime.MinValue in the minute pattern.
        /// </summary>
        [JsonProperty("fechaInicioAtencion")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime FechaInicioAtencion { get; set; }

        [JsonProperty("numAutorizacion")]
        public string NumAutorizacion { get; set; }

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

        [JsonProperty("codComplicacion")]
        public string CodComplicacion { get; set; }

        [JsonProperty("condicionDestinoUsuarioEgreso")]
        public string CondicionDestinoUsuarioEgreso { get; set; }

        [JsonProperty("codDiagnosticoMuerte")]
        public string CodDiagnosticoMuerte { get; set; }

        /// <summary>
        /// Nullable so a stay without a discharge can be held; the converter's ReadJson returns
        /// null for a JSON null token, and a null value goes out as JSON null under default
        /// settings.
        /// </summary>
        [JsonProperty("fechaEgreso")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime? FechaEgreso { get; set; }

        [JsonProperty("consecutivo")]
        public decimal Consecutivo { get; set; }
    }}
