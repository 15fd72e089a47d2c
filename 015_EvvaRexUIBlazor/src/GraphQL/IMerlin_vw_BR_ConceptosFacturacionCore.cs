namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_vw_BR_ConceptosFacturacionCore {
        decimal NumIdConcepto { get; }

        string StrDescripcionConcepto { get; }

        decimal? NumIdgrupoProducto { get; }

        int? IntIdUM { get; }

        string? StrCodigoUM { get; }

        int IntTipoEspecialItem { get; }

        bool BitEsMaterialDeEmpaque { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitTieneCondiciones_BR { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitSiempreEditar_BR { get; }

        decimal? NumIdQuickList { get; }

        bool BitGenerarOPAlvender { get; }

        int? IntIdTiempo { get; }

        bool BitCapturaPeso { get; }

        bool RequiereRegistroHuesped { get; }

        bool Inactivo { get; }

        bool RequiereLote { get; }

        bool BitProducido { get; }

        int? CantidadCompVariables { get; }

        int? IntIdGrupoCondicionesDelGrupo { get; }

        int? IdTagAdiciones { get; }

        bool EsTarifaHospedaje { get; }

        bool BitDescuentoComercialManual { get; }

        string? SearchKey { get; }
    }
}
