using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// What an entity declares of its relations: a navigation property per related row or rows,
    /// with the column of this entity whose value the related rows hold (ForeignKey) and the
    /// column of the related entity that holds it (PrincipalKey).
    /// </summary>
    public class EntitySchema
    {
        public List<NavigationProperty> NavigationProperties { get; set; } = new List<NavigationProperty>();
    }

    public class NavigationProperty
    {
        public string PropertyName { get; set; }
        public Type RelatedType { get; set; }
        public string ForeignKey { get; set; }
        public string PrincipalKey { get; set; }
    }
}
