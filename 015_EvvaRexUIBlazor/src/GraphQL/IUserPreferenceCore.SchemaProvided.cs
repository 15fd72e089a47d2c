using System.Threading.Channels;
using System.Text.Json;
using StrawberryShake;
using System;
using System.Collections.Immutable;
using StrawberryShake.Razor;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IUserPreferenceCore
    {
        int IdPreferencia { get; }
        string PrefKey { get; }
        string TipoDatoPreferencia { get; }
        int? IntValue { get; }
        bool? BitValue { get; }
        string StringValue { get; }
        decimal? NumValue { get; }
        System.DateTimeOffset? DateValue { get; }
    }
}
