using System;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Agents
{
    /// <summary>
    /// A serialized description of one scheduled agent task. JSON names match the property names
    /// exactly.
    /// </summary>
    public class AgentTaskInfo
    {
        /// <summary>
        /// Id exclusivo de la clave
        /// </summary>
        [JsonProperty("Key")]
        public string Key { get; set; }
        /// <summary>
        /// Descripción de la tarea
        /// </summary>
        [JsonProperty("Description")]
        public string Description { get; set; }
        /// <summary>
        /// Fecha completa de la programación de la tarea
        /// </summary>
        [JsonProperty("ScheduleDateTime")]
        public DateTime ScheduleDateTime { get; set; }
        /// <summary>
        /// ScheduleDateTime above is not nullable, so a missing value deserializes as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [JsonProperty("State")]
        public AgentTaskState State { get; set; }
    }
}
