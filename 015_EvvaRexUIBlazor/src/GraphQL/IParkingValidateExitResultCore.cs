namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingValidateExitResultCore {
        bool IsValid { get; }

        IParkingValidateExit_ParkingValidateExit_EstadoValidar EstadoValidar { get; }

        IParkingValidateExit_ParkingValidateExit_Cargo? Cargo { get; }
    }
}
