namespace EvvaRex.Modelos.Shared.Api.AppClient.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Información de Task del tipo objeto
    /// </summary>
    public class MerlinTaskInfo
    {
        /// <summary>
        /// Initializes a new instance of the MerlinTaskInfo class.
        /// </summary>
        public MerlinTaskInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the MerlinTaskInfo class.
        /// </summary>
        public MerlinTaskInfo(string taskId = default(string), IList<string> parameters = default(IList<string>))
        {
            TaskId = taskId;
            Parameters = parameters;
        }

        [JsonProperty(PropertyName = "TaskId")]
        public string TaskId { get; set; }

        /// <summary>
        /// Parameters are plain strings in order; it is null when the JSON omits them.
        /// </summary>
        [JsonProperty(PropertyName = "Parameters")]
        public IList<string> Parameters { get; set; }
    }
}
