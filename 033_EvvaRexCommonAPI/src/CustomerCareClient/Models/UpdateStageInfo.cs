using Microsoft.Rest;
using Newtonsoft.Json;



namespace EvvaRex.Common.API.CustomerCareClient.Models
{
    /// <summary>
    /// Data model pairing an update id with one stage number in its rollout.
    /// </summary>
    public class UpdateStageInfo
    {
        /// <summary>
        /// Initializes a new instance of the UpdateStageInfo class.
        /// </summary>
        public UpdateStageInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpdateStageInfo class.
        /// </summary>
        public UpdateStageInfo(int? stage = default(int?), string updateId = default(string))
        {
            Stage = stage;
            UpdateId = updateId;
        }

        /// <summary>
        /// These JSON names start with a capital letter, unlike LicencingModel, to match the
        /// service's payload.
        /// </summary>
        [JsonProperty(PropertyName = "Stage")]
        public int? Stage { get; set; }

        [JsonProperty(PropertyName = "UpdateId")]
        public string UpdateId { get; set; }

    }
}
