// Selection interfaces of ParkingOpenPedidoByPlate that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_Cargo_ParkingCargoResult
    {
        /// <summary>
        /// This interface has eleven value-type members, the same set as the Cargo interfaces of
        /// the other parking operations.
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
    public partial interface IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_MediosPago_ParkingMedioPagoOption
    {
        /// <summary>
        /// An id, a description and the BitEfectivo flag, all declared non-nullable.
        /// </summary>
        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        bool BitEfectivo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo
    {
        /// <summary>
        /// Among the scalar members only DatEntrada is nullable, so consumers must allow for it
        /// being absent.
        /// </summary>
        string StrIdDocumento { get; }

        string StrIdDocumentoFinal { get; }

        string StrPlaca { get; }

        global::System.DateTimeOffset? DatEntrada { get; }

        bool BitSalidaGratuita { get; }

        bool BitSesionCerrada { get; }

        bool BitRequiereCobroOperador { get; }

        /// <summary>
        /// Cargo is typed with the ParkingOpenPedidoByStrIdDocumento Cargo interface and is
        /// non-nullable here, whereas that operation declares the same property nullable. Unlike
        /// that operation's result, no MediosPago list is declared.
        /// </summary>
        IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo Cargo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate
    {
        /// <summary>
        /// This is the base shape that the ParkingOpenSessionInfo interface extends through the
        /// partial declaration below.
        /// </summary>
        string StrIdDocumento { get; }

        string StrIdDocumentoFinal { get; }

        string StrPlaca { get; }

        global::System.DateTimeOffset? DatEntrada { get; }

        bool BitSalidaGratuita { get; }

        bool BitSesionCerrada { get; }

        bool BitRequiereCobroOperador { get; }

        IParkingOpenPedidoByStrIdDocumento_ParkingOpenPedidoByStrIdDocumento_Cargo Cargo { get; }
    }

    public partial interface IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate_ParkingOpenSessionInfo : IParkingOpenPedidoByPlate_ParkingOpenPedidoByPlate
    {
    }
}
