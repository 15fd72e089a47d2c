using System.Reflection;
namespace EvvaRex.Modelos.Shared.ApiCustCare
{
    using Newtonsoft.Json;
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Type
    {
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [JsonProperty("customAttributes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<CustomAttributeData> CustomAttributes { get; set; }
    
        [JsonProperty("isCollectible", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsCollectible { get; set; }
    
        [JsonProperty("metadataToken", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? MetadataToken { get; set; }
    
        [JsonProperty("isInterface", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsInterface { get; set; }
    
        [JsonProperty("memberType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MemberTypes? MemberType { get; set; }
    
        [JsonProperty("namespace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Namespace { get; set; }
    
        [JsonProperty("assemblyQualifiedName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AssemblyQualifiedName { get; set; }
    
        [JsonProperty("fullName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; set; }
    
        [JsonProperty("assembly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Assembly Assembly { get; set; }
    
        [JsonProperty("module", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Module Module { get; set; }
    
        [JsonProperty("isNested", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNested { get; set; }
    
        [JsonProperty("declaringType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Type DeclaringType { get; set; }
    
        [JsonProperty("declaringMethod", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public MethodBase DeclaringMethod { get; set; }
    
        [JsonProperty("reflectedType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Type ReflectedType { get; set; }
    
        [JsonProperty("underlyingSystemType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Type UnderlyingSystemType { get; set; }
    
        [JsonProperty("isTypeDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsTypeDefinition { get; set; }
    
        [JsonProperty("isArray", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsArray { get; set; }
    
        [JsonProperty("isByRef", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsByRef { get; set; }
    
        [JsonProperty("isPointer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsPointer { get; set; }
    
        [JsonProperty("isConstructedGenericType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsConstructedGenericType { get; set; }
    
        [JsonProperty("isGenericParameter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenericParameter { get; set; }
    
        [JsonProperty("isGenericTypeParameter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenericTypeParameter { get; set; }
    
        [JsonProperty("isGenericMethodParameter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenericMethodParameter { get; set; }
    
        [JsonProperty("isGenericType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenericType { get; set; }
    
        [JsonProperty("isGenericTypeDefinition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGenericTypeDefinition { get; set; }
    
        [JsonProperty("isSZArray", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSZArray { get; set; }
    
        [JsonProperty("isVariableBoundArray", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsVariableBoundArray { get; set; }
    
        [JsonProperty("isByRefLike", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsByRefLike { get; set; }
    
        [JsonProperty("hasElementType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasElementType { get; set; }
    
        [JsonProperty("genericTypeArguments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Type> GenericTypeArguments { get; set; }
    
        [JsonProperty("genericParameterPosition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? GenericParameterPosition { get; set; }
    
        [JsonProperty("genericParameterAttributes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GenericParameterAttributes? GenericParameterAttributes { get; set; }
    
        [JsonProperty("attributes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TypeAttributes? Attributes { get; set; }
    
        [JsonProperty("isAbstract", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAbstract { get; set; }
    
        [JsonProperty("isImport", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsImport { get; set; }
    
        [JsonProperty("isSealed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSealed { get; set; }
    
        [JsonProperty("isSpecialName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSpecialName { get; set; }
    
        [JsonProperty("isClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsClass { get; set; }
    
        [JsonProperty("isNestedAssembly", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNestedAssembly { get; set; }
    
        [JsonProperty("isNestedFamANDAssem", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNestedFamANDAssem { get; set; }
    
        [JsonProperty("isNestedFamily", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNestedFamily { get; set; }
    
        [JsonProperty("isNestedFamORAssem", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNestedFamORAssem { get; set; }
    
        [JsonProperty("isNestedPrivate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNestedPrivate { get; set; }
    
        [JsonProperty("isNestedPublic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNestedPublic { get; set; }
    
        [JsonProperty("isNotPublic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsNotPublic { get; set; }
    
        [JsonProperty("isPublic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsPublic { get; set; }
    
        [JsonProperty("isAutoLayout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAutoLayout { get; set; }
    
        [JsonProperty("isExplicitLayout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsExplicitLayout { get; set; }
    
        [JsonProperty("isLayoutSequential", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsLayoutSequential { get; set; }
    
        [JsonProperty("isAnsiClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAnsiClass { get; set; }
    
        [JsonProperty("isAutoClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsAutoClass { get; set; }
    
        [JsonProperty("isUnicodeClass", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsUnicodeClass { get; set; }
    
        [JsonProperty("isCOMObject", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsCOMObject { get; set; }
    
        [JsonProperty("isContextful", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsContextful { get; set; }
    
        [JsonProperty("isEnum", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsEnum { get; set; }
    
        [JsonProperty("isMarshalByRef", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsMarshalByRef { get; set; }
    
        [JsonProperty("isPrimitive", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsPrimitive { get; set; }
    
        [JsonProperty("isValueType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsValueType { get; set; }
    
        [JsonProperty("isSignatureType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSignatureType { get; set; }
    
        [JsonProperty("isSecurityCritical", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSecurityCritical { get; set; }
    
        [JsonProperty("isSecuritySafeCritical", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSecuritySafeCritical { get; set; }
    
        [JsonProperty("isSecurityTransparent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSecurityTransparent { get; set; }
    
        [JsonProperty("structLayoutAttribute", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public StructLayoutAttribute StructLayoutAttribute { get; set; }
    
        [JsonProperty("typeInitializer", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConstructorInfo TypeInitializer { get; set; }
    
        [JsonProperty("typeHandle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RuntimeTypeHandle TypeHandle { get; set; }
    
        [JsonProperty("guid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Guid? Guid { get; set; }
    
        [JsonProperty("baseType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Type BaseType { get; set; }
    
        [JsonProperty("isSerializable", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsSerializable { get; set; }
    
        [JsonProperty("containsGenericParameters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? ContainsGenericParameters { get; set; }
    
        [JsonProperty("isVisible", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsVisible { get; set; }
    }
}
