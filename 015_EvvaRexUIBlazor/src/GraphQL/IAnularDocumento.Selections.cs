// Selection interfaces of AnularDocumento that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento
    {
        /// <summary>
        /// IdDoc is a non-nullable string under #nullable enable, so the compiler warns if an
        /// implementer may return null, though nothing checks this at run time.
        /// IAnularDocumento_AnularDocumento_DocModel has the same members, so one class can
        /// implement both interfaces with a single set of properties.
        /// </summary>
        global::System.String IdDoc { get; }

        int IdUbicacion { get; }

        /// <summary>
        /// PersonId is a decimal rather than a floating type, so equality tests on it compare exact
        /// base-ten values with no rounding drift.
        /// </summary>
        decimal PersonId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        /// <summary>
        /// These nested members use the IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos
        /// interfaces, so code written against those types can read an AnularDocumento result
        /// without any conversion.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        /// <summary>
        /// IReadOnlyList lets callers count, index and enumerate, but offers no way to add or
        /// remove entries through this interface. The list is not marked nullable, so the
        /// annotation expects an empty list, not null, when there are no entries.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
    {
        /// <summary>
        /// This interface has the same two members as the EstadoProceso interface that follows. A
        /// class that declares these two properties implements both interfaces at once.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Descripcion is non-nullable here and in the InfoEstado interface below. The InfoEstado
        /// shapes for Detalle, DocInfo tickets, the document and MovimientoCaja mark it string?, so
        /// code that copies from those shapes into this one must supply a value when the source is
        /// null.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Int32 and int, Boolean and bool, and String and string are the same types spelled two
        /// ways, so these members match the shorter spellings used elsewhere in the file.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        /// <summary>
        /// StrCondicion and EstadoValidar are the only nullable members of this shape and need ?.
        /// or a null check. The other three are value types and always hold a value.
        /// </summary>
        global::System.String? StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar? EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        /// <summary>
        /// StrIdDocumento is nullable here, but the linked Merlin_BR_Condiciones_Item is not. A
        /// consumer can reach the item without a null check but cannot count on StrIdDocumento
        /// being set.
        /// </summary>
        global::System.String? StrIdDocumento { get; }

        /// <summary>
        /// NumIdTransaccion is a decimal, as in the detail shapes, so a condition row can be
        /// matched to a detail entry with an exact == on the two values.
        /// </summary>
        global::System.Decimal NumIdTransaccion { get; }

        global::System.Int32 IntIdCondicion { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        decimal NumIdConceptoMaterial { get; }

        /// <summary>
        /// Unqualified interface names such as this one resolve because the file sits in the
        /// EvvaRex.UI.Blazor.GraphQL namespace.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        /// <summary>
        /// IdProduccion and StrIdDocumento are the only nullable members here; the numeric ids are
        /// value types and cannot be null.
        /// </summary>
        string? IdProduccion { get; }

        int IntIdBodega { get; }

        string? StrIdDocumento { get; }

        decimal IdFichatecnica { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    {
        /// <summary>
        /// For nullable value types such as Decimal? and Int32?, HasValue reports whether a value
        /// is present. GetValueOrDefault() turns a missing NumIdgrupoProducto into 0, which
        /// afterwards cannot be told apart from a real 0.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.String? StrDescripcionConcepto { get; }

        global::System.Decimal? NumIdgrupoProducto { get; }

        global::System.Int32? IntIdUM { get; }

        global::System.Int32 IntTipoEspecialItem { get; }

        /// <summary>
        /// The Bit... and Requiere... flags are separate non-nullable bools. The shape does not tie
        /// one flag to another, so each must be read on its own.
        /// </summary>
        global::System.Boolean BitEsMaterialDeEmpaque { get; }

        global::System.Boolean BitPermiteDesctoComercial { get; }

        global::System.Boolean BitTieneCondiciones_BR { get; }

        global::System.Int32? IntIdGrupoCondiciones { get; }

        global::System.Boolean BitSiempreEditar_BR { get; }

        global::System.Decimal? NumIdQuickList { get; }

        global::System.Boolean BitGenerarOPAlvender { get; }

        global::System.Int32? IntIdTiempo { get; }

        global::System.Boolean BitCapturaPeso { get; }

        global::System.Boolean RequiereRegistroHuesped { get; }

        global::System.Boolean Inactivo { get; }

        global::System.Boolean RequiereLote { get; }

        global::System.Boolean BitProducido { get; }

        global::System.Int32? IdTagAdiciones { get; }

        global::System.Boolean EsTarifaHospedaje { get; }

        global::System.Boolean BitDescuentoComercialManual { get; }

        global::System.String? StrSearchKey { get; }

        /// <summary>
        /// Merlin_ConceptosFacturacion_Grupos is nullable, so reading its members needs ?. or a
        /// null check first.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_DocumentoDetalleBase
    {
        /// <summary>
        /// StrIdDocumento is non-nullable in this shape, unlike the member of the same name in the
        /// production and condition shapes.
        /// </summary>
        decimal NumIdTransaccion { get; }

        string StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// NumIdtransaccionParent is a nullable link to a parent entry. With lifted equality, an
        /// entry whose NumIdtransaccionParent is null never satisfies entry.NumIdtransaccionParent
        /// == 5m. Filtering for children of the entry whose NumIdTransaccion is 5 therefore leaves
        /// out every entry that has no parent.
        /// </summary>
        decimal? NumIdtransaccionParent { get; }

        string? StrDescripcionConcepto { get; }

        string StrObservacionConcepto { get; }

        /// <summary>
        /// NumCantidadDigitada is decimal? while NumCantidad is plain decimal. Adding them lifts
        /// the result to decimal?, which is null whenever NumCantidadDigitada is null. Apply ?? 0m
        /// first if a number is required.
        /// </summary>
        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Both child collections are read-only lists annotated as non-null, and they hang off each
        /// Detalle entry rather than off the document.
        /// </summary>
        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> DetalleProduccion { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> Condiciones { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_EstadoValidar_EstadoProceso
    {
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        global::System.String? Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocInfo
    {
        /// <summary>
        /// This interface has the same five members as the
        /// Merlin_MovimientoDocumentosFacturacion_Enc interface below, so one class can implement
        /// both.
        /// </summary>
        global::System.String StrIdDocumento { get; }

        bool EsDummie { get; }

        /// <summary>
        /// DateTimeOffset keeps the offset together with the instant. The nullable type means
        /// callers must handle the case where no date is present.
        /// </summary>
        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    {
        global::System.String StrIdDocumento { get; }

        bool EsDummie { get; }

        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets> Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocInfo_Tickets_AuthorizeRequest
    {
        /// <summary>
        /// SecurityFlags comes from this namespace; the same type appears as Flag in the
        /// SecurityFlagInfo shape.
        /// </summary>
        SecurityFlags AuthorizeTask { get; }

        string? SupervisorPassword { get; }

        string? RequestId { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo SecurityTaskInfo { get; }

        string? LogDetail { get; }

        string? Permission { get; }

        bool IsSupervisionRequired { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// TicketId is decimal here but Double in SecurityFlagInfo. C# has no implicit conversion
        /// between decimal and double, so comparing the two needs an explicit cast. Casting a
        /// double that is NaN or out of decimal range throws OverflowException.
        /// </summary>
        decimal TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_EstadoProceso
    {
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        global::System.String? Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
    {
        /// <summary>
        /// Supervisable is a non-nullable bool while AskText is string?, so AskText may be absent
        /// even when Supervisable is true.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        global::System.Boolean Supervisable { get; }

        global::System.String? AskText { get; }

        global::System.Double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_DocModel
    {
        /// <summary>
        /// The members are identical to IAnularDocumento_AnularDocumento, including the children
        /// typed with GetDetalleUbicacion interfaces.
        /// </summary>
        global::System.String IdDoc { get; }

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
    public partial interface IAnularDocumento_AnularDocumento_EncAux
    {
        int IntIdModeloCaptura { get; }

        /// <summary>
        /// IntIdEstadoPedido is the only nullable member. Comparing it with an int literal lifts
        /// both sides, so when it is null, ==, &lt; and &gt; all give false and only != gives true.
        /// </summary>
        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    {
        /// <summary>
        /// This interface mirrors IAnularDocumento_AnularDocumento_EncAux member for member.
        /// </summary>
        int IntIdModeloCaptura { get; }

        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_EstadoValidar
    {
        /// <summary>
        /// Unlike the ConfirmarPedidoAbh shapes, this validation list is not annotated as nullable.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// This InfoEstado shape differs from the condition items' ListaInconsistencias shape only
        /// in making Descripcion nullable.
        /// </summary>
        string? Descripcion { get; }

        int ErrorCode { get; }

        TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// IReadOnlyList and the element interface are written here without namespace
        /// qualification, unlike most of the file.
        /// </summary>
        bool IsValid { get; }

        IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        global::System.String? Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAnularDocumento_AnularDocumento_MovimientoCaja_Merlin_MediosPago
    {
        /// <summary>
        /// IntIdmedioPago (an int) and StrIdMedioPago (a non-null string) are two different id
        /// members; one cannot be read in place of the other.
        /// </summary>
        int IntIdCaja { get; }

        /// <summary>
        /// NumValor is a decimal, so sums over many rows add up without binary rounding.
        /// </summary>
        decimal NumValor { get; }

        string? StrDetalle { get; }

        string? StrIdCr_Db { get; }

        string StrIdMedioPago { get; }

        string? ImageSet { get; }

        string? ShortCut { get; }

        int IntIdmedioPago { get; }

        string? StrDescripcionMedioPago { get; }

        /// <summary>
        /// BitDebito, BitCredito and BitEfectivo are independent bools. Nothing in the shape
        /// prevents more than one of them from being true at once.
        /// </summary>
        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCapturaDetalle { get; }

        bool IsValid { get; }

        bool BitTieneDenominaciones { get; }

        /// <summary>
        /// StrDeNominaciones is string? next to the non-nullable BitTieneDenominaciones, so reading
        /// the string needs a null check whatever the flag says.
        /// </summary>
        string? StrDeNominaciones { get; }

        int IntOrdenPos { get; }

        /// <summary>
        /// EstadoValidar is a non-nullable link typed with the shared GetDetalleUbicacion
        /// MovimientoCaja interface.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }
    }
}
