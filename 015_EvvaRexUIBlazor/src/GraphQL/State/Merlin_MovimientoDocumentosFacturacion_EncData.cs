using System;
using System.Collections.Generic;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_MovimientoDocumentosFacturacion_EncData
    {
        public Merlin_MovimientoDocumentosFacturacion_EncData(global::System.String __typename,
            global::System.String strIdDocumento = default!,
            global::System.Nullable<global::System.Boolean> esDummie = default!,
            global::System.Nullable<global::System.DateTimeOffset> datFechaDocumento = default!,
            global::System.Nullable<global::System.Decimal> numDocumentonumero = default!,
            global::System.Collections.Generic.IReadOnlyList<
                    global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData>
                tickets = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            StrIdDocumento = strIdDocumento;
            EsDummie = esDummie;
            DatFechaDocumento = datFechaDocumento;
            NumDocumentonumero = numDocumentonumero;
            Tickets = tickets;
        }


        public global::System.String __typename { get; }

        public global::System.String StrIdDocumento { get; }

        public global::System.Nullable<global::System.Boolean> EsDummie { get; }

        public global::System.Nullable<global::System.DateTimeOffset> DatFechaDocumento { get; }

        public global::System.Nullable<global::System.Decimal> NumDocumentonumero { get; }

        public global::System.Collections.Generic.IReadOnlyList<
            global::EvvaRex.UI.Blazor.GraphQL.State.AuthorizeRequestData> Tickets
        {
            get;
        }
    }
}
