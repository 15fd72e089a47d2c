// Selection interfaces of GetOrderById that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById
    {
        /// <summary>
        /// Nullable, so an order can come back without a document id. Check for null before using
        /// it as a key or in string operations.
        /// </summary>
        string? IdDoc { get; }

        int IdUbicacion { get; }

        /// <summary>
        /// PersonId is decimal, so narrowing it to int or long needs an explicit cast. The cast
        /// drops any fraction, so (int)12.7m is 12, and it throws OverflowException when the value
        /// is outside the target range.
        /// </summary>
        decimal PersonId { get; }

        /// <summary>
        /// Not nullable, unlike the nested objects below, so every implementation must return a
        /// Modules value here.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        /// <summary>
        /// A plain bool that can be read without going through the nullable EstadoValidar.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// These nested members use the GetDetalleUbicacion pedidos interfaces rather than
        /// GetOrderById ones. An order read by id therefore has the same nested shapes as a pedido
        /// from GetDetalleUbicacion, and helpers written against those interfaces accept it
        /// unchanged.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar? EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo? DocInfo { get; }

        /// <summary>
        /// Nullable like DocInfo and EstadoValidar, so read through these objects with ?. or a null
        /// check.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux? EncAux { get; }

        /// <summary>
        /// A null list and an empty list are distinct results here. Enumerate only after a null
        /// check, or after a fallback such as ?? Array.Empty&lt;...&gt;().
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>? MovimientoCaja { get; }

        /// <summary>
        /// Each element uses the GetDetalleUbicacion detail interface, so the lines of an order
        /// read by id go through the same detail-handling code as the lines from
        /// GetDetalleUbicacion.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>? Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_Condiciones
    {
        /// <summary>
        /// StrIdDocumento is non-nullable here, but the same name is string? on the production and
        /// base detail shapes. Code that handles several of these shapes together still needs a
        /// null check.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        /// <summary>
        /// The linked condition item is nullable and typed with the GetDetalleUbicacion interface,
        /// so a condition row can exist without its item.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item
    {
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        /// <summary>
        /// StrCondicion may be null, so display code needs a fallback text.
        /// </summary>
        string? StrCondicion { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        /// <summary>
        /// Non-nullable here, so the list can be enumerated without a null check. The
        /// MovimientoCaja EstadoProceso shape declares the same property as nullable.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Descripcion is a non-nullable string in this shape but string? in every other
        /// inconsistency shape. When they are handled together, apply a null fallback such as ??
        /// string.Empty.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Same member names, types and nullability as
        /// IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_Item.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string? StrCondicion { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        /// <summary>
        /// Same member names, types and nullability as
        /// IGetOrderById_GetOrderById_Detalle_Condiciones.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item? Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        /// <summary>
        /// The ids in this shape are decimal. Compare them as decimal, because converting to double
        /// can lose digits beyond about 15 significant places, while decimal holds 28 or more.
        /// </summary>
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        decimal NumIdConceptoMaterial { get; }

        /// <summary>
        /// ItemMaterial is nullable even though NumIdConceptoMaterial is not, so a line can carry a
        /// material id with no material details.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial? ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        /// <summary>
        /// IdProduccion and StrIdDocumento are nullable strings, while every numeric id in this
        /// shape is non-nullable.
        /// </summary>
        string? IdProduccion { get; }

        int IntIdBodega { get; }

        string? StrIdDocumento { get; }

        decimal IdFichatecnica { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial
    {
        decimal NumIdConcepto { get; }

        string? StrDescripcionConcepto { get; }

        /// <summary>
        /// NumIdgrupoProducto, IntIdUM, IntIdGrupoCondiciones, NumIdQuickList, IntIdTiempo and
        /// IdTagAdiciones are all nullable. Lifted arithmetic gives null when either operand is
        /// null, so null + 1 is null; use HasValue or ?? before computing.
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

        string? StrSearchKey { get; }

        /// <summary>
        /// The group object is nullable and typed with the GetDetalleUbicacion interface.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    {
        /// <summary>
        /// Same member names, types and nullability as the ItemMaterial shape above, property by
        /// property.
        /// </summary>
        decimal NumIdConcepto { get; }

        string? StrDescripcionConcepto { get; }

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

        string? StrSearchKey { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_DocumentoDetalleBase
    {
        decimal NumIdTransaccion { get; }

        string? StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// Nullable decimal. Comparing it with == to a decimal gives false when it is null rather
        /// than throwing, so a line with no value here matches no parent id.
        /// </summary>
        decimal? NumIdtransaccionParent { get; }

        string? StrDescripcionConcepto { get; }

        string? StrObservacionConcepto { get; }

        /// <summary>
        /// NumCantidadDigitada is decimal? while NumCantidad is decimal. Reading the first as a
        /// number needs a fallback, for example NumCantidadDigitada ?? 0m, which yields 0 when it
        /// is null.
        /// </summary>
        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// DetalleProduccion and Condiciones are nullable lists whose elements use
        /// GetDetalleUbicacion types, so null and empty must both be handled.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? DetalleProduccion { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? Condiciones { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar? EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_EstadoValidar
    {
        bool IsValid { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo
    {
        string? StrIdDocumento { get; }

        bool EsDummie { get; }

        /// <summary>
        /// DatFechaDocumento is nullable. Comparisons between two DateTimeOffset values use their
        /// UTC instants, so the same moment written with different offsets compares equal.
        /// </summary>
        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        /// <summary>
        /// Tickets is a nullable list of GetDetalleUbicacion ticket shapes.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    {
        /// <summary>
        /// Same member names, types and nullability as IGetOrderById_GetOrderById_DocInfo.
        /// </summary>
        string? StrIdDocumento { get; }

        bool EsDummie { get; }

        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_AuthorizeRequest
    {
        /// <summary>
        /// AuthorizeTask has the same SecurityFlags type as Flag on the SecurityTaskInfo shapes, so
        /// the two can be compared directly.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags AuthorizeTask { get; }

        /// <summary>
        /// SupervisorPassword, RequestId, LogDetail and Permission are all nullable strings.
        /// </summary>
        string? SupervisorPassword { get; }

        string? RequestId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo? SecurityTaskInfo { get; }

        string? LogDetail { get; }

        string? Permission { get; }

        bool IsSupervisionRequired { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar? EstadoValidar { get; }

        /// <summary>
        /// TicketId is decimal here but double in the SecurityTaskInfo shapes. C# has no implicit
        /// conversion between decimal and double, so comparing the two needs an explicit cast such
        /// as (decimal)info.TicketId.
        /// </summary>
        decimal TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar
    {
        bool IsValid { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo
    {
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        bool Supervisable { get; }

        string? AskText { get; }

        /// <summary>
        /// TicketId is double. Casting it to decimal throws OverflowException for NaN, infinity or
        /// values beyond the decimal range.
        /// </summary>
        double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
    {
        /// <summary>
        /// Same member names, types and nullability as
        /// IGetOrderById_GetOrderById_DocInfo_Tickets_SecurityTaskInfo.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        bool Supervisable { get; }

        string? AskText { get; }

        double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_DocModel
    {
        /// <summary>
        /// Same ten members, with the same types, as IGetOrderById_GetOrderById, so both interfaces
        /// describe the same order fields.
        /// </summary>
        string? IdDoc { get; }

        int IdUbicacion { get; }

        decimal PersonId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar? EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo? DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux? EncAux { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja>? MovimientoCaja { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle>? Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_EncAux
    {
        int IntIdModeloCaptura { get; }

        /// <summary>
        /// IntIdEstadoPedido is short?. It converts implicitly to int?, but reaching a plain int
        /// needs ?? or .Value, and .Value throws InvalidOperationException when the value is null.
        /// </summary>
        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    {
        /// <summary>
        /// Same member names, types and nullability as IGetOrderById_GetOrderById_EncAux.
        /// </summary>
        int IntIdModeloCaptura { get; }

        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_EstadoValidar
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        /// <summary>
        /// ListaInconsistencias is nullable only in this MovimientoCaja shape. The order, detail
        /// and ticket EstadoProceso shapes declare it non-nullable, so code shared across them must
        /// null-check here.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderById_GetOrderById_MovimientoCaja_Merlin_MediosPago
    {
        int IntIdCaja { get; }

        /// <summary>
        /// NumValor is decimal, so sums of payment values stay exact in base ten; for example, 0.1m
        /// + 0.2m is exactly 0.3m.
        /// </summary>
        decimal NumValor { get; }

        string? StrDetalle { get; }

        string? StrIdCr_Db { get; }

        string? StrIdMedioPago { get; }

        string? ImageSet { get; }

        string? ShortCut { get; }

        int IntIdmedioPago { get; }

        string? StrDescripcionMedioPago { get; }

        /// <summary>
        /// BitDebito, BitCredito and BitEfectivo are independent bools, and nothing in this shape
        /// prevents more than one of them being true at once.
        /// </summary>
        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCapturaDetalle { get; }

        bool IsValid { get; }

        /// <summary>
        /// BitTieneDenominaciones and the nullable StrDeNominaciones are separate members, so
        /// null-check the string even when the flag is set.
        /// </summary>
        bool BitTieneDenominaciones { get; }

        string? StrDeNominaciones { get; }

        int IntOrdenPos { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar? EstadoValidar { get; }
    }
}
