/*
 * Defines the consultation record of the Rips JSON and the two Newtonsoft converters that the
 * other record types in this namespace also apply. Each public property maps to a camelCase JSON
 * key through JsonProperty, while JsonIgnore members stay in memory and never reach the payload.
 * CustomDateFormatConverter writes and reads dates as text in the minute-precision pattern held in
 * its field, and CustomTrimFormatConverter strips surrounding whitespace from strings in both
 * directions. The record classes carry no logic, so all shaping of the JSON comes from these
 * attributes and converters.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// One consultation entry, held in Servicios.Consultas and serialized along with the rest of a
    /// user's services.
    /// </summary>
    public class Consulta
    {
            /// <summary>
            /// Excluded from JSON in both directions, so a deserialized Consulta leaves it at zero
            /// until the program assigns it.
            /// </summary>
            [JsonIgnore]
            public decimal IdPaciente { get; set; }
         
           [JsonProperty("codPrestador")]
              public string CodPrestador { get; set; }

           /// <summary>
           /// Goes through CustomDateFormatConverter, so seconds and fractions are dropped on
           /// output and a value read back has zero seconds; a time of 14:30:45 is written as
           /// 14:30.
           /// </summary>
           [JsonProperty("fechaInicioAtencion")]
           [JsonConverter(typeof(CustomDateFormatConverter))]
           public DateTime FechalnicioAtencion { get; set; }

            [JsonProperty("numAutorizacion")]
            public string NumAutorizacion { get; set; }

            [JsonProperty("codConsulta")]
            public string CodConsulta { get; set; }


            [JsonProperty("modalidadGrupoServicioTecSal")]
            public string ModalidadGrupoServicioTecSal { get; set; }

            [JsonProperty("grupoServicios")]
            public string GrupoServicios { get; set; }

            /// <summary>
            /// Declared as int, so it goes out as a JSON number rather than a string, unlike the
            /// code fields around it.
            /// </summary>
            [JsonProperty("codServicio")]
            public int CodServicio { get; set; }

            [JsonProperty("finalidadTecnologiaSalud")]
            public string FinalidadTecnologiaSalud { get; set; }

            [JsonProperty("causaMotivoAtencion")]
            public string CausaMotivoAtencion { get; set; }

            [JsonProperty("codDiagnosticoPrincipal")]
            public string CodDiagnosticoPrincipal { get; set; }

            [JsonProperty("codDiagnosticoRelacionado1")]
            public string CodDiagnosticoRelacionado1 { get; set; }

            [JsonProperty("codDiagnosticoRelacionado2")]
            public string CodDiagnosticoRelacionado2 { get; set; }

            [JsonProperty("codDiagnosticoRelacionado3")]
            public string CodDiagnosticoRelacionado3 { get; set; }

            [JsonProperty("tipoDiagnosticoPrincipal")]
            public string TipoDiagnosticoPrincipal { get; set; }

            [JsonProperty("tipoDocumentoIdentificacion")]
            public string TipoDocumentoldentificacion { get; set; }

            [JsonProperty("numDocumentoIdentificacion")]
            public string NumDocumentoldentificacion { get; set; }

            /// <summary>
            /// Money amounts are decimal, so they serialize as JSON numbers without the binary
            /// rounding a double could add.
            /// </summary>
            [JsonProperty("vrServicio")]
            public decimal VrServicio { get; set; }

            [JsonProperty("conceptoRecaudo")]
            public string ConceptoRecaudo { get; set; }

            [JsonProperty("valorPagoModerador")]
            public decimal ValorPagoModerador { get; set; }

            [JsonProperty("numFEVPagoModerador")]
            public string NumFEVPagoModerador { get; set; }

            /// <summary>
            /// A decimal like the amounts, so it is written as a JSON number; Usuario.Consecutivo,
            /// by contrast, is a string and is written quoted.
            /// </summary>
            [JsonProperty("consecutivo")]
            public decimal Consecutivo { get; set; }

            [JsonProperty("codigoVIDA")]
            public string CodigoVida { get; set; }

            /// <summary>
            /// Each CIE11 code has a matching nom name property; they are separate strings, so
            /// nothing in this class keeps a code and its name consistent.
            /// </summary>
            [JsonProperty("codDiagnosticoPrincipalCIE11")]
            public string CodDiagnosticoPrincipalCie11 { get; set; }

            [JsonProperty("nomCodDiagnosticoPrincipalCIE11")]
            public string NomCodDiagnosticoPrincipalCie11 { get; set; }

            [JsonProperty("codDiagnosticoRelacionado1CIE11")]
            public string CodDiagnosticoRelacionado1Cie11 { get; set; }

            [JsonProperty("nomCodDiagnosticoRelacionado1CIE11")]
            public string NomCodDiagnosticoRelacionado1Cie11 { get; set; }

            [JsonProperty("codDiagnosticoRelacionado2CIE11")]
            public string CodDiagnosticoRelacionado2Cie11 { get; set; }

            [JsonProperty("nomCodDiagnosticoRelacionado2CIE11")]
            public string NomCodDiagnosticoRelacionado2Cie11 { get; set; }
            
            [JsonProperty("codDiagnosticoRelacionado3CIE11")]
            public string CodDiagnosticoRelacionado3Cie11 { get; set; }

            [JsonProperty("nomCodDiagnosticoRelacionado3CIE11")]
            public string NomCodDiagnosticoRelacionado3Cie11 { get; set; }

            /// <summary>
            /// Invoice the consultation belongs to (SaludFuncs.RipsFuncsFacturar); kept in memory only, like IdPaciente.
            /// </summary>
            [JsonIgnore]
            public string NumeroFactura { get; set; }
    }


     /// <summary>
     /// Converts dates to and from text in one fixed pattern; it is typed on DateTime? yet is
     /// applied to both DateTime and DateTime? properties across this namespace.
     /// </summary>
     public class CustomDateFormatConverter : JsonConverter<DateTime?>
    {
        /// <summary>
        /// Minute precision with a 24-hour clock, HH running 00 to 23; ParseExact below demands
        /// exactly this shape, so text with seconds or a 'T' separator fails to parse.
        /// </summary>
        private readonly string _format = "yyyy-MM-dd HH:mm";

        public override void WriteJson(JsonWriter writer, DateTime? value, JsonSerializer serializer)
        {
            // The null-conditional turns a null input into a JSON null instead of an exception;
            // any other value is cut down to minutes by the pattern.
            writer.WriteValue(value?.ToString(_format));
        }

        public override DateTime? ReadJson(JsonReader reader, Type objectType, DateTime? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // The null provider means the current culture is used for parsing, and a null JSON
            // token, such as an open admission's discharge date, reads as null.
            if (reader.TokenType == JsonToken.Null || reader.Value == null)
            {
                return null;
            }

            // Throws FormatException when the text does not match _format exactly, rather than
            // returning null.
            return DateTime.ParseExact(reader.Value.ToString(), _format, null);
        }
    }

       /// <summary>
       /// Trims leading and trailing whitespace from a string property on both write and read, so
       /// surrounding spaces never reach the JSON or the model.
       /// </summary>
       public class CustomTrimFormatConverter : JsonConverter<string>
    {


        public override void WriteJson(JsonWriter writer, string value, JsonSerializer serializer)
        {
            writer.WriteValue(value.Trim());
        }

        public override string ReadJson(JsonReader reader, Type objectType, string existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // reader.Value is turned into text first, so a numeric JSON token such as 123 still
            // reads as the string 123.
            return reader.Value.ToString().Trim();
        }
    }
}
