/*
 * Runs one catalog validation task for a document through an authorized mutation, turning errors
 * gathered on a Validable into a DomainValidationException.
 */
using HotChocolate.Authorization;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Validation;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.ValidationTasks
{
    /// <summary>
    /// GraphQL mutation exposed as <c>runValidationTask</c>.
    /// </summary>
    [ExtendObjectType(typeof(EvvaRexMutations))]
    public class ValidationTasksMutationExtensions
    {
        [GraphQLName("runValidationTask")]
        [Authorize]
        public async Task<ValidationTaskRunResult> RunValidationTask(
            MerlinTaskInfo task,
            string documentKey,
            [Service] DapperContext context)
        {
            Validable vld = new Validable();
            var dpCx = Clone(context);
            try
            {
                // RunCatalogTaskAsync receives the Validable, and the check below reads it
                // afterwards, so any inconsistencies recorded there abort the mutation even when a
                // result came back.
                ValidationTaskRunResult? validationResult =
                    await global::EvvaRex.BussinessObjects.Tasks.ValidationTaskFuncs.RunCatalogTaskAsync(
                        task,
                        vld,
                        documentKey,
                        dpCx);

                if (vld.EstadoValidar.TieneInconsistencias)
                    throw new DomainValidationException(vld.EstadoValidar);

                // A null result is returned as an empty ValidationTaskRunResult, so the non-null
                // GraphQL field always has a value. The cloned context is disposed in finally
                // either way.
                return validationResult ?? new ValidationTaskRunResult();
            }
            finally
            {
                dpCx?.Dispose();
            }
        }
    }
}
