using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace EvvaRex.Recursos.Controles.Controls.Esquemas
{
    /// <summary>
    /// Serializes every property but the named ones (SerializeToValue leaves out view state such as IsSelected).
    /// </summary>
    public class IgnorePropertiesContract : DefaultContractResolver
    {
        private readonly List<string> _Ignored;

        public IgnorePropertiesContract(List<string> ignored)
        {
            _Ignored = ignored ?? new List<string>();
        }

        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            return base.CreateProperties(type, memberSerialization).Where(p => !_Ignored.Contains(p.PropertyName)).ToList();
        }
    }
}
