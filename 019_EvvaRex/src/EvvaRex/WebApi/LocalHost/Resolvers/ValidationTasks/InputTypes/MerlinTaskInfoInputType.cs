/*
 * Defines the GraphQL input MerlinTaskInfoInput, through which a client describes a task by name,
 * type, id and parameters. Explicit binding keeps any other MerlinTaskInfo members out of the
 * input.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.WebApi.LocalHost.Resolvers.ValidationTasks.InputTypes
{
    public class MerlinTaskInfoInputType : InputObjectType<MerlinTaskInfo>
    {
        protected override void Configure(IInputObjectTypeDescriptor<MerlinTaskInfo> descriptor)
        {
            descriptor.Name("MerlinTaskInfoInput");
            descriptor.BindFieldsExplicitly();

            descriptor.Field(t => t.TaskName);
            descriptor.Field(t => t.TaskType);
            descriptor.Field(t => t.TaskId);
            descriptor.Field(t => t.Parameters);
        }
    }
}
