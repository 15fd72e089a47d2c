/*
 * Providers are numbered from 1, so the default value 0 matches neither of them.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ECommerceProviders
    {
        [Enum(Description = "Domilink")]
        Domilink = 1,
        [Enum(Description = "WordPress WooCommerce")]
        WooCommerce = 2,
    }
}
