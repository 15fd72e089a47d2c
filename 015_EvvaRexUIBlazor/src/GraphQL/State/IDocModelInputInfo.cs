using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    internal interface IDocModelInputInfo
    {
        bool IsIdUbicacionSet { get; }
        bool IsIdDocSet { get; }
        bool IsPersonIdSet { get; }
        bool IsModuleSet { get; }
        bool IsCustomizationIdSet { get; }
        bool IsIdDocumentoBaseNotaSet { get; }
        bool IsPrintVersionOptionSet { get; }
    }
}
