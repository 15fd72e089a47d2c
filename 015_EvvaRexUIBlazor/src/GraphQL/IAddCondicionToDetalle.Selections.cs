// Selection interfaces of AddCondicionToDetalle that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle
    {
        /// <summary>
        /// Uses the C# keyword aliases (string, decimal, int). These name the same System types as
        /// the global::System forms used elsewhere, so members declared either way match.
        /// </summary>
        string StrIdDocumento { get; }

        /// <summary>
        /// Decimal rather than an integer type, so identifiers compare exactly with no
        /// floating-point rounding. Converting to int or long needs an explicit cast, which throws
        /// OverflowException when the value is out of range.
        /// </summary>
        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        /// <summary>
        /// Returns the GetDetalleUbicacion condition-item interface, so the item nested in this
        /// result is read through that query's member set.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// This IntIdCondicion and the parent result's IntIdCondicion are separate properties, and
        /// nothing in these declarations ties their values together.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar
    {
        bool IsValid { get; }

        /// <summary>
        /// IsValid and this list are independent getters. Nothing in the interface makes IsValid
        /// false when the list has entries, so callers must read both.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_EstadoProceso
    {
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_Item_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Repeats the five item members, so one class can implement this nested interface and its
        /// parent item interface with one set of properties.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicionToDetalle_AddCondicionToDetalle_Merlin_BR_Condiciones_x_Pedido
    {
        /// <summary>
        /// Declares the same four members as IAddCondicionToDetalle_AddCondicionToDetalle, so a
        /// single implementing class can serve as both.
        /// </summary>
        string StrIdDocumento { get; }

        decimal NumIdTransaccion { get; }

        int IntIdCondicion { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item Merlin_BR_Condiciones_Item { get; }
    }
}
