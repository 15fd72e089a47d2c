using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_InfoEmpresa
    {
        int IntIdEmpresa { get; }

        string StrRazonSocial { get; }

        string? NombreComercial { get; }

        string? LogoBase64 { get; }

        string StrNit { get; }

        string? StrDireccion { get; }

        string? Strtelefono { get; }

        string? StrEmail { get; }

        string? WebSite { get; }
    }
}
