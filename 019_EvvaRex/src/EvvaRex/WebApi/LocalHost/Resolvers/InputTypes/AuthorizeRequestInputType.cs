/*
 * Maps AuthorizeRequest to the GraphQL input "AuthorizeRequestInput". Because fields are bound
 * explicitly, only the seven listed properties are exposed, and any property later added to
 * AuthorizeRequest stays hidden until it is listed here.
 */
using HotChocolate.Types;
using EvvaRex.Modelos.Shared.Security;

namespace EvvaRex.WebApi.LocalHost.Resolvers.InputTypes
{
    public class AuthorizeRequestInputType : InputObjectType<AuthorizeRequest>
    {
        protected override void Configure(IInputObjectTypeDescriptor<AuthorizeRequest> descriptor)
        {
            descriptor.Name("AuthorizeRequestInput");
            descriptor.BindFieldsExplicitly();
            descriptor.Field(t => t.AuthorizeTask);
            descriptor.Field(t => t.SupervisorPassword);
            descriptor.Field(t => t.RequestId);
            descriptor.Field(t => t.RequesterObjectId);
            descriptor.Field(t => t.LogDetail);
            descriptor.Field(t => t.Permission);
            descriptor.Field(t => t.UserCreds);
        }
    }
}
