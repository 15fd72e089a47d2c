using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Attributes
{
    /// <summary>
    /// The licensed features an enum member belongs to, written as [Feature(Features.X, ...)].
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FeatureAttribute : Attribute
    {
        public FeatureAttribute(params Features[] features)
        {
            Features = features;
        }

        public Features[] Features { get; }
    }
}
