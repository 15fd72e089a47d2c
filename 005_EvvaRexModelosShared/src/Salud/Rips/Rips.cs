/*
 * Extends Transaccion with the XML file text sent under xmlFevFile, so a Rips serializes every
 * Transaccion key plus this one.
 */
namespace EvvaRex.Modelos.Shared.Salud.Rips
{
    using Newtonsoft.Json;

    public class Rips : Transaccion
    {
        [JsonProperty("xmlFevFile")]
        public string XmlFevFile { get; set; }
    }
}
