/*
 * Explicit binding restricts the ValidationTaskRunResult type to Tickets and ScheduledTaskId, so
 * other members of the model stay out of the schema unless they are listed here.
 */
using EvvaRex.Modelos.Shared.Validation;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.ValidationTasks.Types
{
    /// <summary>
    /// GraphQL type for <see cref="ValidationTaskRunResult"/>.
    /// </summary>
    public class ValidationTaskRunResultObjectType : ObjectType<ValidationTaskRunResult>
    {
        protected override void Configure(IObjectTypeDescriptor<ValidationTaskRunResult> descriptor)
        {
            descriptor.Name("ValidationTaskRunResult");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.Tickets);
            descriptor.Field(t => t.ScheduledTaskId);
        }
    }
}
