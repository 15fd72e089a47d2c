// Selection interfaces of ConfirmarPedidoAbh that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar
    {
        /// <summary>
        /// ListaInconsistencias is nullable in this result, unlike in the AnularDocumento shapes.
        /// Counting it needs a guard such as ListaInconsistencias?.Count ?? 0, which gives 0 for
        /// both a null list and an empty one.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_EstadoProceso
    {
        /// <summary>
        /// This interface has the same two members as the EstadoValidar shape above, so one class
        /// can implement both.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias>? ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias
    {
        /// <summary>
        /// This shape and its InfoEstado twin have the same three members, with Descripcion
        /// nullable in both.
        /// </summary>
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar_ListaInconsistencias_InfoEstado
    {
        string? Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_InfoUbicacion
    {
        string? IdUltimaFactura { get; }

        bool IsValid { get; }

        /// <summary>
        /// EstadoValidar uses this result's own EstadoValidar interface rather than a
        /// GetDetalleUbicacion one. Ubicacion below is nullable, so reading it needs ?. or a null
        /// check.
        /// </summary>
        global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_EstadoValidar EstadoValidar { get; }

        global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion? Ubicacion { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion
    {
        /// <summary>
        /// This interface has the same members as the Merlin_BR_Mesas interface that follows, so
        /// one class can implement both.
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

        /// <summary>
        /// DatFechaUltimoCambio is a non-nullable DateTimeOffset, so there is no null case to
        /// handle. The int? members beside it need HasValue checks.
        /// </summary>
        global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        int? IntNumeroPersonasReales { get; }

        int? TagEstado { get; }

        int? TagTipoUbicacion { get; }

        bool EsSeleccionable { get; }

        string? ColorDelModo { get; }

        /// <summary>
        /// BitBloqueada with StrUsuarioBloquea, StrEstacionBloquea and StrIdBloqueo forms one set
        /// of members, and Locked with LockedFor, LockedFrom and LockId forms another. The shape
        /// does not tie the two sets together, so neither can be inferred from the other.
        /// </summary>
        bool Locked { get; }

        string? LockedFor { get; }

        string? LockedFrom { get; }

        string? LockId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion_Merlin_BR_Mesas
    {
        /// <summary>
        /// This interface mirrors IConfirmarPedidoAbh_ConfirmarPedidoAbh_Ubicacion member for
        /// member.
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
}
