// Selection interfaces of UpdateCondicion that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IUpdateCondicion_UpdateCondicion
    {
        /// <summary>
        /// int, string and bool are the C# aliases of the System.Int32, String and Boolean used by
        /// the RemoveCondicion interfaces. The two shapes are therefore identical in type, not just
        /// in name.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        /// <summary>
        /// Summary flag kept next to the nested EstadoValidar, so a quick pass/fail check needs no
        /// deeper access.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Borrows the GetDetalleUbicacion EstadoValidar interface instead of
        /// IUpdateCondicion_UpdateCondicion_EstadoValidar. Updated conditions and conditions read
        /// through GetDetalleUbicacion thus expose the same nested type.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IUpdateCondicion_UpdateCondicion_EstadoValidar
    {
        bool IsValid { get; }

        /// <summary>
        /// Declared non-nullable, so "no inconsistencies" is expected as an empty list. Each
        /// element is the GetDetalleUbicacion inconsistency interface.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IUpdateCondicion_UpdateCondicion_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// Has the same pair of members as IUpdateCondicion_UpdateCondicion_EstadoValidar.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IUpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// Describes one inconsistency: text, numeric code and TipoInconsistencia category. The
        /// interface places no constraint on ErrorCode's range.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IUpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Has the same three members as
        /// IUpdateCondicion_UpdateCondicion_EstadoValidar_ListaInconsistencias.
        /// </summary>
        global::System.String Descripcion { get; }

        global::System.Int32 ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IUpdateCondicion_UpdateCondicion_Merlin_BR_Condiciones_Item
    {
        /// <summary>
        /// Repeats the members of IUpdateCondicion_UpdateCondicion, so code written against one
        /// shape reads the other unchanged.
        /// </summary>
        int IntIdCondicion { get; }

        int IntIdGrupoCondiciones { get; }

        string StrCondicion { get; }

        bool IsValid { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_Detalle_Condiciones_Merlin_BR_Condiciones_Item_EstadoValidar EstadoValidar { get; }
    }
}
