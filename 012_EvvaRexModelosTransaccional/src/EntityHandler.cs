/*
 * Copies an edited entity onto a tracked one through the Entity Framework context given to the
 * constructor. Scalar values are copied through the entry's current values. Each navigation
 * property found in the context's metadata for T is then copied by reflection.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Reflection;

namespace EvvaRex.Modelos.Transaccional
{
    public class EntityHandler<T> where T : class
    {
        public EntityHandler(EvvaRexEntities db)
        {
            context = db;
        }
        public EvvaRexEntities context { get; set; }


        public void UpdateValues(T originalEntity, T modifiedEntity)
        {
            // Sets the original entity's value and state to those of the modified entity
            context.Entry(originalEntity).CurrentValues.SetValues(modifiedEntity);
            // Get nav properties to be manually updated
            var navProperties = GetNavigationProperties(originalEntity);
            // The navigation properties are set separately because SetValues above copies only
            // scalar values. Each value read from modifiedEntity is assigned to originalEntity's
            // property.
            foreach (PropertyInfo propertyInfo in navProperties)
            {
                propertyInfo.SetValue(originalEntity, propertyInfo.GetValue(modifiedEntity));
            }
        }

        public List<PropertyInfo> GetNavigationProperties(T entity)
        {
            var list = new List<PropertyInfo>();

            var type = entity.GetType();
            // The property list comes from the model metadata for T's entity set, not from every
            // public property on the runtime type.
            var entityType = ((IObjectContextAdapter)context).ObjectContext.CreateObjectSet<T>().EntitySet.ElementType;

            foreach (NavigationProperty navigationProperty in entityType.NavigationProperties)
            {
                list.Add(type.GetProperty(navigationProperty.Name));
            }

            return list;
        }
    }
}
