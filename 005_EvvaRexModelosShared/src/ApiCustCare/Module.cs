/*
 * Holds a module's description as JSON data: its names, a version GUID, metadata numbers,
 * attribute data and nested Assembly and ModuleHandle objects, each optional and set only by
 * Newtonsoft.Json or calling code. MethodInfo and PropertyInfo in this namespace reference it.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Module {
        
        /// <summary>
        /// Null when 'assembly' is missing; check before use.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("assembly", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Assembly Assembly {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("fullyQualifiedName", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FullyQualifiedName {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name {
            get;
            set;
        }
        
        /// <summary>
        /// mdStreamVersion also appears inside ModuleHandle; the two copies are read from different
        /// keys and nothing keeps them equal.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("mdStreamVersion", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MdStreamVersion {
            get;
            set;
        }
        
        /// <summary>
        /// Newtonsoft reads a GUID string such as the hyphenated 36-character form; a malformed
        /// string makes reading fail, and a missing or null key leaves it null.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("moduleVersionId", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.Guid> ModuleVersionId {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("scopeName", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ScopeName {
            get;
            set;
        }
        
        /// <summary>
        /// Binds to the ModuleHandle class of this namespace, whose only field is mdStreamVersion.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("moduleHandle", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ModuleHandle ModuleHandle {
            get;
            set;
        }
        
        /// <summary>
        /// Null when the key is absent, an empty collection for a JSON [].
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("customAttributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CustomAttributeData> CustomAttributes {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("metadataToken", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MetadataToken {
            get;
            set;
        }
    }
}
