/*
 * Models one procedure entry of the services JSON. Each property maps to a camelCase key, the
 * start date uses CustomDateFormatConverter's minute pattern, and IdPaciente stays in memory only.
 * Unlike Consulta, it carries one related diagnosis plus a complication code, and it adds the
 * entry route and MIPRES id.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;


    public class Procedimiento
    {
        /// <summary>
        /// Excluded from JSON in both directions, so it stays zero after deserialization until the
        /// program assigns it.
        /// </summary>
        [JsonIgnore]
        public decimal IdPaciente { get; set; }


        [JsonProperty("codPrestador")]
        public string CodPrestador { get; set; } // Asignado por el prestador

        /// <summary>
        /// The seconds of the start time are dropped when written, so a value read back differs
        /// from one that had seconds.
        /// </summary>
        [JsonProperty("fechaInicioAtencion")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime FechaInicioAtencion { get; set; }

        [JsonProperty("idMIPRES")]
        public string IdMIPRES { get; set; } // Asignado por el MIPRES

        [JsonProperty("numAutorizacion")]
        public string NumAutorizacion { get; set; } // Asignado por la EPS

        [JsonProperty("codProcedimiento")]
        public string CodProcedimiento { get; set; } //Código procedimientos CUPS

        [JsonProperty("viaIngresoServicioSalud")]
        public string ViaIngresoServicioSalud { get; set; } // 06 paso de hospitalizacion a hospitalizacion

        [JsonProperty("modalidadGrupoServicioTecSal")]
        public string ModalidadGrupoServicioTecSal { get; set; } // Código Forma de acceso a la prestación del servicio

        [JsonProperty("grupoServicios")]
        public string GrupoServicios { get; set; }

        /// <summary>
        /// An int, so it is written as a JSON number while GrupoServicios beside it stays a string.
        /// </summary>
        [JsonProperty("codServicio")]
        public int CodServicio { get; set; }


        [JsonProperty("finalidadTecnologiaSalud")]
        public string FinalidadTecnologiaSalud { get; set; }


        [JsonProperty("tipoDocumentoIdentificacion")]
        public string TipoDocumentoIdentificacion { get; set; }

        [JsonProperty("numDocumentoIdentificacion")]
        public string NumDocumentoIdentificacion { get; set; }

        [JsonProperty("codDiagnosticoPrincipal")]
        public string CodDiagnosticoPrincipal { get; set; } // Diagnóstico principal

        /// <summary>
        /// Only one related diagnosis here, while Consulta carries three numbered ones.
        /// </summary>
        [JsonProperty("codDiagnosticoRelacionado")]
        public string CodDiagnosticoRelacionado { get; set; }
        

        [JsonProperty("codComplicacion")]
        public string CodComplicacion { get; set; }

        /// <summary>
        /// Money values are decimal and serialize as JSON numbers; nothing here relates VrServicio
        /// to ValorPagoModerador.
        /// </summary>
        [JsonProperty("vrServicio")]
        public decimal VrServicio { get; set; }

        [JsonProperty("conceptoRecaudo")]
        public string ConceptoRecaudo { get; set; }

        [JsonProperty("valorPagoModerador")]
        public decimal ValorPagoModerador { get; set; }
        [JsonProperty("numFEVPagoModerador")]
        public string NumFEVPagoModerador { get; set; }

        [JsonProperty("consecutivo")]
        public decimal Consecutivo { get; set; }
    }

}
