namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IParkingSaveCheckInPhoto_ParkingSaveCheckInPhoto {
        string? StrIdArchivoFoto { get; }
    }
}
