using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Contract resolver that leaves the properties named in IgnoreProperties out of the JSON (051's Gestor, 003's
    /// Importar); every other property is serialized as the default resolver does.
    /// </summary>
    public class JSonContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
    {
        public string[] IgnoreProperties { get; set; }

        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
            => base.CreateProperties(type, memberSerialization)
                .Where(p => IgnoreProperties == null || !IgnoreProperties.Contains(p.PropertyName))
                .ToList();
    }
}
