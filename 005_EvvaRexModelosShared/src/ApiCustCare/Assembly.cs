/*
 * A JSON data contract shaped like a runtime assembly description, read and written with
 * Newtonsoft.Json. It has no behaviour: each public property is bound by its attribute to a
 * camelCase JSON key, and nested values use the namespace's own model types. Every property allows
 * a missing key and drops nulls, so a sparse payload still deserializes.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    using System = global::System;

    /// <summary>
    /// Marks the class as generated by NJsonSchema, so its shape follows the generating schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Assembly 
    {
        /// <summary>
        /// Required.Default lets the key be absent or null without error. NullValueHandling.Ignore
        /// omits the key when the property is null, so an instance with only FullName set writes
        /// just {"fullName": "..."}.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("definedTypes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TypeInfo> DefinedTypes { get; set; }
    
        [Newtonsoft.Json.JsonProperty("exportedTypes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Type> ExportedTypes { get; set; }
    
        [Newtonsoft.Json.JsonProperty("codeBase", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CodeBase { get; set; }
    
        /// <summary>
        /// This refers to the namespace's MethodInfo model type, so it carries only what that model
        /// captures.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("entryPoint", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MethodInfo EntryPoint { get; set; }
    
        [Newtonsoft.Json.JsonProperty("fullName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FullName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("imageRuntimeVersion", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImageRuntimeVersion { get; set; }
    
        /// <summary>
        /// Nullable so a missing key stays null instead of reading as false; with Ignore, null is
        /// then left out on output rather than written as false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isDynamic", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsDynamic { get; set; }
    
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Location { get; set; }
    
        [Newtonsoft.Json.JsonProperty("reflectionOnly", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ReflectionOnly { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isCollectible", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsCollectible { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isFullyTrusted", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsFullyTrusted { get; set; }
    
        [Newtonsoft.Json.JsonProperty("customAttributes", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CustomAttributeData> CustomAttributes { get; set; }
    
        [Newtonsoft.Json.JsonProperty("escapedCodeBase", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EscapedCodeBase { get; set; }
    
        [Newtonsoft.Json.JsonProperty("manifestModule", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Module ManifestModule { get; set; }
    
        [Newtonsoft.Json.JsonProperty("modules", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Module> Modules { get; set; }
    
        [Newtonsoft.Json.JsonProperty("globalAssemblyCache", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? GlobalAssemblyCache { get; set; }
    
        /// <summary>
        /// Nullable like the flags, so absence is not confused with zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hostContext", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? HostContext { get; set; }
    
        /// <summary>
        /// The nullable enum comes from System.Security and has no converter here, so its JSON form
        /// is set by the serializer settings in use.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("securityRuleSet", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Security.SecurityRuleSet? SecurityRuleSet { get; set; }
    }
}
