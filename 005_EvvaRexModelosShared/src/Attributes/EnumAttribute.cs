using System;

namespace EvvaRex.Attributes
{
    /// <summary>
    /// Text shown for an enum member, written as [Enum(Description = "...")].
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumAttribute : Attribute
    {
        public string Description { get; set; }
    }
}
