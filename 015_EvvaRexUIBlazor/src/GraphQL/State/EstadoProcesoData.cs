using System;
using System.Collections.Generic;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class EstadoProcesoData
    {
        public EstadoProcesoData(global::System.String __typename,
            global::System.Nullable<global::System.Boolean> isValid = default!,
            global::System.Collections.Generic.IReadOnlyList<
                global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData>
                listaInconsistencias = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            IsValid = isValid;
            ListaInconsistencias = listaInconsistencias;
        }


        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        public global::System.Collections.Generic.IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.State.InfoEstadoData> ListaInconsistencias
        {
            get;
        }
    }
}
