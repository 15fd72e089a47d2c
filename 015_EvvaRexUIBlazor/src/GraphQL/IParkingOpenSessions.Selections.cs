// Selection interfaces of ParkingOpenSessions that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem
    {
        /// <summary>
        /// Each list item carries StrPlaca, StrIdDocumentoFinal and DatEntrada, and only DatEntrada
        /// may be null.
        /// </summary>
        string StrPlaca { get; }

        global::System.DateTimeOffset? DatEntrada { get; }

        string StrIdDocumentoFinal { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult
    {
        /// <summary>
        /// In this paged result, TotalCount and HasMore are value types and Items is declared
        /// non-nullable, so an empty page appears as an empty list.
        /// </summary>
        int TotalCount { get; }

        bool HasMore { get; }

        global::System.Collections.Generic.IReadOnlyList<IParkingOpenSessions_ParkingOpenSessions_Items> Items { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenSessions_ParkingOpenSessions
    {
        /// <summary>
        /// This is the base page shape. The PageResult interface extends it through the partial
        /// declaration that follows.
        /// </summary>
        int TotalCount { get; }

        bool HasMore { get; }

        global::System.Collections.Generic.IReadOnlyList<IParkingOpenSessions_ParkingOpenSessions_Items> Items { get; }
    }

    public partial interface IParkingOpenSessions_ParkingOpenSessions_ParkingOpenSessionsPageResult : IParkingOpenSessions_ParkingOpenSessions
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenSessions_ParkingOpenSessions_Items
    {
        /// <summary>
        /// This is the element type of Items. A partial declaration below makes the
        /// ParkingOpenSessionListItem interface extend it, so list items can be read through either
        /// interface.
        /// </summary>
        string StrPlaca { get; }

        global::System.DateTimeOffset? DatEntrada { get; }

        string StrIdDocumentoFinal { get; }
    }

    public partial interface IParkingOpenSessions_ParkingOpenSessions_Items_ParkingOpenSessionListItem : IParkingOpenSessions_ParkingOpenSessions_Items
    {
    }
}
