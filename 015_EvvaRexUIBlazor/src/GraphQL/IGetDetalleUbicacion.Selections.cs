// Selection interfaces of GetDetalleUbicacion that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_DetalleUbicacion
    {
        /// <summary>
        /// Non-nullable, unlike the three members after it: a result object always has this
        /// timestamp even when Ubicacion, Pedidos and Facturas are all null.
        /// </summary>
        global::System.DateTimeOffset NowOnServer { get; }

        /// <summary>
        /// Nullable, so code that reads table fields such as IntIdMesa or Locked has to check for
        /// null first.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion? Ubicacion { get; }

        /// <summary>
        /// Two levels of nullability: the list itself may be null, and so may any element inside
        /// it. Callers need both checks before reading IdDoc or Detalle.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos?>? Pedidos { get; }

        /// <summary>
        /// Same two-level nullability as Pedidos. The Facturas element interface reuses the
        /// Pedidos_* types for its EstadoValidar, DocInfo, EncAux, MovimientoCaja and Detalle
        /// members, so code that walks a Pedido's children also works on a Factura's.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Facturas?>? Facturas { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas
    {
        /// <summary>
        /// Nullable, so a document entry may come back without an identifier while IdUbicacion and
        /// PersonId still hold values.
        /// </summary>
        string? IdDoc { get; }

        int IdUbicacion { get; }

        /// <summary>
        /// Declared decimal, not int, so comparisons with integer ids need a conversion.
        /// </summary>
        decimal PersonId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        /// <summary>
        /// Typed with the Pedidos interface, not a Facturas one. Validation results for invoices
        /// and orders therefore share one shape, including the nullable ListaInconsistencias
        /// declared on that type.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        /// <summary>
        /// Non-nullable list with non-nullable elements. An entry with no cash movements shows up
        /// as an empty list, not null.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_Detalle_DocumentoDetalleBase
    {
        /// <summary>
        /// A detail-line shape that stays separate from the Pedidos detail shape. Here
        /// StrIdDocumento, StrDescripcionConcepto, StrObservacionConcepto, DetalleProduccion and
        /// Condiciones are non-nullable. The Pedidos_Detalle_DocumentoDetalleBase interface
        /// declares those same members as nullable.
        /// </summary>
        decimal NumIdTransaccion { get; }

        string StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// Nullable decimal, so the absence of a value is distinct from zero.
        /// </summary>
        decimal? NumIdtransaccionParent { get; }

        string StrDescripcionConcepto { get; }

        string StrObservacionConcepto { get; }

        /// <summary>
        /// The typed quantity is nullable while NumCantidad below is not, so a line can have a
        /// quantity without a typed one.
        /// </summary>
        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Non-nullable list whose elements use the Pedidos DetalleProduccion type, so production
        /// rows read the same under either detail shape.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion> DetalleProduccion { get; }

        /// <summary>
        /// Non-nullable here. The matching member on the Pedidos detail interfaces is nullable.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones> Condiciones { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    {
        /// <summary>
        /// StrIdDocumento is non-nullable in this variant, but nullable on Pedidos_DocInfo and on
        /// Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc.
        /// </summary>
        string StrIdDocumento { get; }

        bool EsDummie { get; }

        /// <summary>
        /// Nullable, so a document header may lack a date while NumDocumentonumero is always
        /// present.
        /// </summary>
        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        /// <summary>
        /// The list may be null. Its elements use the shared Pedidos_DocInfo_Tickets type.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_DocModel
    {
        /// <summary>
        /// Declares the same member names and types as the Facturas and Pedidos interfaces, so the
        /// same reading code applies to all three.
        /// </summary>
        string? IdDoc { get; }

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
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    {
        /// <summary>
        /// Same four members as Pedidos_EncAux. Only IntIdEstadoPedido is nullable.
        /// </summary>
        int IntIdModeloCaptura { get; }

        /// <summary>
        /// A nullable 16-bit value. Widening to int is implicit, but assigning an int back needs a
        /// cast and the null case has to be handled.
        /// </summary>
        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Unlike Pedidos_EstadoValidar, this ListaInconsistencias is non-nullable, so it can be
        /// enumerated without a null check.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Elements use the shared Pedidos_EstadoValidar_ListaInconsistencias type, the element
        /// type of every ListaInconsistencias list declared in this file.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Facturas_MovimientoCaja_Merlin_MediosPago
    {
        /// <summary>
        /// Same members and types as the Pedidos MovimientoCaja interfaces, including the
        /// EstadoValidar type.
        /// </summary>
        int IntIdCaja { get; }

        decimal NumValor { get; }

        string StrDetalle { get; }

        string StrIdCr_Db { get; }

        string StrIdMedioPago { get; }

        string ImageSet { get; }

        string ShortCut { get; }

        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        /// <summary>
        /// BitDebito, BitCredito and BitEfectivo are three independent booleans. Nothing in these
        /// declarations stops more than one from being true at once.
        /// </summary>
        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCapturaDetalle { get; }

        bool IsValid { get; }

        /// <summary>
        /// The flag and the StrDeNominaciones string are declared separately, and the string is
        /// non-nullable even when the flag is false.
        /// </summary>
        bool BitTieneDenominaciones { get; }

        string StrDeNominaciones { get; }

        int IntOrdenPos { get; }

        /// <summary>
        /// Its type is the MovimientoCaja EstadoValidar interface. That interface's
        /// ListaInconsistencias is non-nullable.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos
    {
        /// <summary>
        /// The base element shape of GetDetalleUbicacion.Pedidos. The Facturas and DocModel
        /// interfaces repeat its member list exactly.
        /// </summary>
        string? IdDoc { get; }

        int IdUbicacion { get; }

        decimal PersonId { get; }

        global::EvvaRex.UI.Blazor.GraphQL.Modules Module { get; }

        bool IsValid { get; }

        /// <summary>
        /// The EstadoValidar type's ListaInconsistencias is nullable, so a check on IsValid alone
        /// does not make the list safe to enumerate.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo DocInfo { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux EncAux { get; }

        /// <summary>
        /// Non-nullable lists with non-nullable elements. When there is no data they arrive empty,
        /// not null.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja> MovimientoCaja { get; }

        /// <summary>
        /// Elements are typed as Pedidos_Detalle. The DocumentoDetalleBase interface extends that
        /// type further down.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle> Detalle { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones
    {
        /// <summary>
        /// StrIdDocumento and NumIdTransaccion together with IntIdCondicion identify the row. The
        /// nested Item object carries the condition's own fields.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        /// <summary>
        /// Non-nullable nested object, so a condition row always exposes its Item with StrCondicion
        /// and validation state.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item
    {
        int IntIdCondicion { get; }

        /// <summary>
        /// Non-nullable int here, while the detail-line IntIdGrupoCondiciones is int?. Comparing
        /// the two has to handle the line's null case.
        /// </summary>
        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        bool IsValid { get; }

        /// <summary>
        /// Typed with the Condiciones_Item EstadoValidar interface, whose ListaInconsistencias is
        /// non-nullable.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar
    {
        bool IsValid { get; }

        /// <summary>
        /// Non-nullable. Its elements use the shared Pedidos_EstadoValidar_ListaInconsistencias
        /// type rather than the Condiciones-specific one declared below.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        /// <summary>
        /// Same pair of members and list element type as the EstadoValidar interface above.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Descripcion, ErrorCode and Tipo match the shared ListaInconsistencias shape exactly, and
        /// all three are non-nullable.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        /// <summary>
        /// TipoInconsistencia is an enum, so the kind of inconsistency is compared by member, not
        /// by text.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Repeats the Condiciones_Item member list and the EstadoValidar type, so either interface
        /// can be read with the same code.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_x_Pedido
    {
        /// <summary>
        /// Same members and nested Item type as the Condiciones interface above.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion
    {
        /// <summary>
        /// The Pedidos DetalleProduccion interface declares the same members, and the shown code
        /// has a DocumentoDetalleBaseProduccion interface extending it.
        /// </summary>
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// NumIdConceptoMaterial sits next to NumIdConcepto. ItemMaterial below carries its own
        /// NumIdConcepto field alongside them.
        /// </summary>
        decimal NumIdConceptoMaterial { get; }

        /// <summary>
        /// Non-nullable, so every production row has an ItemMaterial object.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        /// <summary>
        /// Nullable, unlike StrIdDocumento and IntIdBodega on the same row.
        /// </summary>
        string? IdProduccion { get; }

        int IntIdBodega { get; }

        string StrIdDocumento { get; }

        /// <summary>
        /// Declared decimal, like the other numeric ids on this row.
        /// </summary>
        decimal IdFichatecnica { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial
    {
        /// <summary>
        /// Every bool flag on this item is non-nullable. The grouping and unit ids
        /// (NumIdgrupoProducto, IntIdUM, IntIdGrupoCondiciones, NumIdQuickList, IntIdTiempo,
        /// IdTagAdiciones) are nullable.
        /// </summary>
        decimal NumIdConcepto { get; }

        string StrDescripcionConcepto { get; }

        decimal? NumIdgrupoProducto { get; }

        int? IntIdUM { get; }

        int IntTipoEspecialItem { get; }

        bool BitEsMaterialDeEmpaque { get; }

        bool BitPermiteDesctoComercial { get; }

        /// <summary>
        /// BitTieneCondiciones_BR and IntIdGrupoCondiciones are declared independently. A true flag
        /// does not by itself mean the id is non-null.
        /// </summary>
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
        /// Nullable string, so search filters have to handle a missing key.
        /// </summary>
        string? StrSearchKey { get; }

        /// <summary>
        /// Nullable. The interface it points to extends IMerlin_ConceptosFacturacion_GruposCore,
        /// and the class at the end of this file implements a subtype of it.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion
    {
        /// <summary>
        /// Repeats the ItemMaterial member list one for one, including the nullable
        /// Merlin_ConceptosFacturacion_Grupos reference.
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

        string? StrSearchKey { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos? Merlin_ConceptosFacturacion_Grupos { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase
    {
        /// <summary>
        /// The Pedidos detail shape. Here StrIdDocumento, the description strings and both child
        /// lists are nullable, in contrast with the Facturas detail variant.
        /// </summary>
        decimal NumIdTransaccion { get; }

        /// <summary>
        /// Nullable here but non-nullable on Facturas_Detalle_DocumentoDetalleBase, so shared code
        /// has to assume null is possible.
        /// </summary>
        string? StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        decimal? NumIdtransaccionParent { get; }

        string? StrDescripcionConcepto { get; }

        string? StrObservacionConcepto { get; }

        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// The list itself may be null. An empty list and a missing list are therefore separate
        /// cases.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? DetalleProduccion { get; }

        /// <summary>
        /// The list itself may be null. Its elements are not declared nullable.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? Condiciones { get; }

        bool IsValid { get; }

        /// <summary>
        /// Non-nullable, so a detail line always carries its validation object.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar
    {
        /// <summary>
        /// ListaInconsistencias is non-nullable here, unlike on Pedidos_EstadoValidar.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Same members and list element type as the detail EstadoValidar interface above.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Same three members as the shared ListaInconsistencias element type.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo
    {
        /// <summary>
        /// StrIdDocumento and Tickets are nullable. EsDummie and NumDocumentonumero are always
        /// present.
        /// </summary>
        string? StrIdDocumento { get; }

        bool EsDummie { get; }

        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        /// <summary>
        /// The list may be null. Its elements use the Tickets interface, which AuthorizeRequest
        /// extends.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Merlin_MovimientoDocumentosFacturacion_Enc
    {
        string? StrIdDocumento { get; }

        bool EsDummie { get; }

        global::System.DateTimeOffset? DatFechaDocumento { get; }

        decimal NumDocumentonumero { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets>? Tickets { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_AuthorizeRequest
    {
        /// <summary>
        /// Both AuthorizeTask here and SecurityTaskInfo.Flag use the SecurityFlags enum, so they
        /// can be compared directly.
        /// </summary>
        SecurityFlags AuthorizeTask { get; }

        /// <summary>
        /// Nullable string. Code that reads this member has to handle the null case.
        /// </summary>
        string? SupervisorPassword { get; }

        /// <summary>
        /// Non-nullable, unlike LogDetail and Permission on the same ticket.
        /// </summary>
        string RequestId { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo SecurityTaskInfo { get; }

        string? LogDetail { get; }

        string? Permission { get; }

        /// <summary>
        /// IsSupervisionRequired is a separate bool from SecurityTaskInfo.Supervisable, and no
        /// relation between the two is declared here.
        /// </summary>
        bool IsSupervisionRequired { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Declared decimal, while SecurityTaskInfo.TicketId is double. A comparison between them
        /// goes through a conversion between the two types.
        /// </summary>
        decimal TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar
    {
        /// <summary>
        /// ListaInconsistencias is non-nullable for ticket validation.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Same members and element type as the ticket EstadoValidar interface.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Same Descripcion, ErrorCode and Tipo trio as every inconsistency shape in this file.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo
    {
        /// <summary>
        /// Flag, Supervisable and AskText are non-nullable. TicketId is a double here.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        bool Supervisable { get; }

        string AskText { get; }

        double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo_SecurityFlagInfo
    {
        /// <summary>
        /// Same member list and types as the SecurityTaskInfo interface above.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.SecurityFlags Flag { get; }

        bool Supervisable { get; }

        string AskText { get; }

        double TicketId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocModel
    {
        /// <summary>
        /// Same members as the Pedidos, Facturas and Facturas_DocModel interfaces.
        /// </summary>
        string? IdDoc { get; }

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
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux
    {
        /// <summary>
        /// Only IntIdEstadoPedido is nullable. The other three fields always have values.
        /// </summary>
        int IntIdModeloCaptura { get; }

        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EncAux_Merlin_MovimientoDocumentos_Pedidos_Enc
    {
        /// <summary>
        /// Same four members as the EncAux interface above.
        /// </summary>
        int IntIdModeloCaptura { get; }

        short? IntIdEstadoPedido { get; }

        int IdFlujoDetalle { get; }

        bool Aprobado { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar
    {
        /// <summary>
        /// The one EstadoValidar in this file whose ListaInconsistencias is nullable, together with
        /// its EstadoProceso variant below. IsValid and the list are separate values.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        /// <summary>
        /// Also nullable, matching Pedidos_EstadoValidar rather than the other EstadoProceso
        /// interfaces.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// ListaInconsistencias is non-nullable here, unlike the
        /// Pedidos_EstadoValidar_EstadoProceso list.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Same three-member inconsistency shape, all non-nullable.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago
    {
        /// <summary>
        /// Same members as the Pedidos MovimientoCaja interface, which the shown code has this
        /// interface extend.
        /// </summary>
        int IntIdCaja { get; }

        decimal NumValor { get; }

        string StrDetalle { get; }

        string StrIdCr_Db { get; }

        string StrIdMedioPago { get; }

        string ImageSet { get; }

        string ShortCut { get; }

        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCapturaDetalle { get; }

        bool IsValid { get; }

        bool BitTieneDenominaciones { get; }

        string StrDeNominaciones { get; }

        int IntOrdenPos { get; }

        /// <summary>
        /// Typed with the MovimientoCaja EstadoValidar interface, whose ListaInconsistencias is
        /// non-nullable.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion
    {
        /// <summary>
        /// Two sets of lock data sit side by side: BitBloqueada with StrUsuarioBloquea,
        /// StrEstacionBloquea and StrIdBloqueo, and Locked with LockedFor, LockedFrom and LockId.
        /// The bools are non-nullable but all the strings are nullable.
        /// </summary>
        int IntIdMesa { get; }

        int IntIdUbicacion { get; }

        string? StrNombreMesa { get; }

        bool BitAbierta { get; }

        bool BitBloqueada { get; }

        bool BitDomicilio { get; }

        bool BitFacturada { get; }

        /// <summary>
        /// Declared decimal and non-nullable, so no party id arrives as a number rather than null.
        /// </summary>
        decimal NumIdTercero { get; }

        string? StrUsuarioBloquea { get; }

        string? StrEstacionBloquea { get; }

        string? StrIdBloqueo { get; }

        /// <summary>
        /// Non-nullable, unlike the optional counters and tags that follow.
        /// </summary>
        global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        /// <summary>
        /// IntNumeroPersonasReales, TagEstado and TagTipoUbicacion are int?. Null is distinct from
        /// zero.
        /// </summary>
        int? IntNumeroPersonasReales { get; }

        int? TagEstado { get; }

        int? TagTipoUbicacion { get; }

        bool EsSeleccionable { get; }

        string? ColorDelModo { get; }

        /// <summary>
        /// Locked is non-nullable, but LockedFor, LockedFrom and LockId below may still be null, so
        /// each is checked separately.
        /// </summary>
        bool Locked { get; }

        string? LockedFor { get; }

        string? LockedFrom { get; }

        string? LockId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Ubicacion_Merlin_BR_Mesas
    {
        /// <summary>
        /// Repeats the Ubicacion member list one for one, with the same nullability.
        /// </summary>
        int IntIdMesa { get; }

        int IntIdUbicacion { get; }

        string? StrNombreMesa { get; }

        bool BitAbierta { get; }

        bool BitBloqueada { get; }

        bool BitDomicilio { get; }

        bool BitFacturada { get; }

        decimal NumIdTercero { get; }

        string? StrUsuarioBloquea { get; }

        string? StrEstacionBloquea { get; }

        string? StrIdBloqueo { get; }

        global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        int? IntNumeroPersonasReales { get; }

        int? TagEstado { get; }

        int? TagTipoUbicacion { get; }

        bool EsSeleccionable { get; }

        string? ColorDelModo { get; }

        bool Locked { get; }

        string? LockedFor { get; }

        string? LockedFrom { get; }

        string? LockId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle
    {
        /// <summary>
        /// Element type of every Detalle list. The DocumentoDetalleBase interface just below
        /// extends it, so the code in this file gives it the Pedidos detail members.
        /// </summary>
        decimal NumIdTransaccion { get; }

        string? StrIdDocumento { get; }

        decimal NumIdConcepto { get; }

        decimal? NumIdtransaccionParent { get; }

        string? StrDescripcionConcepto { get; }

        string? StrObservacionConcepto { get; }

        decimal? NumCantidadDigitada { get; }

        decimal NumCantidad { get; }

        int? IntIdGrupoCondiciones { get; }

        bool BitPermiteDesctoComercial { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Both child lists may be null, so callers check each before enumerating.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion>? DetalleProduccion { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones>? Condiciones { get; }

        bool IsValid { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_EstadoValidar EstadoValidar { get; }
    }

    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DocumentoDetalleBase : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion
    {
        /// <summary>
        /// Element type of the DetalleProduccion lists. The DocumentoDetalleBaseProduccion
        /// interface just below extends it.
        /// </summary>
        decimal NumIdTransaccion { get; }

        decimal NumIdConcepto { get; }

        decimal NumIdConceptoMaterial { get; }

        /// <summary>
        /// Non-nullable, so every production row exposes its material item.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial ItemMaterial { get; }

        int IntIdUmConsumoEstandar { get; }

        string? IdProduccion { get; }

        int IntIdBodega { get; }

        string StrIdDocumento { get; }

        decimal IdFichatecnica { get; }
    }

    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_DocumentoDetalleBaseProduccion : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets
    {
        /// <summary>
        /// Element type of the Tickets lists. AuthorizeRequest extends it just below, so both share
        /// these members.
        /// </summary>
        SecurityFlags AuthorizeTask { get; }

        string? SupervisorPassword { get; }

        string RequestId { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_SecurityTaskInfo SecurityTaskInfo { get; }

        string? LogDetail { get; }

        string? Permission { get; }

        bool IsSupervisionRequired { get; }

        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_EstadoValidar EstadoValidar { get; }

        /// <summary>
        /// Decimal here, while SecurityTaskInfo.TicketId is double.
        /// </summary>
        decimal TicketId { get; }
    }

    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets_AuthorizeRequest : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_DocInfo_Tickets
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// The single element type used by every ListaInconsistencias list in this file. The
        /// InfoEstado interface just below extends it.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        TipoInconsistencia Tipo { get; }
    }

    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias_InfoEstado : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja
    {
        /// <summary>
        /// Element type of the MovimientoCaja lists. The Merlin_MediosPago interface just below
        /// extends it.
        /// </summary>
        int IntIdCaja { get; }

        decimal NumValor { get; }

        string StrDetalle { get; }

        string StrIdCr_Db { get; }

        string StrIdMedioPago { get; }

        string ImageSet { get; }

        string ShortCut { get; }

        int IntIdmedioPago { get; }

        string StrDescripcionMedioPago { get; }

        bool BitDebito { get; }

        bool BitCredito { get; }

        bool BitEfectivo { get; }

        bool BitCapturaDetalle { get; }

        bool IsValid { get; }

        bool BitTieneDenominaciones { get; }

        string StrDeNominaciones { get; }

        int IntOrdenPos { get; }

        /// <summary>
        /// Non-nullable, so every cash movement has a validation object.
        /// </summary>
        IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar EstadoValidar { get; }
    }

    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_Merlin_MediosPago : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar
    {
        /// <summary>
        /// Extended by the EstadoProceso interface just below. Its list is non-nullable and uses
        /// the shared inconsistency type.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar_EstadoProceso : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_MovimientoCaja_EstadoValidar
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos : IMerlin_ConceptosFacturacion_GruposCore
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos : IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial class GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos
        : global::System.IEquatable<GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos>
        , IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos
    {
        /// <summary>
        /// Stores the value without checking it. Null is accepted and later treated as equal to
        /// another null.
        /// </summary>
        public GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos(int? intIdGrupoCondiciones)
        {
            IntIdGrupoCondiciones = intIdGrupoCondiciones;
        }

        /// <summary>
        /// The only state in the class. It is get-only, so equality and hash code cannot change
        /// after construction.
        /// </summary>
        public int? IntIdGrupoCondiciones { get; }

        /// <summary>
        /// Equality is checked in order: null, then same reference, then exact runtime type, then
        /// the value.
        /// </summary>
        public virtual global::System.Boolean Equals(GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos? other)
        {
            if (other is null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            // An exact GetType match is required, so an instance of a derived class is never equal
            // to a base instance, even when IntIdGrupoCondiciones matches.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // object.Equals works on the boxed int?. Two nulls compare equal, null against 3 is
            // false, and 3 against 3 is true.
            return object.Equals(IntIdGrupoCondiciones, other.IntIdGrupoCondiciones);
        }

        /// <summary>
        /// A null or an object of another type fails the pattern and returns false. A match goes to
        /// the typed Equals above.
        /// </summary>
        public override global::System.Boolean Equals(global::System.Object? obj)
            => obj is GetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_DetalleProduccion_ItemMaterial_Merlin_ConceptosFacturacion_Grupos_Merlin_ConceptosFacturacion_Grupos other && Equals(other);

        /// <summary>
        /// Equal values always produce equal hashes, which keeps this consistent with Equals.
        /// </summary>
        public override global::System.Int32 GetHashCode()
        {
            var hashCode = 5;
            // For example, the value 2 gives 397 × 2 = 794, and 5 XOR 794 = 799. Null multiplies 0
            // and leaves 5. A large value makes 397 × h overflow, which wraps in an unchecked
            // context instead of throwing.
            hashCode ^= 397 * (IntIdGrupoCondiciones?.GetHashCode() ?? 0);
            return hashCode;
        }
    }
}
