using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api
{
    /// <summary>
    /// Abstraction for resolving tenant connection information.
    /// </summary>
    public interface ITenantConnectionResolver
    {
        /// <summary>
        /// Resolves the connection string for a given customer ID (tenant).
        /// </summary>
        Task<string> GetConnectionStringAsync(string customerId);

        /// <summary>
        /// Resolves the connection string using the provided credentials.
        /// </summary>
        Task<string> GetConnectionStringAsync(UserCredentials credentials);

        /// <summary>
        /// Resolves the local service URL for a given customer ID.
        /// </summary>
        Task<string> GetServiceLocalUrlAsync(string customerId);
    }
}
