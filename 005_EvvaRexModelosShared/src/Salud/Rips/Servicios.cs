/*
 * Groups a user's service entries into seven typed lists, each under its own JSON key. Every list
 * starts empty, so a new Servicios writes empty arrays instead of nulls, and a key missing from
 * the input JSON leaves its empty list in place.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class Servicios
    {
        /// <summary>
        /// Initialized inline like every list here, so code can add entries without a null check.
        /// </summary>
        [JsonProperty("consultas")]
        public List<Consulta> Consultas { get; set; } = new List<Consulta>();

        [JsonProperty("medicamentos")]
        public List<Medicamento> Medicamentos { get; set; } = new List<Medicamento>();

        [JsonProperty("procedimientos")]
        public List<Procedimiento> Procedimientos { get; set; } = new List<Procedimiento>();

        [JsonProperty("urgencias")]
        public List<Urgencia> Urgencias { get; set; } = new List<Urgencia>();

        [JsonProperty("hospitalizacion")]
        public List<Hospitalizacion> Hospitalizacion { get; set; } = new List<Hospitalizacion>();


        [JsonProperty("recienNacidos")]
        public List<RecienNacido> RecienNacidos { get; set; } = new List<RecienNacido>();

        [JsonProperty("otrosServicios")]
        public List<OtroServicio> OtrosServicios { get; set; } = new List<OtroServicio>();
    }
}
