// Selection interfaces of AgregarPedidoUbicacion that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion
    {
        /// <summary>
        /// IdDoc is a non-nullable string, while StrIdDocumento on the Detalle_DocumentoDetalleBase
        /// line interface is string?. Comparing the two with == still works when the line value is
        /// null (it yields false), but calling a method on the null side throws.
        /// </summary>
        string IdDoc { get; }

        int IdUbicacion { get; }

        decimal PersonId { get; }

        /// <summary>
        /// Module has the enum type Modules, and an enum variable can hold any value of its
        /// underlying type, so a switch on it needs a default branch.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        /// <summary>
        /// Order-level EstadoValidar uses the GetDetalleUbicacion Pedidos interface, which differs
        /// from the Detalle and condition-item validation interfaces used deeper in the tree.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        /// <summary>
        /// MovimientoCaja and Detalle are non-nullable lists whose element types are
        /// GetDetalleUbicacion interfaces, so each element can be handed to code written for that
        /// query's types.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones
    {
        /// <summary>
        /// Mixes global::System.String with the keyword forms used elsewhere. Both name the same
        /// type, so implementations declared either way match.
        /// </summary>
        global::System.String StrIdDocumento { get; }

        global::System.Decimal NumIdTransaccion { get; }

        global::System.Int32 IntIdCondicion { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Matches the condition-item interfaces of AddCondicion, AddCondicionToDetalle and
        /// AddItemToOrder in names and types, so one class can implement all of them.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        global::System.String StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
    {
        bool IsValid { get; }

        /// <summary>
        /// ListaInconsistencias is marked nullable here, unlike most other validation interfaces.
        /// An expression such as list?.Count ?? 0 gives 0 both for null and for an empty list.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Descripcion is string? in this entry type but a non-nullable String in the
        /// Detalle_EstadoValidar entry type. string.IsNullOrEmpty treats null and an empty string
        /// alike when checking it.
        /// </summary>
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Repeats the five item members, so one class can satisfy this nested interface and its
        /// parent item interface together.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        global::System.String StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        /// <summary>
        /// Has the same members as
        /// IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_Condiciones, so one class can
        /// implement both.
        /// </summary>
        global::System.String StrIdDocumento { get; }

        global::System.Decimal NumIdTransaccion { get; }

        global::System.Int32 IntIdCondicion { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        /// <summary>
        /// Unlike the AddItemToOrder production interface, IdProduccion and StrIdDocumento are
        /// string? here. The other seven members have the same types in both.
        /// </summary>
        global::System.Decimal NumIdTransaccion { get; }

        global::System.Decimal NumIdConcepto { get; }

        global::System.Decimal NumIdConceptoMaterial { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        global::System.Int32 IntIdUmConsumoEstandar { get; }

        global::System.String? IdProduccion { get; }

        global::System.Int32 IntIdBodega { get; }

        global::System.String? StrIdDocumento { get; }

        /// <summary>
        /// IdFichatecnica is decimal, so an identifier such as 12345m is stored exactly, with none
        /// of the binary rounding a double can introduce for fractional values.
        /// </summary>
        global::System.Decimal IdFichatecnica { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial
    {
        /// <summary>
        /// Has the same 23 members as the AddItemToOrder item-material interfaces, except that
        /// StrSearchKey is string? here.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.String StrDescripcionConcepto { get; }

        global::System.Nullable<global::System.Decimal> NumIdgrupoProducto { get; }

        global::System.Nullable<global::System.Int32> IntIdUM { get; }

        global::System.Int32 IntTipoEspecialItem { get; }

        global::System.Boolean BitEsMaterialDeEmpaque { get; }

        global::System.Boolean BitPermiteDesctoComercial { get; }

        global::System.Boolean BitTieneCondiciones_BR { get; }

        /// <summary>
        /// Nullable&lt;Int32&gt;. When it is null, HasValue is false and GetValueOrDefault()
        /// returns 0, while .Value throws InvalidOperationException.
        /// </summary>
        global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        global::System.Boolean BitSiempreEditar_BR { get; }

        global::System.Nullable<global::System.Decimal> NumIdQuickList { get; }

        global::System.Boolean BitGenerarOPAlvender { get; }

        global::System.Nullable<global::System.Int32> IntIdTiempo { get; }

        global::System.Boolean BitCapturaPeso { get; }

        global::System.Boolean RequiereRegistroHuesped { get; }

        global::System.Boolean Inactivo { get; }

        global::System.Boolean RequiereLote { get; }

        global::System.Boolean BitProducido { get; }

        /// <summary>
        /// IdTagAdiciones is nullable, and a lifted comparison such as IdTagAdiciones &gt; 0 yields
        /// false when it is null, so a null never passes a positive check.
        /// </summary>
        global::System.Nullable<global::System.Int32> IdTagAdiciones { get; }

        global::System.Boolean EsTarifaHospedaje { get; }

        global::System.Boolean BitDescuentoComercialManual { get; }

        /// <summary>
        /// StrSearchKey may be null, so string methods need ?. or a null check. For example,
        /// StrSearchKey?.Contains(x) is null, not false, when the key is null.
        /// </summary>
        global::System.String? StrSearchKey { get; }

        /// <summary>
        /// Along with StrSearchKey, this is one of the only two reference members of the interface
        /// that may be null.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    {
        /// <summary>
        /// Declares the same members as
        /// IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DetalleProduccion_ItemMaterial,
        /// so one class can implement both.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.String StrDescripcionConcepto { get; }

        global::System.Nullable<global::System.Decimal> NumIdgrupoProducto { get; }

        global::System.Nullable<global::System.Int32> IntIdUM { get; }

        global::System.Int32 IntTipoEspecialItem { get; }

        global::System.Boolean BitEsMaterialDeEmpaque { get; }

        global::System.Boolean BitPermiteDesctoComercial { get; }

        global::System.Boolean BitTieneCondiciones_BR { get; }

        global::System.Nullable<global::System.Int32> IntIdGrupoCondiciones { get; }

        global::System.Boolean BitSiempreEditar_BR { get; }

        global::System.Nullable<global::System.Decimal> NumIdQuickList { get; }

        global::System.Boolean BitGenerarOPAlvender { get; }

        global::System.Nullable<global::System.Int32> IntIdTiempo { get; }

        global::System.Boolean BitCapturaPeso { get; }

        global::System.Boolean RequiereRegistroHuesped { get; }

        global::System.Boolean Inactivo { get; }

        global::System.Boolean RequiereLote { get; }

        global::System.Boolean BitProducido { get; }

        global::System.Nullable<global::System.Int32> IdTagAdiciones { get; }

        global::System.Boolean EsTarifaHospedaje { get; }

        global::System.Boolean BitDescuentoComercialManual { get; }

        global::System.String? StrSearchKey { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_DocumentoDetalleBase
    {
        /// <summary>
        /// StrIdDocumento, StrDescripcionConcepto and StrObservacionConcepto are string? here but
        /// non-nullable in the AddItemToOrder line interfaces.
        /// </summary>
        global::System.Decimal NumIdTransaccion { get; }

        global::System.String? StrIdDocumento { get; }

        global::System.Decimal NumIdConcepto { get; }

        /// <summary>
        /// Comparing with a lifted operator, NumIdtransaccionParent == NumIdTransaccion is false
        /// when the parent is null, and it does not throw.
        /// </summary>
        global::System.Decimal? NumIdtransaccionParent { get; }

        global::System.String? StrDescripcionConcepto { get; }

        global::System.String? StrObservacionConcepto { get; }

        global::System.Decimal? NumCantidadDigitada { get; }

        /// <summary>
        /// NumCantidad is never null, but NumCantidadDigitada above can be; for example,
        /// NumCantidadDigitada.GetValueOrDefault() returns 0m for null.
        /// </summary>
        global::System.Decimal NumCantidad { get; }

        global::System.Int32? IntIdGrupoCondiciones { get; }

        global::System.Boolean BitPermiteDesctoComercial { get; }

        global::System.Boolean BitDescuentoComercialManual { get; }

        /// <summary>
        /// Both lists may be null here, and a foreach over a null list throws
        /// NullReferenceException, so guard with ?? or a null check before iterating.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? DetalleProduccion { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? Condiciones { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar
    {
        global::System.Boolean IsValid { get; }

        /// <summary>
        /// A non-nullable list here, while the condition-item EstadoValidar of this same operation
        /// marks its list nullable.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_EstadoProceso
    {
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Descripcion is non-nullable here but string? in the condition-item and ticket entry
        /// types of this operation.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo
    {
        /// <summary>
        /// DocInfo and its _Merlin_MovimientoDocumentosFacturacion_Enc variant declare the same
        /// five members, so one class can implement both.
        /// </summary>
        string StrIdDocumento { get; }

        bool EsDummie { get; }

        /// <summary>
        /// DatFechaDocumento is DateTimeOffset?. Comparisons between two values compare instants,
        /// so 10:00+02:00 equals 08:00+00:00, and a null compares false with &lt;, &gt; and ==
        /// against a value.
        /// </summary>
        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        /// <summary>
        /// Tickets is non-nullable, and each element is read through the GetDetalleUbicacion ticket
        /// interface.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    {
        string StrIdDocumento { get; }

        bool EsDummie { get; }

        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_AuthorizeRequest
    {
        /// <summary>
        /// AuthorizeTask and SecurityTaskInfo.Flag share the enum type SecurityFlags, so they can
        /// be compared with == directly.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags AuthorizeTask { get; }

        /// <summary>
        /// SupervisorPassword, RequestId, LogDetail and Permission are all string?, so each needs a
        /// null check before use.
        /// </summary>
        global::System.String? SupervisorPassword { get; }

        global::System.String? RequestId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo SecurityTaskInfo { get; }

        global::System.String? LogDetail { get; }

        global::System.String? Permission { get; }

        /// <summary>
        /// IsSupervisionRequired is a separate bool from SecurityTaskInfo.Supervisable, and nothing
        /// in these declarations keeps the two equal.
        /// </summary>
        global::System.Boolean IsSupervisionRequired { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// TicketId is decimal here but double in SecurityTaskInfo. Converting double to decimal
        /// needs an explicit cast, which throws OverflowException beyond decimal's range or for
        /// NaN; for example, (decimal)double.NaN throws.
        /// </summary>
        global::System.Decimal TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar
    {
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_EstadoProceso
    {
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo
    {
        /// <summary>
        /// Flag is a non-nullable SecurityFlags and AskText a non-nullable String, unlike the
        /// string? members of AuthorizeRequest.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        global::System.Boolean Supervisable { get; }

        global::System.String AskText { get; }

        /// <summary>
        /// A double TicketId holds whole numbers exactly only up to 2^53, and beyond that adjacent
        /// integers collapse; for example, 9007199254740993 is stored as 9007199254740992.
        /// </summary>
        global::System.Double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
    {
        /// <summary>
        /// The SecurityFlagInfo variant declares the same four members as SecurityTaskInfo, so one
        /// class can implement both.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        global::System.Boolean Supervisable { get; }

        global::System.String AskText { get; }

        global::System.Double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_DocModel
    {
        /// <summary>
        /// DocModel declares the same ten members as the root AgregarPedidoUbicacion interface, so
        /// one class can implement both.
        /// </summary>
        string IdDoc { get; }

        int IdUbicacion { get; }

        decimal PersonId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux
    {
        /// <summary>
        /// The Merlin_MovimientoDocumentos_Pedidos_Enc variant below repeats these four members
        /// exactly, so one class can implement both.
        /// </summary>
        int IntIdModeloCaptura { get; }

        /// <summary>
        /// IntIdEstadoPedido is short?. Widening it to int? is implicit, while casting an int to
        /// short truncates silently in an unchecked context; for example, (short)40000 gives
        /// -25536.
        /// </summary>
        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    {
        int IntIdModeloCaptura { get; }

        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar
    {
        /// <summary>
        /// The root result's IsValid and this IsValid are separate getters, with no link declared
        /// between them.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Descripcion is String? here, so for example Descripcion?.Length is null, not 0, when the
        /// value is absent.
        /// </summary>
        global::System.String? Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_EstadoProceso
    {
        global::System.Boolean IsValid { get; }

        /// <summary>
        /// A nullable list here, unlike the non-nullable ListaInconsistencias on the order-level
        /// and Detalle-level EstadoValidar interfaces. Count it with list?.Count ?? 0.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// The MovimientoCaja entry types keep Descripcion non-nullable, matching the Detalle
        /// entries.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAgregarPedidoUbicacion_AgregarPedidoUbicacion_MovimientoCaja_Merlin_MediosPago
    {
        /// <summary>
        /// IntIdCaja and IntIdmedioPago are int, while StrIdMedioPago is a separate string? member.
        /// No conversion between the int and string ids is declared.
        /// </summary>
        global::System.Int32 IntIdCaja { get; }

        /// <summary>
        /// NumValor is decimal, so sums over many entries stay exact; for example, 0.1m + 0.2m ==
        /// 0.3m holds, whereas the double sum does not.
        /// </summary>
        global::System.Decimal NumValor { get; }

        global::System.String? StrDetalle { get; }

        global::System.String? StrIdCr_Db { get; }

        global::System.String? StrIdMedioPago { get; }

        global::System.String? ImageSet { get; }

        global::System.String? ShortCut { get; }

        global::System.Int32 IntIdmedioPago { get; }

        global::System.String? StrDescripcionMedioPago { get; }

        /// <summary>
        /// BitDebito, BitCredito and BitEfectivo are three independent bools, and the interface
        /// allows any combination, including all true or all false.
        /// </summary>
        global::System.Boolean BitDebito { get; }

        global::System.Boolean BitCredito { get; }

        global::System.Boolean BitEfectivo { get; }

        global::System.Boolean BitCapturaDetalle { get; }

        /// <summary>
        /// IsValid sits beside EstadoValidar as its own getter, and nothing here derives one from
        /// the other.
        /// </summary>
        global::System.Boolean IsValid { get; }

        global::System.Boolean BitTieneDenominaciones { get; }

        /// <summary>
        /// StrDeNominaciones is string? and independent of BitTieneDenominaciones, so a true flag
        /// does not guarantee a non-null string.
        /// </summary>
        global::System.String? StrDeNominaciones { get; }

        /// <summary>
        /// IntOrdenPos is an int with no stated range. Sorting by it with LINQ OrderBy is stable,
        /// so entries with equal values keep their source order.
        /// </summary>
        global::System.Int32 IntOrdenPos { get; }

        /// <summary>
        /// Uses the GetDetalleUbicacion MovimientoCaja validation interface, which differs from the
        /// order-level and Detalle-level ones.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }
    }
}
