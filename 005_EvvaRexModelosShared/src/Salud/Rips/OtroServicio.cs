/*
 * Models one "other service" entry of the services JSON, with the supply date in
 * CustomDateFormatConverter's minute pattern and IdPaciente kept out of the payload. Quantity is
 * an int and the amounts are decimals, so all of them serialize as JSON numbers.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;

    public class OtroServicio
    {
        /// <summary>
        /// Ignored by the serializer, so a deserialized entry holds zero here until the program
        /// sets it.
        /// </summary>
        [JsonIgnore]
        public decimal IdPaciente { get; set; }

        [JsonProperty("codPrestador")]
        public string CodPrestador { get; set; }

        [JsonProperty("numAutorizacion")]
        public string NumAutorizacion { get; set; }

        [JsonProperty("idMIPRES")]
        public string IdMIPRES { get; set; }

        /// <summary>
        /// A required DateTime, so an unset value is written as DateTime.MinValue rather than being
        /// left out.
        /// </summary>
        [JsonProperty("fechaSuministroTecnologia")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime FechaSuministroTecnologia { get; set; }

        [JsonProperty("tipoOS")]
        public string TipoOS { get; set; }

        [JsonProperty("codTecnologiaSalud")]
        public string CodTecnologiaSalud { get; set; }

        [JsonProperty("nomTecnologiaSalud")]
        public string NomTecnologiaSalud { get; set; }

        /// <summary>
        /// An int, so the quantity is a whole number written as a JSON number.
        /// </summary>
        [JsonProperty("cantidadOS")]
        public int CantidadOS { get; set; }

        [JsonProperty("tipoDocumentoIdentificacion")]
        public string TipoDocumentoIdentificacion { get; set; }

        [JsonProperty("numDocumentoIdentificacion")]
        public string NumDocumentoIdentificacion { get; set; }

        /// <summary>
        /// VrUnitOS and VrServicio are set separately; no property here multiplies VrUnitOS by
        /// CantidadOS or checks the total.
        /// </summary>
        [JsonProperty("vrUnitOS")]
        public decimal VrUnitOS { get; set; }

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
