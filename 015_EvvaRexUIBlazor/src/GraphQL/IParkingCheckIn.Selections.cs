// Selection interfaces of ParkingCheckIn that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// This interface holds IsValid and a non-nullable inconsistency list. The partial
        /// declaration at the end of the file also makes it extend
        /// IParkingCheckIn_ParkingCheckIn_EstadoValidar, so it can be used wherever EstadoValidar
        /// is typed.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Descripcion may be null, while ErrorCode and Tipo are value types. A partial declaration
        /// below makes this interface extend the ListaInconsistencias interface.
        /// </summary>
        global::System.String? Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCheckIn_ParkingCheckIn_ParkingCheckInResult
    {
        /// <summary>
        /// The result carries the validation state, the document id and StrPlaca, two Base64 print
        /// strings, a barcode scan value and the structured PrintRows list. All of them are
        /// declared non-nullable.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// EstadoValidar is non-nullable here, unlike ParkingCollectPayment and
        /// ParkingValidateExit, which declare it nullable.
        /// </summary>
        IParkingCheckIn_ParkingCheckIn_EstadoValidar EstadoValidar { get; }

        string StrIdDocumento { get; }

        string StrPlaca { get; }

        string PrintEscPosBase64 { get; }

        string PrintBarcodeEscPosBase64 { get; }

        string PrintBarcodeScanValue { get; }

        global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_PrintRows> PrintRows { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow
    {
        /// <summary>
        /// Only OPosText is nullable. FontWeigth, TextAlignment and Function are enums from this
        /// namespace.
        /// </summary>
        global::System.String Text { get; }

        global::System.String? OPosText { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths FontWeigth { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments TextAlignment { get; }

        global::EvvaRex.UI.Blazor.GraphQL.PrintFunction Function { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCheckIn_ParkingCheckIn
    {
        /// <summary>
        /// This is the base result shape. The ParkingCheckInResult interface is declared to extend
        /// it, so code can hold either result through this type.
        /// </summary>
        bool IsValid { get; }

        IParkingCheckIn_ParkingCheckIn_EstadoValidar EstadoValidar { get; }

        string StrIdDocumento { get; }

        string StrPlaca { get; }

        string PrintEscPosBase64 { get; }

        string PrintBarcodeEscPosBase64 { get; }

        string PrintBarcodeScanValue { get; }

        global::System.Collections.Generic.IReadOnlyList<IParkingCheckIn_ParkingCheckIn_PrintRows> PrintRows { get; }
    }

    public partial interface IParkingCheckIn_ParkingCheckIn_ParkingCheckInResult : IParkingCheckIn_ParkingCheckIn
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCheckIn_ParkingCheckIn_PrintRows
    {
        /// <summary>
        /// This row shape is shared with the PrintingRow interface, which a partial declaration
        /// below makes extend this one. All five members match in type and nullability.
        /// </summary>
        global::System.String Text { get; }

        global::System.String? OPosText { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths FontWeigth { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments TextAlignment { get; }

        global::EvvaRex.UI.Blazor.GraphQL.PrintFunction Function { get; }
    }

    public partial interface IParkingCheckIn_ParkingCheckIn_PrintRows_PrintingRow : IParkingCheckIn_ParkingCheckIn_PrintRows
    {
    }

    public partial interface IParkingCheckIn_ParkingCheckIn_EstadoValidar_EstadoProceso : IParkingCheckIn_ParkingCheckIn_EstadoValidar
    {
    }

    public partial interface IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias_InfoEstado : IParkingCheckIn_ParkingCheckIn_EstadoValidar_ListaInconsistencias
    {
    }
}
