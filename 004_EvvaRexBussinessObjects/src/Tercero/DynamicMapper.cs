using System.Reflection;

namespace EvvaRex.BussinessObjects.Tercero
{
    /// <summary>
    /// A property of a model read by its name: its PropertyInfo and the attributes it carries (none
    /// when the model has no such property).
    /// </summary>
    internal sealed class PropertyMapper
    {
        public PropertyInfo Info { get; init; }
        public IEnumerable<Attribute> Attributes { get; init; } = Enumerable.Empty<Attribute>();
    }

    internal static class DynamicMapper
    {
        public static PropertyMapper GetPropertyMapper(object instance, string memberName)
        {
            var info = memberName == null ? null : instance?.GetType().GetProperty(memberName);
            return info == null ? new PropertyMapper() : new PropertyMapper { Info = info, Attributes = info.GetCustomAttributes(true).OfType<Attribute>().ToList() };
        }
    }
}
