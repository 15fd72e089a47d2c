/*
 * Defines the GraphQL output shape for a user preference row. Explicit binding exposes only the
 * eight listed properties, including TipoDatoPreferencia, which the input type leaves out. With no
 * Name call, the schema name follows the library's default naming.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences.Types
{
    public class EvvaRex_PreferenciasUsuarioObjectType : ObjectType<EvvaRex_PreferenciasUsuario>
    {
        protected override void Configure(IObjectTypeDescriptor<EvvaRex_PreferenciasUsuario> descriptor)
        {
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.IdPreferencia);
            descriptor.Field(t => t.PrefKey);
            descriptor.Field(t => t.TipoDatoPreferencia);
            descriptor.Field(t => t.IntValue);
            descriptor.Field(t => t.BitValue);
            descriptor.Field(t => t.StringValue);
            descriptor.Field(t => t.NumValue);
            descriptor.Field(t => t.DateValue);
        }
    }
}
