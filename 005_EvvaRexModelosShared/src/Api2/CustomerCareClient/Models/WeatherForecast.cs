/*
 * Holds one forecast record that Newtonsoft.Json maps to and from lowercase JSON keys, with every
 * value nullable so that missing keys stay null.
 */
using System;
using Newtonsoft.Json;

namespace EvvaRex.Modelos.Shared.Api2.CustomerCareClient.Models
{
    public class WeatherForecast
    {
        /// <summary>
        /// Newtonsoft.Json uses this empty constructor before it fills the properties.
        /// </summary>
        public WeatherForecast()
        {
            
        }
        public WeatherForecast(System.Nullable<System.DateTime> date = default(System.Nullable<System.DateTime>), System.Nullable<int> temperatureC = default(System.Nullable<int>), System.Nullable<int> temperatureF = default(System.Nullable<int>), string summary = default(string))
        {
            Date = date;
            TemperatureC = temperatureC;
            TemperatureF = temperatureF;
            Summary = summary;
        }

        [JsonProperty(PropertyName = "date")]
        public System.Nullable<System.DateTime> Date { get; set; }

        [JsonProperty(PropertyName = "temperatureC")]
        public System.Nullable<int> TemperatureC { get; set; }

        /// <summary>
        /// The private setter leaves only the constructor and the attributed JSON mapping able to
        /// set this value, and nothing computes it from TemperatureC.
        /// </summary>
        [JsonProperty(PropertyName = "temperatureF")]
        public System.Nullable<int> TemperatureF { get; private set; }

        [JsonProperty(PropertyName = "summary")]
        public string Summary { get; set; }

    }
}
