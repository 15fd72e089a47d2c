// Selection interfaces of ParkingLinkPosInvoice that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingLinkPosInvoice_ParkingLinkPosInvoice
    {
        /// <summary>
        /// Every member is declared non-nullable, including EstadoValidar, so the validation state
        /// is read without a null check. BitYaVinculado is a flag separate from IsValid.
        /// </summary>
        bool IsValid { get; }

        IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar EstadoValidar { get; }

        string StrIdDocumentoPedido { get; }

        string StrIdDocumentoPos { get; }

        bool BitYaVinculado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// This interface holds IsValid and a non-nullable list typed with this operation's
        /// ListaInconsistencias interface.
        /// </summary>
        bool IsValid { get; }

        System.Collections.Generic.IReadOnlyList<IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// In an inconsistency entry, only Descripcion may be null.
        /// </summary>
        string? Descripcion { get; }

        int ErrorCode { get; }

        TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingLinkPosInvoice_ParkingLinkPosInvoice_ParkingLinkPosInvoiceResult
    {
        /// <summary>
        /// This interface repeats the five members of IParkingLinkPosInvoice_ParkingLinkPosInvoice
        /// with the same types and nullability.
        /// </summary>
        bool IsValid { get; }

        IParkingLinkPosInvoice_ParkingLinkPosInvoice_EstadoValidar EstadoValidar { get; }

        string StrIdDocumentoPedido { get; }

        string StrIdDocumentoPos { get; }

        bool BitYaVinculado { get; }
    }
}
