using Dapper;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Loads the related rows behind a navigation property of a row read through Dapper (what
    /// Include and Get ask for). The relation is the one the entity's schema declares, else the
    /// key convention of the tables: a single related row when this row holds a column named like
    /// the related table's key, a collection when the related table holds a column named like
    /// this row's key.
    /// </summary>
    public static partial class EntityExtensions
    {
        /// <summary>
        /// Reads the related row(s) of the navigation into the model's property and returns them
        /// (null, or the property left as it was, when no relation can be found).
        /// </summary>
        public static Task<TNav> Get<T, TNav>(this T model, Expression<Func<T, TNav>> navigation, NavigationProperty definition, DapperContext context)
            => Task.FromResult((TNav)LoadNavigation(model, (PropertyInfo)((MemberExpression)navigation.Body).Member, definition, context));

        internal static PropertyInfo NavigationOf<T>(Expression<Func<T, object>> navigation)
        {
            var body = navigation.Body is UnaryExpression u ? u.Operand : navigation.Body;
            return (PropertyInfo)((MemberExpression)body).Member;
        }

        internal static object LoadNavigation(object model, PropertyInfo property, NavigationProperty definition, DapperContext context)
        {
            if (model == null) return null;
            var collection = property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType);
            var related = collection ? property.PropertyType.GetGenericArguments().FirstOrDefault() : property.PropertyType;
            if (related == null) return null;
            var relation = definition ?? Declared(model.GetType(), property.Name) ?? Relation(model.GetType(), related, collection, context);
            if (relation == null) return property.GetValue(model);
            var value = PropertyOf(model, relation.ForeignKey).GetValue(model);
            if (value == null) return property.GetValue(model);
            var rows = context.Cx.Query(related, $"select * from {related.Name} where {relation.PrincipalKey} = @value",
                new { value }, context.Transaction).ToList();
            object result;
            if (collection)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(related));
                rows.ForEach(r => list.Add(r));
                result = property.PropertyType.IsInterface || property.PropertyType.IsArray ? list : Activator.CreateInstance(property.PropertyType, list);
            }
            else result = rows.FirstOrDefault();
            if (property.CanWrite) property.SetValue(model, result);
            return result;
        }

        /// <summary>
        /// The one key column of the table of the type (from the map, else the catalog).
        /// </summary>
        internal static string KeyOf(DapperContext context, Type type)
        {
            var keys = MapOf(context.Cx, context.Transaction, context.Model ?? new DapperModel(), type).Keys;
            if (keys.Count != 1) throw new InvalidOperationException($"{type.Name}: a one-column key is needed to join the table.");
            return keys[0];
        }

        /// <summary>
        /// The relation of the navigation that the entity's SchemaDef declares, if it declares one.
        /// </summary>
        static NavigationProperty Declared(Type owner, string navigation)
            => (owner.GetProperty("SchemaDef", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as EntitySchema)
                ?.NavigationProperties.FirstOrDefault(n => n.PropertyName == navigation);

        static NavigationProperty Relation(Type owner, Type related, bool collection, DapperContext context)
        {
            var principal = collection ? owner : related;
            var dependent = collection ? related : owner;
            var keys = MapOf(context.Cx, context.Transaction, context.Model ?? new DapperModel(), principal).Keys;
            if (keys.Count != 1) return null;
            var column = dependent.GetProperty(keys[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (column == null) return null;
            return collection
                ? new NavigationProperty { RelatedType = related, ForeignKey = keys[0], PrincipalKey = column.Name }
                : new NavigationProperty { RelatedType = related, ForeignKey = column.Name, PrincipalKey = keys[0] };
        }
    }
}
