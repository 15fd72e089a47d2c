/*
 * Holds the data of a struct layout attribute as JSON: an untyped typeId and an optional layout
 * kind.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class StructLayoutAttribute {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("typeId", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public object TypeId {
            get;
            set;
        }
        
        /// <summary>
        /// Uses the interop LayoutKind enum: a JSON 0 reads as Sequential, 2 as Explicit and 3 as
        /// Auto, and a missing or null key stays null.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("value", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Runtime.InteropServices.LayoutKind? Value {
            get;
            set;
        }
    }
}
