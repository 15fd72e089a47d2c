using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetGruposUbicaciones_GetGruposUbicaciones
    {
        int IntIdUbicacion { get; }

        string StrDescripcionUbicacion { get; }

        string? StrLinkImage { get; }

        string? StrRGB_Ubi { get; }

        bool BitDomicilios { get; }

        bool BitMostrarEnVisorMesas { get; }

        string StrTipoubicacion { get; }

        string? StrLinkImage2 { get; }
    }
}
