/*
 * Health-check query that returns a fixed message stamped with the current UTC time in round-trip
 * "O" format.
 */
using HotChocolate;
using HotChocolate.Authorization;

namespace EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex
{
    public class EvvaRexQueries
    {
        [GraphQLName("getHealthCheck")]
        public string GetHealthCheck() => $"EvvaRex LocalHost API is healthy at {DateTime.UtcNow:O}";
    }
}
