/*
 * Defines the GraphQL input shape for saving a user preference, named
 * EvvaRex_PreferenciasUsuarioInput. Explicit binding limits it to the seven listed fields, so
 * TipoDatoPreferencia, which the output type exposes, cannot be sent by clients.
 */
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.WebApi.LocalHost.Resolvers.UserPreferences.InputTypes
{
    public class EvvaRex_PreferenciasUsuarioInputType : InputObjectType<EvvaRex_PreferenciasUsuario>
    {
        protected override void Configure(IInputObjectTypeDescriptor<EvvaRex_PreferenciasUsuario> descriptor)
        {
            descriptor.Name("EvvaRex_PreferenciasUsuarioInput");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.IdPreferencia);
            descriptor.Field(t => t.PrefKey);
            descriptor.Field(t => t.IntValue);
            descriptor.Field(t => t.BitValue);
            descriptor.Field(t => t.StringValue);
            descriptor.Field(t => t.NumValue);
            descriptor.Field(t => t.DateValue);
        }
    }
}
