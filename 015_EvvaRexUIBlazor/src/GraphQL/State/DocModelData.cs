using System;
using System.Collections.Generic;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class DocModelData
    {
        public DocModelData(global::System.String __typename,
            global::System.String idDoc = default!,
            global::System.Nullable<global::System.Int32> idUbicacion = default!,
            global::System.Nullable<global::System.Decimal> personId = default!,
            global::System.Nullable<global::EvvaRex.UI.Blazor.GraphQL.Modules> module = default!,
            global::System.Nullable<global::System.Boolean> isValid = default!,
            global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData estadoValidar = default!,
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData docInfo = default!,
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData encAux = default!,
            global::System.Collections.Generic.IReadOnlyList<
                    global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData>
                movimientoCaja = default!,
            global::System.Collections.Generic.IReadOnlyList<
                    global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData>
                detalle = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            IdDoc = idDoc;
            IdUbicacion = idUbicacion;
            PersonId = personId;
            Module = module;
            IsValid = isValid;
            EstadoValidar = estadoValidar;
            DocInfo = docInfo;
            EncAux = encAux;
            MovimientoCaja = movimientoCaja;
            Detalle = detalle;
        }


        public global::System.String __typename { get; }

        public global::System.String IdDoc { get; }

        public global::System.Nullable<global::System.Int32> IdUbicacion { get; }

        public global::System.Nullable<global::System.Decimal> PersonId { get; }

        public global::System.Nullable<global::EvvaRex.UI.Blazor.GraphQL.Modules> Module { get; }

        public global::System.Nullable<global::System.Boolean> IsValid { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.State.EstadoProcesoData EstadoValidar { get; }

        public global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentosFacturacion_EncData DocInfo
        {
            get;
        }

        public global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MovimientoDocumentos_Pedidos_EncData EncAux { get; }

        public global::System.Collections.Generic.IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.State.Merlin_MediosPagoData> MovimientoCaja
        {
            get;
        }

        public global::System.Collections.Generic.IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.State.DocumentoDetalleBaseData> Detalle
        {
            get;
        }
    }
}
