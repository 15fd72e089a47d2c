using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    internal interface IItemModelInputInfo
    {
        bool IsDetalleBaseSet { get; }
        bool IsNombreCampoQueCambiaSet { get; }
        bool IsEsAlojamientoSet { get; }
    }
}
