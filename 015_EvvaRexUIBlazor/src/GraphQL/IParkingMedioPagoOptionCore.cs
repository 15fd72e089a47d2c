namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingMedioPagoOptionCore {
        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        bool BitEfectivo { get; }
    }
}
