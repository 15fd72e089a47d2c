using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// What an entity declares of its relations: a navigation property per related row, with the
    /// column of this entity that holds the related row's key (ForeignKey) and that key's column on
    /// the related entity (PrincipalKey).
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
