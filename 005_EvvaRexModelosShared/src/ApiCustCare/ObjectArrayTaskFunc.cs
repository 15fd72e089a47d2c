/*
 * Same shape as ObjectArrayAction: a target of any JSON value plus a MethodInfo of this namespace,
 * both optional. The class only carries these values and never builds or runs a task from them.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ObjectArrayTaskFunc {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("target", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public object Target {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("method", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MethodInfo Method {
            get;
            set;
        }
    }
}
