/*
 * Wraps the single 'value' key of a field handle as inert data. Value has no ? suffix, so a
 * missing or null key leaves its type's default rather than null; nothing here turns it into a
 * live handle.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RuntimeFieldHandle {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("value", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public IntPtr Value {
            get;
            set;
        }
    }
}
