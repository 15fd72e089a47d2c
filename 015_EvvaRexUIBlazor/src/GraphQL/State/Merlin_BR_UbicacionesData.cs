using System;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_UbicacionesData
    {
        public Merlin_BR_UbicacionesData(global::System.String __typename,
            global::System.Nullable<global::System.Int32> intIdUbicacion = default!,
            global::System.String strDescripcionUbicacion = default!,
            global::System.String strLinkImage = default!,
            global::System.String strRGB_Ubi = default!,
            global::System.Nullable<global::System.Boolean> bitDomicilios = default!,
            global::System.Nullable<global::System.Boolean> bitMostrarEnVisorMesas = default!,
            global::System.String strTipoubicacion = default!,
            global::System.String strLinkImage2 = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            IntIdUbicacion = intIdUbicacion;
            StrDescripcionUbicacion = strDescripcionUbicacion;
            StrLinkImage = strLinkImage;
            StrRGB_Ubi = strRGB_Ubi;
            BitDomicilios = bitDomicilios;
            BitMostrarEnVisorMesas = bitMostrarEnVisorMesas;
            StrTipoubicacion = strTipoubicacion;
            StrLinkImage2 = strLinkImage2;
        }


        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdUbicacion { get; }

        public global::System.String StrDescripcionUbicacion { get; }

        public global::System.String StrLinkImage { get; }

        public global::System.String StrRGB_Ubi { get; }

        public global::System.Nullable<global::System.Boolean> BitDomicilios { get; }

        public global::System.Nullable<global::System.Boolean> BitMostrarEnVisorMesas { get; }

        public global::System.String StrTipoubicacion { get; }

        public global::System.String StrLinkImage2 { get; }
    }
}
