using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public enum PrintFunction
    {
        Text,
        QrCode,
        Barcode,
    }
}
