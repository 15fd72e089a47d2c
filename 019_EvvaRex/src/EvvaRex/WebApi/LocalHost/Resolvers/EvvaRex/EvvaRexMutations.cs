/*
 * Exposes a mutation field that always returns true, so a client can confirm that the mutation
 * endpoint responds.
 */
using HotChocolate;
using HotChocolate.Authorization;

namespace EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex
{
    public class EvvaRexMutations
    {
        [GraphQLName("evvaRexLocalHostReady")]
        public bool EvvaRexLocalHostReady() => true;
    }
}
