using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.WebApi.LocalHost
{
    /// <summary>
    /// Excepción que transporta un EstadoProceso con inconsistencias estructuradas.
    /// El EstadoValidarErrorFilter de HotChocolate la convierte en GraphQL error con extensions.
    /// </summary>
    public class DomainValidationException : Exception
    {
        public EstadoProceso Estado { get; }

        /// <summary>
        /// The message is fixed. Per-case details travel only in Estado, which the error filter
        /// exposes.
        /// </summary>
        public DomainValidationException(EstadoProceso estado) : base("Validation failed")
        {
            Estado = estado;
        }
    }
}
