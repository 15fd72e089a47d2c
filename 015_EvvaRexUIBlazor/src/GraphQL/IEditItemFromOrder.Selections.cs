// Selection interfaces of EditItemFromOrder that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder
    {
        /// <summary>
        /// A decimal, not an integer type; the NumIdTransaccion members of the Condiciones and
        /// DetalleProduccion interfaces below are decimal too, so these values compare with ==
        /// without any conversion.
        /// </summary>
        decimal NumIdTransaccion { get; }

        /// <summary>
        /// Non-nullable under the file's #nullable enable, so the contract promises a string and
        /// the compiler gives no null warning when consumers dereference it directly.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// Nullable, unlike NumIdTransaccion. Lifted equality yields false when it holds null, so
        /// NumIdtransaccionParent == 5m is false for null; checking HasValue is how to tell an
        /// absent value from one that does not match.
        /// </summary>
        decimal? NumIdtransaccionParent { get; }

        string StrDescripcionConcepto { get; }

        string StrObservacionConcepto { get; }

        /// <summary>
        /// Nullable while NumCantidad below is not. Lifted arithmetic with null yields null, so
        /// NumCantidadDigitada * 2m is null when no value is set; callers need HasValue or ??
        /// before computing with it.
        /// </summary>
        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        /// <summary>
        /// An int? here, whereas the condition-item interfaces below declare IntIdGrupoCondiciones
        /// as a plain int; comparing the two lifts to int? and is false whenever this side is null.
        /// </summary>
        int? IntIdGrupoCondiciones { get; }

        /// <summary>
        /// Both discount flags are plain bool, so they always read true or false and have no
        /// separate unset state.
        /// </summary>
        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Elements are typed with the GetDetalleUbicacion detail-production interface, not with
        /// IEditItemFromOrder_EditItemFromOrder_DetalleProduccion declared in this file, so code
        /// written for GetDetalleUbicacion details accepts them directly. IReadOnlyList offers
        /// Count and indexing but no Add or Remove.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> DetalleProduccion { get; }

        /// <summary>
        /// Likewise typed with the GetDetalleUbicacion condition interface rather than
        /// IEditItemFromOrder_EditItemFromOrder_Condiciones below.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> Condiciones { get; }

        /// <summary>
        /// This IsValid sits beside EstadoValidar, which has an IsValid of its own; nothing in this
        /// interface requires the two to agree.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Non-nullable, so the contract promises a status object whose IsValid and
        /// ListaInconsistencias can be read without a null check.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones
    {
        /// <summary>
        /// StrIdDocumento and NumIdTransaccion have the same names and types as on
        /// IEditItemFromOrder_EditItemFromOrder, so they compare directly against that object's
        /// values.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        /// <summary>
        /// Same type as IntIdCondicion on the nested condition item, so the two compare without
        /// conversion.
        /// </summary>
        int IntIdCondicion { get; }

        /// <summary>
        /// Typed with the GetDetalleUbicacion condition-item interface, not with the
        /// IEditItemFromOrder condition-item interface declared next.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Declares the same members with the same types as
        /// IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
        /// further down, so one class can implement both through a single set of public properties.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        /// <summary>
        /// global::System.String is the same type as the string keyword used elsewhere here, and it
        /// is non-nullable in this context.
        /// </summary>
        global::System.String StrCondicion { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
    {
        /// <summary>
        /// Same two members as the EstadoProceso interface that follows, so one class can serve
        /// both.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Elements use the GetDetalleUbicacion inconsistency interface, which is the element type
        /// of every ListaInconsistencias in this file.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
    {
        global::System.String Descripcion { get; }

        /// <summary>
        /// A plain int; this interface sets no range for it.
        /// </summary>
        int ErrorCode { get; }

        /// <summary>
        /// TipoInconsistencia is an enum, and an enum value can hold numbers outside its named
        /// members, so a switch over Tipo may reach its default branch.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Same three members as the ListaInconsistencias interface just above.
        /// </summary>
        global::System.String Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Repeats the members of the condition-item interface above one for one, including the
        /// GetDetalleUbicacion status type on EstadoValidar.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        global::System.String StrCondicion { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        /// <summary>
        /// Same four members and types as IEditItemFromOrder_EditItemFromOrder_Condiciones above.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_DetalleProduccion
    {
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// Decimal, the same type as NumIdConcepto on the item-material interfaces, so the two
        /// compare directly.
        /// </summary>
        decimal NumIdConceptoMaterial { get; }

        /// <summary>
        /// Typed with the GetDetalleUbicacion item-material interface rather than the
        /// IEditItemFromOrder one declared below.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        /// <summary>
        /// A string, unlike the decimal and int identifiers around it, so comparing it numerically
        /// with them would first need parsing.
        /// </summary>
        string IdProduccion { get; }

        int IntIdBodega { get; }

        string StrIdDocumento { get; }

        /// <summary>
        /// Decimal and non-nullable, so a value is always present.
        /// </summary>
        decimal IdFichatecnica { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        /// <summary>
        /// Same nine members and types as IEditItemFromOrder_EditItemFromOrder_DetalleProduccion
        /// above.
        /// </summary>
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        decimal NumIdConceptoMaterial { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        string IdProduccion { get; }

        int IntIdBodega { get; }

        string StrIdDocumento { get; }

        decimal IdFichatecnica { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial
    {
        decimal NumIdConcepto { get; }

        string StrDescripcionConcepto { get; }

        /// <summary>
        /// NumIdgrupoProducto, IntIdUM, IntIdGrupoCondiciones, NumIdQuickList, IntIdTiempo and
        /// IdTagAdiciones are the nullable members here; each may be null on its own, and lifted ==
        /// against any of them is false on null.
        /// </summary>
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

        /// <summary>
        /// Named StrSearchKey here, while the catalogue item interfaces call it SearchKey, so one
        /// interface cannot describe both shapes without mapping.
        /// </summary>
        string StrSearchKey { get; }

        /// <summary>
        /// Typed with the GetDetalleUbicacion group interface.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    {
        /// <summary>
        /// Same members and types as
        /// IEditItemFromOrder_EditItemFromOrder_DetalleProduccion_ItemMaterial above, member for
        /// member.
        /// </summary>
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

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_DocumentoDetalleBase
    {
        /// <summary>
        /// Repeats every member of IEditItemFromOrder_EditItemFromOrder at the top with the same
        /// types, so one class can implement both.
        /// </summary>
        decimal NumIdTransaccion { get; }

        string StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        decimal? NumIdtransaccionParent { get; }

        string StrDescripcionConcepto { get; }

        string StrObservacionConcepto { get; }

        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> DetalleProduccion { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> Condiciones { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_EstadoValidar
    {
        /// <summary>
        /// Same members as the EstadoProceso interface after it and as the condition-item status
        /// interfaces earlier in this file.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Descripcion is non-nullable, and ErrorCode and Tipo are value types, so all three always
        /// hold a value.
        /// </summary>
        global::System.String Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IEditItemFromOrder_EditItemFromOrder_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Same three members as the ListaInconsistencias interface above.
        /// </summary>
        global::System.String Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }
}
