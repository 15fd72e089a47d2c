/*
 * Json.NET contract resolver that hides navigation-like properties of an entity when it is
 * serialized. One constructor builds the list from a sample item, another takes a DapperContext
 * too, and the third takes a ready list. The first two take the runtime type's navigation
 * properties, remove names listed in forceThisNavs, then add EstadoValidar and anotherExclusions.
 * CreateProperty turns off serialization for any property whose name is in the list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using static EvvaRex.Tools.Dapper.Cx;


namespace EvvaRex.BussinessObjects.DataRepository;
public class IgnoreNavPropertiesJSonContract<T> : DefaultContractResolver where T : class
{

    public IgnoreNavPropertiesJSonContract(T Item,
                                           List<string> forceThisNavs = null,
                                           List<string> anotherExclusions = null)
    {
        // A null item gives an empty list, so nothing is hidden, and EstadoValidar is not added in
        // this case.
        if (Item is null)
        {
            IgnoreProperties = new List<string>();
            return;
        }

        // Uses the runtime type rather than T, so properties declared on a subclass are included.
        List<string> _IgnoreProperties = GetNaviProps(Item.GetType());
        if (forceThisNavs is not null)
        {
            // Each name in forceThisNavs is removed from the list so that property is serialized;
            // names not in the list have no effect.
            foreach (var item in forceThisNavs)
            {
                if (forceThisNavs.Contains(item)) _IgnoreProperties.Remove(item);
            }
        }

        // Added after the forced removals, so forceThisNavs cannot bring EstadoValidar or the
        // extra exclusions back.
        _IgnoreProperties.Add(nameof(BaseModel.EstadoValidar));
        _IgnoreProperties.AddRange(anotherExclusions ?? new List<string>() { });

        IgnoreProperties = _IgnoreProperties;
    }

    public IgnoreNavPropertiesJSonContract(T Item,
                                           DapperContext dbcontext,
                                            List<string> forceThisNavs = null,
                                           List<string> anotherExclusions = null)
    {
        // No null check here, so a null Item throws at GetType.
        List<string> _IgnoreProperties = GetNaviProps(Item.GetType());
        if (forceThisNavs is not null)
        {
            foreach (var item in forceThisNavs)
            {
                if (forceThisNavs.Contains(item)) _IgnoreProperties.Remove(item);
            }
        }

        _IgnoreProperties.Add(nameof(BaseModel.EstadoValidar));
        _IgnoreProperties.AddRange(anotherExclusions ?? new List<string>() { });

        IgnoreProperties = _IgnoreProperties;
    }

    /// <summary>
    /// The given list is kept as the same reference, not copied; null makes IsIgnored throw.
    /// </summary>
    public IgnoreNavPropertiesJSonContract(List<string> ignoreProperties)
        => IgnoreProperties = ignoreProperties;

    public List<string> IgnoreProperties { get; set; }

    private static List<string> GetNaviProps(Type entityType)
    {
        List<string> _IgnoreProperties = new();
        var _Entity = entityType.GetProperties();
        foreach (var tmp in _Entity)
        {
            // Example: for an entity in namespace N, a property typed from N is hidden, List<int>
            // and byte[] are hidden as enumerables, and string and int are kept.
            if (entityType.Namespace == tmp.PropertyType.Namespace ||
               ( typeof(IEnumerable).IsAssignableFrom(tmp.PropertyType) && tmp.PropertyType!=typeof(string)))
                _IgnoreProperties.Add(tmp.Name);
        }
        return _IgnoreProperties;
    }

    protected override JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
    {
        var property = base.CreateProperty(member, memberSerialization);
        if (IsIgnored(property.PropertyName))
            property.ShouldSerialize = instance => { return false; };
        return property;
    }

    private bool IsIgnored(string p)
        => IgnoreProperties.Contains(p);
}
