/*
 * Describes a property as JSON data, with keys after the reflection property descriptor: name,
 * owning types, module, type, flags, readability and the getter and setter. The getter and setter
 * are MethodInfo objects of this namespace, which in turn nest Module and ParameterInfo, so one
 * instance can hold a deep tree. Newtonsoft.Json fills every property; a missing key leaves it
 * unset.
 */
using System.Reflection;
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class PropertyInfo {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name {
            get;
            set;
        }
        
        /// <summary>
        /// declaringType and reflectedType come from different keys and may differ or be null
        /// independently.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("declaringType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Type DeclaringType {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("reflectedType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Type ReflectedType {
            get;
            set;
        }
        
        /// <summary>
        /// Binds to the Module data class of this namespace, not the reflection type, because names
        /// in this namespace win over the System.Reflection import.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("module", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Module Module {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("customAttributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CustomAttributeData> CustomAttributes {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable, so a missing key stays null rather than false, and Ignore keeps it out of the
        /// output.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isCollectible", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsCollectible {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("metadataToken", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MetadataToken {
            get;
            set;
        }
        
        /// <summary>
        /// memberType is stored as sent; nothing forces it to name a property.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("memberType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MemberTypes? MemberType {
            get;
            set;
        }
        
        /// <summary>
        /// Held separately from GetMethod.ReturnType; nothing here checks that the two agree.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("propertyType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Type PropertyType {
            get;
            set;
        }
        
        /// <summary>
        /// An enum written as a number by default; reading accepts a number or a member name.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("attributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public PropertyAttributes? Attributes {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isSpecialName", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSpecialName {
            get;
            set;
        }
        
        /// <summary>
        /// canRead and canWrite are their own keys; a payload may say true while getMethod or
        /// setMethod is missing, so test the MethodInfo for null before using it.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("canRead", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CanRead {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("canWrite", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? CanWrite {
            get;
            set;
        }
        
        /// <summary>
        /// Each accessor is a full nested MethodInfo; a null or missing key leaves it null and it
        /// is left out when written.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("getMethod", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MethodInfo GetMethod {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("setMethod", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MethodInfo SetMethod {
            get;
            set;
        }
    }
}
