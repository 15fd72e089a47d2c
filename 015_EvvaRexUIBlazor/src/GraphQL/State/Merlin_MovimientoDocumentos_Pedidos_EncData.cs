using System;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_MovimientoDocumentos_Pedidos_EncData
    {
        public Merlin_MovimientoDocumentos_Pedidos_EncData(global::System.String __typename,
            global::System.Nullable<global::System.Int32> intIdModeloCaptura = default!,
            global::System.Nullable<global::System.Int16> intIdEstadoPedido = default!,
            global::System.Nullable<global::System.Int32> idFlujoDetalle = default!,
            global::System.Nullable<global::System.Boolean> aprobado = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            IntIdModeloCaptura = intIdModeloCaptura;
            IntIdEstadoPedido = intIdEstadoPedido;
            IdFlujoDetalle = idFlujoDetalle;
            Aprobado = aprobado;
        }


        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdModeloCaptura { get; }

        public global::System.Nullable<global::System.Int16> IntIdEstadoPedido { get; }

        public global::System.Nullable<global::System.Int32> IdFlujoDetalle { get; }

        public global::System.Nullable<global::System.Boolean> Aprobado { get; }
    }
}
