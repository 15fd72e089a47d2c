// Selection interfaces of ParkingValidateExit that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult
    {
        /// <summary>
        /// This charge shape has eleven value-type members. A partial declaration at the end of the
        /// file makes it extend IParkingValidateExit_ParkingValidateExit_Cargo.
        /// </summary>
        global::System.Int32 MinutosEstacionados { get; }

        global::System.Int32 MinutosFacturables { get; }

        global::System.Int32 PeriodosTarifa { get; }

        global::System.Decimal ValorUnitarioPeriodo { get; }

        global::System.Decimal MontoCargo { get; }

        global::System.Boolean BitCortesiaReduceCargo { get; }

        global::System.Boolean BitCortesiaVistaPrevia { get; }

        global::System.Boolean BitGraciaEntradaSinFactura { get; }

        global::System.Boolean BitGraciaSalidaSinFactura { get; }

        global::System.Boolean BitGraciaExpiradaDespuesFacturaPos { get; }

        global::System.Boolean BitCargoPendienteSinFactura { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingValidateExit_ParkingValidateExit_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// This interface holds IsValid and the inconsistency list. A partial declaration below
        /// makes it extend the EstadoValidar interface.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Descripcion is non-nullable here. The InfoEstado interfaces of ParkingCheckIn,
        /// ParkingCollectPayment and ParkingLinkPosInvoice declare it as string? instead.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult
    {
        /// <summary>
        /// Only IsValid is a value type. EstadoValidar and Cargo are both nullable, so a consumer
        /// must null-check each before reading the validation details or the charge.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar? EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_Cargo? Cargo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingValidateExit_ParkingValidateExit
    {
        /// <summary>
        /// ParkingValidateExitResult extends this base result shape with the same three members and
        /// nullability.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_EstadoValidar? EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExit_ParkingValidateExit_Cargo? Cargo { get; }
    }

    public partial interface IParkingValidateExit_ParkingValidateExit_ParkingValidateExitResult : IParkingValidateExit_ParkingValidateExit
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingValidateExit_ParkingValidateExit_Cargo
    {
        /// <summary>
        /// The exit result's Cargo type has three Int32 counts, two Decimal amounts and six Boolean
        /// flags, so none of its members can be null.
        /// </summary>
        global::System.Int32 MinutosEstacionados { get; }

        global::System.Int32 MinutosFacturables { get; }

        global::System.Int32 PeriodosTarifa { get; }

        global::System.Decimal ValorUnitarioPeriodo { get; }

        /// <summary>
        /// MontoCargo is a separate Decimal that this interface does not compute from
        /// PeriodosTarifa and ValorUnitarioPeriodo. Any agreement between those values rests with
        /// whatever produces the result.
        /// </summary>
        global::System.Decimal MontoCargo { get; }

        global::System.Boolean BitCortesiaReduceCargo { get; }

        global::System.Boolean BitCortesiaVistaPrevia { get; }

        global::System.Boolean BitGraciaEntradaSinFactura { get; }

        global::System.Boolean BitGraciaSalidaSinFactura { get; }

        global::System.Boolean BitGraciaExpiradaDespuesFacturaPos { get; }

        global::System.Boolean BitCargoPendienteSinFactura { get; }
    }

    public partial interface IParkingValidateExit_ParkingValidateExit_Cargo_ParkingCargoResult : IParkingValidateExit_ParkingValidateExit_Cargo
    {
    }

    public partial interface IParkingValidateExit_ParkingValidateExit_EstadoValidar_EstadoProceso : IParkingValidateExit_ParkingValidateExit_EstadoValidar
    {
    }

    public partial interface IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias_InfoEstado : IParkingValidateExit_ParkingValidateExit_EstadoValidar_ListaInconsistencias
    {
    }
}
