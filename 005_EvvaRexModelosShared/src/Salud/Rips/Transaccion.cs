/*
 * Defines the top-level transaction shape: the obliged party's document number, invoice and note
 * identifiers, and the list of users, each carrying its services. Rips extends this type, adding
 * the XML file field.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class Transaccion
    {
        /// <summary>
        /// Trimmed on both write and read, so padded document numbers lose their surrounding
        /// spaces.
        /// </summary>
        [JsonProperty("numDocumentoIdObligado")]
        [JsonConverter(typeof(CustomTrimFormatConverter))]
        public string NumDocumentoIdObligado {  get; set; }

        [JsonProperty("numFactura")]
        public string NumFactura { get; set; }

        [JsonProperty("tipoNota")]
        public string TipoNota { get; set; }

        [JsonProperty("numNota")]
        public string NumNota { get; set; }

        /// <summary>
        /// Has no initializer, unlike the lists in Servicios, so a new Transaccion holds null here
        /// until a list is assigned.
        /// </summary>
        [JsonProperty("usuarios")]
        public List<Usuario> Usuarios { get; set; }
    }

}
