/*
 * Builds a Json.NET contract resolver that skips named properties when serializing. The first two
 * constructors read the names of T's navigation properties from Entity Framework metadata. One
 * gets a context from the Dapper context's connection string, and the other uses a given
 * DbContext. Both then drop any names listed in forceThisNavs from the exclusions, and add
 * "EstadoValidar" and any further exclusions. CreateProperty then marks each excluded name as
 * never serialized, so related entities stay out of the JSON unless forced in.
 */
using Dapper;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq;
using System.Reflection;

using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Metadata.Edm;
using EvvaRex.Modelos.Archivos;
using Newtonsoft.Json.Serialization;
using EvvaRex.Tools.Dapper;


namespace EvvaRex.Modelos.Transaccional
{
    public class IgnoreNavPropertiesJSonContract<T> : DefaultContractResolver where T : class
    {
        public IgnoreNavPropertiesJSonContract(T Item, DapperContext dpContext, List<string> forceThisNavs = null, List<string> anotherExclusions = null)
        {
            // The context is obtained through Credentials.DbFactory from the Dapper context's
            // connection string, and only its metadata is read here.
            var db = Credentials.DbFactory(dpContext.GetDbContextCxStringFromDapperContext());

            List<PropertyInfo> listProperties = GetNavigationProperties(Item, db);
            List<string> exclusiones = listProperties.Select(x => x.Name).ToList();

            if (forceThisNavs != null)
            {
                // Removing a name lets that navigation be serialized. A name that is not a
                // navigation leaves the list unchanged, because Remove ignores missing items.
                foreach (var item in forceThisNavs)
                {
                    if (forceThisNavs.Contains(item))
                        exclusiones.Remove(item);
                }
            }

            exclusiones.Add("EstadoValidar");
            // A null anotherExclusions adds nothing.
            exclusiones.AddRange(anotherExclusions ?? new List<string>());
            IgnoreProperties = exclusiones;

        }

        public IgnoreNavPropertiesJSonContract(T Item, DbContext dbcontext, List<string> forceThisNavs = null, List<string> anotherExclusions = null)
        {
            List<PropertyInfo> listProperties = GetNavigationProperties(Item, dbcontext);
            List<string> exclusiones = listProperties.Select(x => x.Name).ToList();

            if (forceThisNavs != null)
            {
                foreach (var item in forceThisNavs)
                {
                    if (forceThisNavs.Contains(item))
                        exclusiones.Remove(item);
                }
            }

            exclusiones.Add("EstadoValidar");
            exclusiones.AddRange(anotherExclusions ?? new List<string>());
            IgnoreProperties = exclusiones;

        }

        /// <summary>
        /// The list is used as given, with no metadata lookup and no "EstadoValidar" added.
        /// </summary>
        public IgnoreNavPropertiesJSonContract(List<string> ignoreProperties)
        {
            IgnoreProperties = ignoreProperties;
        }
        public List<string> IgnoreProperties { get; set; }

        public List<PropertyInfo> GetNavigationProperties(T entity, DbContext context)
        {
            var list = new List<PropertyInfo>();
            // A null item yields no navigation names, so only "EstadoValidar" and the extra
            // exclusions are ignored.
            if (entity == null) return list;

            var type = entity.GetType();
            var entityType = ((IObjectContextAdapter)context).ObjectContext.CreateObjectSet<T>().EntitySet.ElementType;

            foreach (NavigationProperty navigationProperty in entityType.NavigationProperties)
            {
                list.Add(type.GetProperty(navigationProperty.Name));
            }

            return list;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);

            if (IsIgnored(property.PropertyName))
            {
                // Returning false leaves the property out for every instance; properties not
                // listed keep the default behaviour.
                property.ShouldSerialize = instance =>
                {
                    return false;
                };
            }

            return property;
        }

        private bool IsIgnored(string p)
        {
            // Names are matched against the JSON property name with case-sensitive string
            // equality.
            return IgnoreProperties.Contains(p);
        }

        /// <summary>
        /// Leaves one property out (051's Ubicaciones drops the response's "Estado").
        /// </summary>
        public IgnoreNavPropertiesJSonContract(string ignoreProperty) : this(new List<string> { ignoreProperty })
        {
        }
    }
}
