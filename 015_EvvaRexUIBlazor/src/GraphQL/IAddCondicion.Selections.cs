// Selection interfaces of AddCondicion that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicion_AddCondicion
    {
        /// <summary>
        /// Every member of these interfaces is a getter only, so a result value cannot be changed
        /// through these types.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        /// <summary>
        /// Non-nullable under #nullable enable, but the annotation is a compile-time contract only
        /// and adds no runtime null check.
        /// </summary>
        global::System.String StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        /// <summary>
        /// Typed with the GetDetalleUbicacion condition-item validation interface rather than
        /// IAddCondicion_AddCondicion_EstadoValidar, so the value can be handed directly to code
        /// written for that query's condition items.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicion_AddCondicion_EstadoValidar
    {
        global::System.Boolean IsValid { get; }

        /// <summary>
        /// IReadOnlyList exposes Count and an indexer but no Add or Remove, so callers can read the
        /// inconsistency entries without altering them.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicion_AddCondicion_EstadoValidar_EstadoProceso
    {
        global::System.Boolean IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias
    {
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        /// <summary>
        /// Tipo is an enum, and an enum variable can hold any value of its underlying type, so a
        /// switch over it needs a default branch.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicion_AddCondicion_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IAddCondicion_AddCondicion_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Declares the same five members, with the same names and types, as
        /// IAddCondicion_AddCondicion, so one class can implement both with a single property per
        /// name.
        /// </summary>
        global::System.Int32 IntIdCondicion { get; }

        global::System.Int32 IntIdGrupoCondiciones { get; }

        global::System.String StrCondicion { get; }

        global::System.Boolean IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }
}
