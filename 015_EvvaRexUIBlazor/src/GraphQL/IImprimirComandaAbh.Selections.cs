// Selection interfaces of ImprimirComandaAbh that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso
    {
        /// <summary>
        /// ListaInconsistencias is declared non-nullable, so it can be iterated without a null
        /// check; an empty list is the only edge case the type admits.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// The element type is the GetDetalleUbicacion inconsistency interface, not one named for
        /// this operation, so both operations' entries are read through that one interface.
        /// </summary>
        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IImprimirComandaAbh_ImprimirComandaAbh_ListaInconsistencias_InfoEstado
    {
        /// <summary>
        /// Descripcion is non-nullable here, whereas several parking operations' InfoEstado
        /// interfaces declare it as string?.
        /// </summary>
        string Descripcion { get; }

        int ErrorCode { get; }

        global::EvvaRex.UI.Blazor.GraphQL.TipoInconsistencia Tipo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IImprimirComandaAbh_ImprimirComandaAbh
    {
        /// <summary>
        /// This interface has the same two members as the EstadoProceso interface, which the
        /// partial declaration at the end of the file makes extend this one.
        /// </summary>
        bool IsValid { get; }

        global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacion_GetDetalleUbicacion_Pedidos_EstadoValidar_ListaInconsistencias> ListaInconsistencias { get; }
    }

    public partial interface IImprimirComandaAbh_ImprimirComandaAbh_EstadoProceso : IImprimirComandaAbh_ImprimirComandaAbh
    {
    }
}
