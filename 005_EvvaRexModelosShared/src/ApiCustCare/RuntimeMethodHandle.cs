/*
 * Carries a method handle's 'value' key for MethodInfo.MethodHandle; Value lacks a ? suffix, so an
 * absent key leaves the type's default instead of null, and the value is only stored.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RuntimeMethodHandle {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("value", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public IntPtr Value {
            get;
            set;
        }
    }
}
