using System.Threading.Channels;
using System.Text.Json;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IRemoveItemFromOrderResult
    {
        bool RemoveItemFromOrder { get; }
    }
}
