namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingCargoCore {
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
}
