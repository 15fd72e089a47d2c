using System.Globalization;
using System.Text;
using HotChocolate.Types.Descriptors;

namespace EvvaRex.WebApi.LocalHost.Resolvers
{
    /// <summary>
    /// GraphQL names are ASCII: enum values whose names carry accents (Modules.Contratos_de_servicios_públicos,
    /// TipoInconsistencia ...) take their spelling without the accents in the schema. The customer-care API's
    /// models (ApiCustCare) repeat names of the Security/Base models that the schema reaches through
    /// SystemUser, so theirs carry the prefix CustCare.
    /// </summary>
    public class AsciiNamingConventions : DefaultNamingConventions
    {
        public override string GetTypeName(Type type, TypeKind kind)
        {
            var name = base.GetTypeName(type, kind);
            if (type.Namespace == "EvvaRex.Modelos.Shared.ApiCustCare")
                return "CustCare" + name;
            // A model of a namespace under EvvaRex.Modelos.Shared (Transaccional, Abh) whose name a model of
            // EvvaRex.Modelos.Shared itself holds takes its namespace's last part as prefix; the catalog's
            // models (EvvaRex_InMemoryCatalogAux) keep the plain names.
            if (type.Namespace?.StartsWith("EvvaRex.Modelos.Shared.") == true && type.Assembly.GetType("EvvaRex.Modelos.Shared." + type.Name) != null)
                return type.Namespace.Substring(type.Namespace.LastIndexOf('.') + 1) + name;
            return name;
        }

        // "__" opens only the names of GraphQL's own fields (SystemUser.__Estado is estado in the schema).
        public override string GetMemberName(System.Reflection.MemberInfo member, MemberKind kind)
            => base.GetMemberName(member, kind).TrimStart('_');

        public override string GetEnumValueName(object value)
        {
            var name = Fold(base.GetEnumValueName(value));
            // A member whose name differs from an earlier value's only in case (General, general) keeps its own
            // spelling, or else takes its number after the name.
            var type = value.GetType();
            var first = Enum.GetValues(type).Cast<object>().First(v => Fold(base.GetEnumValueName(v)) == name);
            if (first.Equals(value))
                return name;
            var own = Fold(Enum.GetName(type, value));
            return own != name ? own : name + "_" + Convert.ToInt64(value);
        }

        private static string Fold(string name)
            => new string(name.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
    }

    /// <summary>
    /// An enum member that is another name of a value (an alias) gives that value once, under the value's
    /// name, so the schema holds each enum value once.
    /// </summary>
    public class DistinctEnumValuesTypeInspector : DefaultTypeInspector
    {
        public DistinctEnumValuesTypeInspector() : base(false) { }

        public override IEnumerable<object> GetEnumValues(Type enumType) => base.GetEnumValues(enumType).Distinct();
    }
}
