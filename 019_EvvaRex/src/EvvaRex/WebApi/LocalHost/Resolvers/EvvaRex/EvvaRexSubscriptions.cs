/*
 * Subscription field that relays each boolean published to its topic back to subscribed clients
 * unchanged.
 */
using HotChocolate;
using HotChocolate.Authorization;
using HotChocolate.Subscriptions;
using HotChocolate.Types;

namespace EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex
{
    public class EvvaRexSubscriptions
    {
        [GraphQLName("evvaRexLocalHostReady")]
        [Subscribe]
        [Topic]
        public bool OnEvvaRexLocalHostReady([EventMessage] bool ready) => ready;
    }
}
