using System.Threading.Channels;
using System.Text.Json;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IPrintingRowCore
    {
        string Text { get; }
        string OPosText { get; }
        OPosFontWeigths FontWeigth { get; }
        OPosAlignments TextAlignment { get; }
        PrintFunction Function { get; }
    }
}
