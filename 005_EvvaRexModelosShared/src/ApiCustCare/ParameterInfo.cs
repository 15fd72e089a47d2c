/*
 * Describes one parameter as JSON data, with keys after the reflection parameter descriptor:
 * flags, owning member, name, type, position and default values. Newtonsoft.Json fills it, and
 * MethodInfo.ReturnParameter nests it inside a method description. All keys are optional, and a
 * null or missing key leaves its property unset and omits it again on output.
 */
using System.Reflection;
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ParameterInfo {
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("attributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ParameterAttributes? Attributes {
            get;
            set;
        }
        
        /// <summary>
        /// Null when 'member' is missing; the JSON is not checked to match the method that contains
        /// this parameter.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("member", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MemberInfo Member {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("parameterType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Type ParameterType {
            get;
            set;
        }
        
        /// <summary>
        /// Stored as received with no range check; .NET reflection reports -1 for a return
        /// parameter, so do not assume a non-negative index.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("position", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position {
            get;
            set;
        }
        
        /// <summary>
        /// isIn, isLcid, isOptional, isOut and isRetval are separate keys; nothing ties them to
        /// Attributes, so the flags and the enum may disagree.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isIn", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsIn {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isLcid", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsLcid {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isOptional", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsOptional {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isOut", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsOut {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isRetval", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsRetval {
            get;
            set;
        }
        
        /// <summary>
        /// Typed as object, so Newtonsoft picks the CLR value from the JSON token: 5 becomes a long
        /// 5, 2.5 a double, a string a string, and an object or array a JObject or JArray.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("defaultValue", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public object DefaultValue {
            get;
            set;
        }
        
        /// <summary>
        /// Read the same way as DefaultValue but from its own key; the two are not compared.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("rawDefaultValue", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public object RawDefaultValue {
            get;
            set;
        }
        
        /// <summary>
        /// Since Ignore drops nulls, a default of null and no default at all both leave
        /// DefaultValue null; only this flag tells them apart.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("hasDefaultValue", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HasDefaultValue {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("customAttributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CustomAttributeData> CustomAttributes {
            get;
            set;
        }
        
        /// <summary>
        /// Same int range as elsewhere: a number beyond int's limits makes reading fail.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("metadataToken", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MetadataToken {
            get;
            set;
        }
    }
}
