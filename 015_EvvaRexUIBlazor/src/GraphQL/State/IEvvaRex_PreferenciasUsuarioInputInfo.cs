using System.Threading.Channels;
using System.Net.Http;
using StrawberryShake;
using System.Collections.Immutable;
using StrawberryShake.Razor;
using System.Text.Json;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    internal interface IEvvaRex_PreferenciasUsuarioInputInfo
    {
        bool IsIdPreferenciaSet { get; }
        bool IsPrefKeySet { get; }
        bool IsIntValueSet { get; }
        bool IsBitValueSet { get; }
        bool IsStringValueSet { get; }
        bool IsNumValueSet { get; }
        bool IsDateValueSet { get; }
    }
}
