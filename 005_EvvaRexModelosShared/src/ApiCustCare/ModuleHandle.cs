/*
 * Carries one optional mdStreamVersion number as JSON data for Module.ModuleHandle; a missing or
 * null key leaves it null and it is then left out when written.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ModuleHandle {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("mdStreamVersion", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MdStreamVersion {
            get;
            set;
        }
    }
}
