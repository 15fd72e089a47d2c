// Selection interfaces of ParkingCollectPayment that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_Cargo
    {
        /// <summary>
        /// The charge shape has three Int32 counts, two Decimal amounts and six Boolean flags. All
        /// of them are value types, so no member can be null.
        /// </summary>
        int MinutosEstacionados { get; }

        int MinutosFacturables { get; }

        int PeriodosTarifa { get; }

        decimal ValorUnitarioPeriodo { get; }

        /// <summary>
        /// MontoCargo is exposed on its own and is not derived from PeriodosTarifa and
        /// ValorUnitarioPeriodo by this interface, so no product rule between them is enforced
        /// here.
        /// </summary>
        decimal MontoCargo { get; }

        bool BitCortesiaReduceCargo { get; }

        bool BitCortesiaVistaPrevia { get; }

        bool BitGraciaEntradaSinFactura { get; }

        bool BitGraciaSalidaSinFactura { get; }

        bool BitGraciaExpiradaDespuesFacturaPos { get; }

        bool BitCargoPendienteSinFactura { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_Cargo_ParkingCargoResult
    {
        /// <summary>
        /// This interface has the same eleven members as the Cargo interface above, declared as a
        /// separate type.
        /// </summary>
        int MinutosEstacionados { get; }

        int MinutosFacturables { get; }

        int PeriodosTarifa { get; }

        decimal ValorUnitarioPeriodo { get; }

        decimal MontoCargo { get; }

        bool BitCortesiaReduceCargo { get; }

        bool BitCortesiaVistaPrevia { get; }

        bool BitGraciaEntradaSinFactura { get; }

        bool BitGraciaSalidaSinFactura { get; }

        bool BitGraciaExpiradaDespuesFacturaPos { get; }

        bool BitCargoPendienteSinFactura { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// The partial declaration at the end of the file makes this interface extend
        /// IParkingCollectPayment_ParkingCollectPayment_EstadoValidar.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Descripcion is nullable, while ErrorCode and Tipo are value types and always present.
        /// </summary>
        string? Descripcion { get; }

        int ErrorCode { get; }

        TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult
    {
        /// <summary>
        /// Six of the nine members may be null: EstadoValidar, both document ids, the Base64 print
        /// string, PrintRows and Cargo. Only IsValid and the two Bit flags can be read without a
        /// check.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? EstadoValidar { get; }

        global::System.String? StrIdDocumento { get; }

        global::System.String? StrIdDocumentoFactura { get; }

        global::System.Boolean BitSoloVistaPreviaCobro { get; }

        global::System.Boolean BitSesionCerrada { get; }

        global::System.String? PrintEscPosBase64 { get; }

        /// <summary>
        /// PrintRows is a nullable list, so a consumer must handle both null and an empty list.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows>? PrintRows { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo? Cargo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_PrintRows_PrintingRow
    {
        /// <summary>
        /// This row shape is identical to the PrintRows interface, which a partial declaration near
        /// the end of the file makes it extend. Only OPosText may be null.
        /// </summary>
        global::System.String Text { get; }

        global::System.String? OPosText { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths FontWeigth { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments TextAlignment { get; }

        global::EvvaRex.UI.Blazor.GraphQL.PrintFunction Function { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment
    {
        /// <summary>
        /// ParkingCollectPaymentResult extends this base result shape, and its nine members match
        /// that interface's in type and nullability.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_EstadoValidar? EstadoValidar { get; }

        global::System.String? StrIdDocumento { get; }

        global::System.String? StrIdDocumentoFactura { get; }

        global::System.Boolean BitSoloVistaPreviaCobro { get; }

        global::System.Boolean BitSesionCerrada { get; }

        global::System.String? PrintEscPosBase64 { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_PrintRows>? PrintRows { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPayment_ParkingCollectPayment_Cargo? Cargo { get; }
    }

    public partial interface IParkingCollectPayment_ParkingCollectPayment_ParkingCollectPaymentResult : IParkingCollectPayment_ParkingCollectPayment
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingCollectPayment_ParkingCollectPayment_PrintRows
    {
        /// <summary>
        /// This is the element type of PrintRows. It has the same five members as the
        /// ParkingCheckIn row interfaces but is declared as its own type for this operation.
        /// </summary>
        global::System.String Text { get; }

        global::System.String? OPosText { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosFontWeigths FontWeigth { get; }

        global::EvvaRex.UI.Blazor.GraphQL.OPosAlignments TextAlignment { get; }

        global::EvvaRex.UI.Blazor.GraphQL.PrintFunction Function { get; }
    }

    public partial interface IParkingCollectPayment_ParkingCollectPayment_PrintRows_PrintingRow : IParkingCollectPayment_ParkingCollectPayment_PrintRows
    {
    }

    public partial interface IParkingCollectPayment_ParkingCollectPayment_EstadoValidar_EstadoProceso : IParkingCollectPayment_ParkingCollectPayment_EstadoValidar
    {
    }
}
