namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMerlin_ConceptosFacturacionCore {
        decimal NumIdConcepto { get; }

        string StrDescripcionConcepto { get; }

        decimal? NumIdgrupoProducto { get; }

        int? IntIdUM { get; }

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

        int? IdTagAdiciones { get; }

        bool EsTarifaHospedaje { get; }

        bool BitDescuentoComercialManual { get; }

        string StrSearchKey { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos Merlin_ConceptosFacturacion_Grupos { get; }
    }
}
