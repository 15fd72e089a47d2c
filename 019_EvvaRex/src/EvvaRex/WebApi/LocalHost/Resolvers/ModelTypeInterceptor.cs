using System.Linq;
using System.Reflection;
using HotChocolate;
using HotChocolate.Configuration;
using HotChocolate.Types;
using HotChocolate.Types.Descriptors.Configurations;

namespace EvvaRex.WebApi.LocalHost.Resolvers
{
    /// <summary>
    /// Previene que HotChocolate convierta métodos de clases de modelo en campos GraphQL.
    /// Remueve los campos basados en métodos de los ObjectType y de los InterfaceType.
    /// Los tipos root Query/Mutation/Subscription y los hosts de resolvers conservan sus métodos
    /// porque son fuente de schema.
    /// </summary>
    public class ModelTypeInterceptor : TypeInterceptor
    {
        public override void OnBeforeRegisterDependencies(
            ITypeDiscoveryContext context,
            TypeSystemConfiguration? definition)
        {
            // Resolver hosts are skipped before any stripping, so their methods stay as query,
            // mutation or subscription fields.
            if (definition is ObjectTypeConfiguration objectTypeDefinition)
            {
                // Los hosts de resolvers necesitan sus métodos.
                if (IsResolverHostType(objectTypeDefinition))
                {
                    return;
                }
                StripMethodFieldsFromObjectType(objectTypeDefinition);
            }

            // Interface types get no host or root exemption, so their method-based fields are
            // always removed.
            if (definition is InterfaceTypeConfiguration interfaceTypeDefinition)
            {
                StripMethodFields(interfaceTypeDefinition.Fields);
            }
        }

        private static void StripMethodFieldsFromObjectType(
            ObjectTypeConfiguration objectTypeDefinition)
        {
            // This also covers types whose runtime type derives from ObjectType; all their fields
            // are kept.
            if (IsRootOperationType(objectTypeDefinition))
            {
                return;
            }

            // Hosts de resolver auto-descubierto: NO remover, sus métodos son queries/mutations reales.
            if (IsResolverHostType(objectTypeDefinition))
            {
                return;
            }

            StripMethodFields(objectTypeDefinition.Fields);
        }

        private static bool IsResolverHostType(ObjectTypeConfiguration definition)
        {
            // 1) Hosts nativos del Local: EvvaRex{Queries|Mutations|Subscriptions} y Jalsalia...
            const string evvaRexHost = "EvvaRex";
            const string jalsaliaHost = "Jalsalia";
            string name = definition.Name;
            // Only exact, case-sensitive matches such as "EvvaRexQueries" count here. Other names
            // fall through to the suffix checks.
            bool isHost =
                name == evvaRexHost + "Queries" || 
                name == evvaRexHost + "Mutations" ||
                name == evvaRexHost + "Subscriptions" ||
                name == jalsaliaHost + "Queries" ||
                name == jalsaliaHost + "Mutations" ||
                name == jalsaliaHost + "Subscriptions";
            if (isHost)
            {
                return true;
            }

            // 2) ExtendObjectType de extensiones inyectadas: terminan en QueryExtensions/MutationExtensions/SubscriptionExtensions.
            if (name.EndsWith("QueryExtensions") || name.EndsWith("MutationExtensions") || name.EndsWith("SubscriptionExtensions"))
            {
                return true;
            }

            return IsNativeResolverType(definition);
        }

        private static bool IsRootOperationType(ObjectTypeConfiguration definition)
        {
            return definition.Name.Equals("Query")
                || definition.Name.Equals("Mutation")
                || definition.Name.Equals("Subscription")
                || typeof(ObjectType).IsAssignableFrom(definition.RuntimeType);
        }

        /// <summary>
        /// Detecta clases host de resolvers: tipos con [ExtendObjectType] o cuyo nombre
        /// termina en Queries/Mutations/Subscriptions o en QueryExtensions/MutationExtensions/SubscriptionExtensions.
        /// </summary>
        private static bool IsNativeResolverType(ObjectTypeConfiguration definition)
        {
            // Without a runtime type there is no attribute or class name to inspect, so the type
            // is treated as a model.
            if (definition.RuntimeType == null)
            {
                return false;
            }

            // Clase de extensión [ExtendObjectType]
            var extendAttr = definition.RuntimeType
                .GetCustomAttribute<HotChocolate.Types.ExtendObjectTypeAttribute>();
            if (extendAttr != null)
            {
                return true; // Es extensión de tipo, métodos son internos
            }

            // Clases host reconocidas por convención de nombre
            string typeName = definition.RuntimeType.Name;
            // The suffix match is case-sensitive: a class named "UserQueries" qualifies, but
            // "UserQuery" does not.
            if (typeName.EndsWith("Queries") || 
                typeName.EndsWith("Mutations") ||
                typeName.EndsWith("Subscriptions") ||
                typeName.EndsWith("QueryExtensions") ||
                typeName.EndsWith("MutationExtensions") ||
                typeName.EndsWith("SubscriptionExtensions"))
            {
                return true;
            }

            return false;
        }

        private static void StripMethodFields(IBindableList<ObjectFieldConfiguration> fields)
        {
            // Matches are copied with ToList first, because removing from the list while
            // enumerating it would invalidate the enumeration. Property-backed fields are not
            // MethodInfo, so they stay.
            var memberFields = fields
                .Where(field => field.Member is MethodInfo)
                .ToList();

            foreach (var field in memberFields)
            {
                fields.Remove(field);
            }
        }

        private static void StripMethodFields(IBindableList<InterfaceFieldConfiguration> fields)
        {
            var memberFields = fields
                .Where(field => field.Member is MethodInfo)
                .ToList();

            foreach (var field in memberFields)
            {
                fields.Remove(field);
            }
        }
    }
}
