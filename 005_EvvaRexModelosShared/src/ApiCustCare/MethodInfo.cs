/*
 * Holds a description of a method as plain JSON data, one property per key, with keys that follow
 * the public property names of the .NET reflection method descriptor, such as name, declaringType
 * and isStatic. Newtonsoft.Json fills the properties when reading and writes them back out; no
 * metadata is read and nothing is invoked. Nested values such as Module, ParameterInfo and
 * RuntimeMethodHandle are the sibling data classes of this namespace, so an instance is a tree of
 * plain objects that other classes here, such as PropertyInfo and ObjectArrayAction, reuse. Any
 * key may be missing, so any property may be unset.
 */
using System.Reflection;
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    
    
    /// <summary>
    /// Name lookup finds classes declared in this namespace before types brought in by the
    /// System.Reflection import, so Module, ParameterInfo and RuntimeMethodHandle below bind to the
    /// data classes here, not to the reflection types of the same names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MethodInfo {
        
        /// <summary>
        /// Required.Default lets the 'name' key be missing or null without an error.
        /// NullValueHandling.Ignore skips a JSON null when reading and leaves the key out when
        /// writing a null, so reading {} and writing it back yields {} again; every property below
        /// uses the same pair of settings.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("name", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name {
            get;
            set;
        }
        
        /// <summary>
        /// declaringType and reflectedType are separate keys and nothing here links them, so a
        /// payload may fill one and leave the other null.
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
        /// An absent key leaves Module null, so check it before reading nested values such as
        /// Module.Name.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("module", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Module Module {
            get;
            set;
        }
        
        /// <summary>
        /// When the key holds an array, Newtonsoft creates a List for this interface; when the key
        /// is missing or null the property stays null, so callers see null and empty as two
        /// different cases.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("customAttributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CustomAttributeData> CustomAttributes {
            get;
            set;
        }
        
        /// <summary>
        /// The ? keeps three states: true, false, and null for a key that was never sent. Because
        /// of Ignore, false is written back while null is dropped, so a missing flag never turns
        /// into false on a round trip.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isCollectible", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsCollectible {
            get;
            set;
        }
        
        /// <summary>
        /// A JSON number outside the int range, above 2,147,483,647 or below -2,147,483,648, makes
        /// reading fail rather than wrap.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("metadataToken", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MetadataToken {
            get;
            set;
        }
        
        /// <summary>
        /// By default Newtonsoft writes an enum as its number and reads either a number or a member
        /// name, so a combination of flags travels as a single integer.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("attributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MethodAttributes? Attributes {
            get;
            set;
        }
        
        /// <summary>
        /// Kept apart from Attributes; the two enums come from different keys and are not checked
        /// against each other.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("methodImplementationFlags", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MethodImplAttributes? MethodImplementationFlags {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("callingConvention", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public CallingConventions? CallingConvention {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isAbstract", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsAbstract {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isConstructor", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsConstructor {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isFinal", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsFinal {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isHideBySig", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsHideBySig {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isSpecialName", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSpecialName {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isStatic", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsStatic {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isVirtual", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsVirtual {
            get;
            set;
        }
        
        /// <summary>
        /// isAssembly, isFamily, isFamilyAndAssembly, isFamilyOrAssembly, isPrivate and isPublic
        /// are independent nullable keys; nothing here makes them agree with each other or with
        /// Attributes, so a payload may set several to true at once.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isAssembly", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsAssembly {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isFamily", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsFamily {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isFamilyAndAssembly", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsFamilyAndAssembly {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isFamilyOrAssembly", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsFamilyOrAssembly {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isPrivate", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPrivate {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isPublic", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPublic {
            get;
            set;
        }
        
        /// <summary>
        /// The generic flags and containsGenericParameters are stored as sent; for example
        /// isConstructedGenericMethod true with isGenericMethod false is accepted as is.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isConstructedGenericMethod", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsConstructedGenericMethod {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isGenericMethod", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsGenericMethod {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isGenericMethodDefinition", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsGenericMethodDefinition {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("containsGenericParameters", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? ContainsGenericParameters {
            get;
            set;
        }
        
        /// <summary>
        /// This is the one-field RuntimeMethodHandle class of this namespace, so the value it
        /// carries is data only and cannot be used to call or look up the method.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("methodHandle", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public RuntimeMethodHandle MethodHandle {
            get;
            set;
        }
        
        /// <summary>
        /// The three security keys are read independently; a missing one stays null instead of
        /// taking the opposite of the others.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("isSecurityCritical", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSecurityCritical {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isSecuritySafeCritical", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSecuritySafeCritical {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("isSecurityTransparent", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsSecurityTransparent {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("memberType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public MemberTypes? MemberType {
            get;
            set;
        }
        
        /// <summary>
        /// A nested ParameterInfo of this namespace; its own properties may again be partly
        /// missing, so each level needs its own null checks.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("returnParameter", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ParameterInfo ReturnParameter {
            get;
            set;
        }
        
        /// <summary>
        /// Stored separately from ReturnParameter.ParameterType, and nothing here checks that the
        /// two describe the same type.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("returnType", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Type ReturnType {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("returnTypeCustomAttributes", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ICustomAttributeProvider ReturnTypeCustomAttributes {
            get;
            set;
        }
    }
}
