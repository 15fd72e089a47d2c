using HotChocolate;
using HotChocolate.Execution;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.WebApi.LocalHost
{
    /// <summary>
    /// Filtro global de errores HotChocolate: convierte excepciones de autorización y de validación
    /// en errores GraphQL con la extensión "estadoValidar".
    /// </summary>
    public class EstadoValidarErrorFilter : IErrorFilter
    {
        public IError OnError(IError error)
        {
            if (error.Exception is UnauthorizedAccessException authEx)
            {
                // A fresh EstadoProceso gives authorization failures the same "estadoValidar"
                // shape as validation failures.
                var estado = new EstadoProceso();
                estado.AddInconsistencia(authEx);

                return error.WithMessage("Unauthorized access")
                           .WithCode("UNAUTHORIZED")
                           .SetExtension("estadoValidar", estado);
            }

            if (error.Exception is DomainValidationException validationEx)
            {
                // The exception's own EstadoProceso is passed through unchanged, so its
                // inconsistencies reach the client as built.
                return error.WithMessage("Validation error")
                            .WithCode("VALIDATION_ERROR")
                            .SetExtension("estadoValidar", validationEx.Estado);
            }

            // Errores inesperados (NullReference, SQL, etc.) pasan sin modificar
            return error;
        }
    }
}
