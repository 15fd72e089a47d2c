using System;
using System.Collections.Generic;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DetalleUbicacionData
    {
        public DetalleUbicacionData(global::System.String __typename,
            global::System.Nullable<global::System.DateTimeOffset> nowOnServer = default!,
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData ubicacion = default!,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData>
                pedidos = default!,
            global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData>
                facturas = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            NowOnServer = nowOnServer;
            Ubicacion = ubicacion;
            Pedidos = pedidos;
            Facturas = facturas;
        }


        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.DateTimeOffset> NowOnServer { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_BR_MesasData Ubicacion { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData
        > Pedidos { get; }

        public global::System.Collections.Generic.IReadOnlyList<global::EvvaRex.UI.Blazor.GraphQL.State.DocModelData
        > Facturas { get; }
    }
}
