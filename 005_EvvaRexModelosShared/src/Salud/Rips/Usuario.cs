/*
 * Models one user of a transaction: identity, birth date, sex, residence and origin, plus the
 * Servicios holding that user's entries. The identity and zone strings are trimmed in both
 * directions, and the birth date uses the minute pattern; IdPaciente stays in memory only.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;
    using System;

    public class Usuario
    {
        [JsonIgnore]
        public decimal IdPaciente { get; set; }

        /// <summary>
        /// Trimmed on read and write, so spaces padding the stored value never reach the JSON.
        /// </summary>
        [JsonProperty("tipoDocumentoIdentificacion")]
        [JsonConverter(typeof(CustomTrimFormatConverter))]
        public string TipoDocumentoldentificacion { get; set; } // varchar (2) 	NN

        [JsonProperty("numDocumentoIdentificacion")]
        [JsonConverter(typeof(CustomTrimFormatConverter))]
        public string NumDocumentoldentificacion { get; set; } // varchar (20) 	NN

        [JsonProperty("tipoUsuario")]
        public string TipoUsuario { get; set; } // 2 	NN

        /// <summary>
        /// Written to the minute by CustomDateFormatConverter, so a birth date with no time part
        /// goes out as 00:00.
        /// </summary>
        [JsonProperty("fechaNacimiento")]
        [JsonConverter(typeof(CustomDateFormatConverter))]
        public DateTime FechaNacimiento { get; set; } // datetime 	NN

        [JsonProperty("codSexo")]
        public string CodSexo { get; set; } // char (1) 	NN

        [JsonProperty("codPaisResidencia")]
        public string CodPaisResidencia { get; set; } // varchar (3) 	NN

        [JsonProperty("codMunicipioResidencia")]
        public string CodMunicipioResidencia { get; set; }  // varchar (5)	NN

        [JsonProperty("codZonaTerritorialResidencia")]
        [JsonConverter(typeof(CustomTrimFormatConverter))]
        public string CodZonaTerritorialResidencia { get; set; }

        [JsonProperty("incapacidad")]
        public string Incapacidad { get; set; }

        /// <summary>
        /// A string here, so it is written quoted, whereas the service entries' Consecutivo is a
        /// decimal written as a number.
        /// </summary>
        [JsonProperty("consecutivo")]
        public string Consecutivo { get; set; }

        [JsonProperty("codPaisOrigen")]
        public string CodPaisOrigen { get; set; }

        /// <summary>
        /// Has no initializer, so a new Usuario holds null here until a Servicios is assigned.
        /// </summary>
        [JsonProperty("servicios")]
        public Servicios Servicios { get; set; }
        
    }


    

}
