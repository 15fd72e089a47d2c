// Selection interfaces of GetCatalogoItems that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar
    {
        /// <summary>
        /// Same two members as the EstadoProceso interface after it. The list elements use the
        /// GetDetalleUbicacion inconsistency interface shared by every status interface in this
        /// file and in the EditItemFromOrder ones.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Descripcion is declared as string here and as global::System.String elsewhere; both name
        /// the same type and are non-nullable in this context.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Same three members as the interface just above.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones_Merlin_vw_BR_Condiciones
    {
        /// <summary>
        /// This interface also derives from IGetCatalogoItems_GetCatalogoItems_Condiciones,
        /// declared lower in this file with these six members and types. The redeclarations hide
        /// the inherited ones, and one public property per name in a class satisfies both.
        /// </summary>
        int IntIdCondicion { get; }

        string StrCondicion { get; }

        /// <summary>
        /// A plain int, while the catalogue items carry IntIdGrupoCondiciones as int?; comparing
        /// the two lifts to int? and is false for an item whose value is null.
        /// </summary>
        int IntIdGrupoCondiciones { get; }

        string StrDescripcionGrupo { get; }

        bool IsValid { get; }

        /// <summary>
        /// Typed with the catalogue's own Condiciones_EstadoValidar interface, unlike
        /// TodasLasCondiciones, whose status uses the GetDetalleUbicacion type.
        /// </summary>
        IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones
    {
        /// <summary>
        /// System.Decimal and System.Int32 are decimal and int. NumIdConcepto matches the items'
        /// NumIdConcepto in name and type, and IntIdCondicion matches the conditions'
        /// IntIdCondicion, so both compare without conversion.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.Int32 IntIdCondicion { get; }

        /// <summary>
        /// VecesUsada is an int, and this interface places no range on it.
        /// </summary>
        global::System.Int32 VecesUsada { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones_EstadisticasCondiciones
    {
        /// <summary>
        /// Same three members and types as the EstadisticasCondiciones interface above.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 VecesUsada { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas
    {
        /// <summary>
        /// NumIdConcepto has the items' name and decimal type. CantidadVendida is decimal, so a
        /// fractional quantity such as 1.5 keeps its exact value.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.Decimal CantidadVendida { get; }

        /// <summary>
        /// Orden is an int with no range or uniqueness stated here.
        /// </summary>
        global::System.Int32 Orden { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas_EstadisticasVentasItem
    {
        /// <summary>
        /// Same members and types as EstadisticasVentas above.
        /// </summary>
        global::System.Decimal NumIdConcepto { get; }

        global::System.Decimal CantidadVendida { get; }

        global::System.Int32 Orden { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Derives from IGetCatalogoItems_GetCatalogoItems_EstadoValidar, declared lower in this
        /// file with the same two members; the list type here is the same one, written without the
        /// global:: prefix.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Same members as the other inconsistency interfaces; Int32 is int.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Same three members as the interface just above.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux
    {
        /// <summary>
        /// Also derives from IGetCatalogoItems_GetCatalogoItems, so an instance can be used
        /// wherever that type is expected. IsValid is a plain bool, while EstadoValidar below may
        /// be null.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Nullable, so reading its flag needs a null-conditional. EstadoValidar?.IsValid yields a
        /// bool? that is null when no status object is present, and comparing it with == true
        /// treats that null as false.
        /// </summary>
        EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadoValidar? EstadoValidar { get; }

        /// <summary>
        /// These lists use base element interfaces such as
        /// IGetCatalogoItems_GetCatalogoItems_Lineas. The Merlin_vw_ interfaces in this file derive
        /// from those bases, so objects implementing them fit as elements.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Lineas> Lineas { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Grupos> Grupos { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Items> Items { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TagsXItem> TagsXItem { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tags> Tags { get; }

        /// <summary>
        /// Condiciones elements carry StrDescripcionGrupo and the catalogue's own status type.
        /// TodasLasCondiciones elements below have no group description and use the
        /// GetDetalleUbicacion status type instead.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Condiciones> Condiciones { get; }

        /// <summary>
        /// Permisos, InfoEmpresa, PrintingData and PosPrintingParams are the nullable single
        /// objects of this interface; every list is declared non-nullable.
        /// </summary>
        EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Permisos? Permisos { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Tiempos> Tiempos { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_Ubicaciones> Ubicaciones { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_MediosPago> MediosPago { get; }

        EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_InfoEmpresa? InfoEmpresa { get; }

        EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PrintingData? PrintingData { get; }

        EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_PosPrintingParams? PosPrintingParams { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones> TodasLasCondiciones { get; }

        /// <summary>
        /// Both statistics lists key their rows by NumIdConcepto, which matches the items' decimal
        /// identifier.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasCondiciones> EstadisticasCondiciones { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItems_GetCatalogoItems_EstadisticasVentas> EstadisticasVentas { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Grupos_Merlin_vw_BR_ConceptosFacturacion_Grupos
    {
        /// <summary>
        /// A non-nullable decimal, while the items' NumIdgrupoProducto is decimal?; with ==, an
        /// item whose value is null compares false to every group.
        /// </summary>
        decimal NumIdGrupoProducto { get; }

        /// <summary>
        /// Same name and decimal type as NumIdLineaProducto on the Lineas interface, so groups and
        /// lines compare directly.
        /// </summary>
        decimal NumIdLineaProducto { get; }

        string StrCodigoGrupo { get; }

        string StrDescripcion { get; }

        bool BitIncluir_BR { get; }

        /// <summary>
        /// StrRGB_BR and StrLinkImagen are non-nullable strings here but string? on the Lineas
        /// interface, so under nullable analysis only the Lineas values need null checks.
        /// </summary>
        string StrRGB_BR { get; }

        string StrLinkImagen { get; }

        bool BitAplicarGrupoDeCondicionesTodosItems { get; }

        bool BitSuperVisar_BR { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_InfoEmpresa_InfoEmpresa
    {
        /// <summary>
        /// Only IntIdEmpresa, StrRazonSocial and NombreComercial are non-nullable here; every other
        /// member may be null.
        /// </summary>
        global::System.Int32 IntIdEmpresa { get; }

        global::System.String StrRazonSocial { get; }

        global::System.String NombreComercial { get; }

        /// <summary>
        /// Nullable. Convert.FromBase64String throws ArgumentNullException on null, so a null check
        /// must come before any such decoding.
        /// </summary>
        global::System.String? LogoBase64 { get; }

        global::System.String? StrNit { get; }

        global::System.String? StrDireccion { get; }

        global::System.String? Strtelefono { get; }

        global::System.String? StrEmail { get; }

        global::System.String? WebSite { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Items_Merlin_vw_BR_ConceptosFacturacion
    {
        /// <summary>
        /// Declares the same members and types as IGetCatalogoItems_GetCatalogoItems_Items, from
        /// which this interface also derives, so one set of public properties in a class satisfies
        /// both.
        /// </summary>
        decimal NumIdConcepto { get; }

        string StrDescripcionConcepto { get; }

        decimal? NumIdgrupoProducto { get; }

        int? IntIdUM { get; }

        /// <summary>
        /// StrCodigoUM, CantidadCompVariables and IntIdGrupoCondicionesDelGrupo appear on the
        /// catalogue item interfaces but not on the EditItemFromOrder item-material interfaces.
        /// </summary>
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

        /// <summary>
        /// Both this and IntIdGrupoCondiciones are int?, and either may be null on its own.
        /// </summary>
        int? IntIdGrupoCondicionesDelGrupo { get; }

        int? IdTagAdiciones { get; }

        bool EsTarifaHospedaje { get; }

        bool BitDescuentoComercialManual { get; }

        /// <summary>
        /// Named SearchKey here and StrSearchKey on the item-material interfaces.
        /// </summary>
        string SearchKey { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas
    {
        /// <summary>
        /// Both identifiers are decimal; StrRGB_BR and StrLinkImagen are nullable on this
        /// interface.
        /// </summary>
        decimal NumIdClaseProducto { get; }

        decimal NumIdLineaProducto { get; }

        string StrCodigoLinea { get; }

        string StrDescripcion { get; }

        bool BitIncluir_BR { get; }

        string? StrRGB_BR { get; }

        string? StrLinkImagen { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_MediosPago_Merlin_MediosPago
    {
        /// <summary>
        /// Only StrDescripcionMedioPago, StrCodigoBanco and IdCajaPredeterminada are nullable; the
        /// flags and IntOrdenPos always hold a value.
        /// </summary>
        global::System.Int32 IntIdmedioPago { get; }

        global::System.String? StrDescripcionMedioPago { get; }

        global::System.Boolean BitDebito { get; }

        global::System.Boolean BitCredito { get; }

        global::System.Boolean BitEfectivo { get; }

        global::System.Boolean BitCheque { get; }

        global::System.Boolean BitConsignacion { get; }

        global::System.Boolean BitCapturaBanco { get; }

        global::System.String? StrCodigoBanco { get; }

        global::System.Boolean BitCapturaDetalle { get; }

        global::System.Boolean BitTieneDenominaciones { get; }

        /// <summary>
        /// A plain int. If ordered with LINQ's OrderBy, values 3, 1, 2 come out as 1, 2, 3, and
        /// equal values keep their input order because OrderBy is stable.
        /// </summary>
        global::System.Int32 IntOrdenPos { get; }

        global::System.Boolean Activo { get; }

        global::System.Int32? IdCajaPredeterminada { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Permisos_ABHPermisosEspeciales
    {
        /// <summary>
        /// Every permission is a plain bool, but the parent's Permisos is nullable.
        /// Permisos?.PuedeDarDescuentos is a bool? that is null when no permissions object came
        /// back, and == true turns that null into false.
        /// </summary>
        bool PuedeModificarPedidosConfirmados { get; }

        bool PuedeForzarLiberarBloqueo { get; }

        bool PuedeCambiarListaAlojamiento { get; }

        bool PuedeDarDescuentos { get; }

        bool PuedeDarObsequios { get; }

        bool FacturarAlCheckIn { get; }

        bool TrasladarPosCxC { get; }

        bool RequerirTerceroAntesDeFacturarPos { get; }

        bool LimitarBusquedaItemsACarta { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_PosPrintingParams_PosPrintingFormatInfo
    {
        /// <summary>
        /// All print settings are plain ints plus one bool; the parent's PosPrintingParams may be
        /// null, so check it before reading them.
        /// </summary>
        global::System.Int32 PosPrintingPaperWidthChars { get; }

        global::System.Int32 PosPrintingDecimalesMoneda { get; }

        global::System.Int32 PosPrintingDecimalesCantidad { get; }

        global::System.Int32 PosPrintingTitleFontSize { get; }

        global::System.Int32 PosPrintingDetailFontSize { get; }

        global::System.Boolean ImprimirFacturaAlGrabar { get; }

        global::System.Int32 PosPrintingFeedLines { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_PrintingData_DocumentPrintingData
    {
        /// <summary>
        /// Escopia is a bool and NumeroCopiasUbicacion an int with no range stated here; the
        /// parent's PrintingData may be null.
        /// </summary>
        global::System.Boolean Escopia { get; }

        global::System.Int32 NumeroCopiasUbicacion { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TagsXItem_EvvaRex_vw_TagsXItem
    {
        /// <summary>
        /// IdTag has the same name and int type as on the Tags interface, and NumIdConcepto has the
        /// items' decimal type, so a row compares directly with both.
        /// </summary>
        int IdTag { get; }

        decimal NumIdConcepto { get; }

        /// <summary>
        /// A non-nullable string; nothing in these interfaces ties it to the tag's
        /// RequiereValorAdjunto flag.
        /// </summary>
        string ValorAdjunto { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Tags_EvvaRex_vw_BR_Tags
    {
        int IdGrupoTag { get; }

        int IdTag { get; }

        string NombreTag { get; }

        bool RequiereValorAdjunto { get; }

        /// <summary>
        /// Asset and Color may be null; the other tag members always hold a value.
        /// </summary>
        string? Asset { get; }

        string? Color { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Tiempos_Merlin_BR_Tiempos
    {
        /// <summary>
        /// A plain int, while the items' IntIdTiempo is int?; with ==, items holding null compare
        /// false to every row here.
        /// </summary>
        int IntIdTiempo { get; }

        string StrDescripcion { get; }

        int IntOrden { get; }

        /// <summary>
        /// A decimal, unlike the string RGB and Color members elsewhere; this interface says
        /// nothing about its encoding.
        /// </summary>
        decimal NumColor { get; }

        bool BitSistema { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones
    {
        /// <summary>
        /// Same members and types as the TodasLasCondiciones_Merlin_BR_Condiciones_Item interface
        /// below and as the EditItemFromOrder condition item; EstadoValidar uses the
        /// GetDetalleUbicacion status type.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        global::System.String StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar
    {
        /// <summary>
        /// Same two members as the EstadoProceso interface after it.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Same three members as the InfoEstado interface after it.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_TodasLasCondiciones_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Repeats TodasLasCondiciones member for member, with the same types.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        global::System.String StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Ubicaciones_Merlin_BR_Ubicaciones
    {
        /// <summary>
        /// Only IntIdUbicacion and the two bool flags always hold a value; every string member is
        /// nullable.
        /// </summary>
        global::System.Int32 IntIdUbicacion { get; }

        global::System.String? StrDescripcionUbicacion { get; }

        global::System.String? StrLinkImage { get; }

        global::System.String? StrRGB_Ubi { get; }

        global::System.Boolean BitDomicilios { get; }

        global::System.Boolean BitMostrarEnVisorMesas { get; }

        global::System.String? StrTipoubicacion { get; }

        global::System.String? StrLinkImage2 { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones
    {
        /// <summary>
        /// The base of the Condiciones_Merlin_vw_BR_Condiciones interface above and the element
        /// type of InMemoryCatalogAux's Condiciones list.
        /// </summary>
        int IntIdCondicion { get; }

        string StrCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrDescripcionGrupo { get; }

        bool IsValid { get; }

        /// <summary>
        /// Typed with the catalogue's Condiciones_EstadoValidar and non-nullable.
        /// </summary>
        IGetCatalogoItems_GetCatalogoItems_Condiciones_EstadoValidar EstadoValidar { get; }
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Condiciones_Merlin_vw_BR_Condiciones : IGetCatalogoItems_GetCatalogoItems_Condiciones
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadoValidar
    {
        /// <summary>
        /// The base of EstadoValidar_EstadoProceso; InMemoryCatalogAux holds it as a nullable
        /// EstadoValidar.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_EstadoValidar_EstadoProceso : IGetCatalogoItems_GetCatalogoItems_EstadoValidar
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IGetCatalogoItems_GetCatalogoItems_Items
    {
        /// <summary>
        /// The base of Items_Merlin_vw_BR_ConceptosFacturacion and the element type of the Items
        /// list; members marked ? may be null, and the rest always hold a value.
        /// </summary>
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

        /// <summary>
        /// Non-nullable, so matching code can call string methods on it without a null check.
        /// </summary>
        string SearchKey { get; }
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Items_Merlin_vw_BR_ConceptosFacturacion : IGetCatalogoItems_GetCatalogoItems_Items
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_EvvaRex_InMemoryCatalogAux : IGetCatalogoItems_GetCatalogoItems
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Grupos_Merlin_vw_BR_ConceptosFacturacion_Grupos : IGetCatalogoItems_GetCatalogoItems_Grupos
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Lineas_Merlin_vw_BR_ConceptosFacturacion_Lineas : IGetCatalogoItems_GetCatalogoItems_Lineas
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Permisos_ABHPermisosEspeciales : IGetCatalogoItems_GetCatalogoItems_Permisos
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_TagsXItem_EvvaRex_vw_TagsXItem : IGetCatalogoItems_GetCatalogoItems_TagsXItem
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Tags_EvvaRex_vw_BR_Tags : IGetCatalogoItems_GetCatalogoItems_Tags
    {
    }

    public partial interface IGetCatalogoItems_GetCatalogoItems_Tiempos_Merlin_BR_Tiempos : IGetCatalogoItems_GetCatalogoItems_Tiempos
    {
    }
}
