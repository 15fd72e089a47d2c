// Selection interfaces of SetUserPreference that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface ISetUserPreference_SetUserPreference
    {
        /// <summary>
        /// The preference value is split across five nullable typed slots: int, bool, string,
        /// decimal and DateTimeOffset. Nothing in this interface links TipoDatoPreferencia to which
        /// slot is filled, so readers must check for null themselves.
        /// </summary>
        int IdPreferencia { get; }

        string PrefKey { get; }

        string TipoDatoPreferencia { get; }

        int? IntValue { get; }

        bool? BitValue { get; }

        string? StringValue { get; }

        decimal? NumValue { get; }

        DateTimeOffset? DateValue { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface ISetUserPreference_SetUserPreference_EvvaRex_PreferenciasUsuario
    {
        /// <summary>
        /// Has the same members as ISetUserPreference_SetUserPreference, so one result object can
        /// satisfy both.
        /// </summary>
        int IdPreferencia { get; }

        string PrefKey { get; }

        string TipoDatoPreferencia { get; }

        int? IntValue { get; }

        bool? BitValue { get; }

        string? StringValue { get; }

        decimal? NumValue { get; }

        DateTimeOffset? DateValue { get; }
    }
}
