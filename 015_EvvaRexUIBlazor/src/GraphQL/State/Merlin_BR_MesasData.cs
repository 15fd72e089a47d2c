using System;
using StrawberryShake.Serialization;

namespace EvvaRex.UI.Blazor.GraphQL.State
{
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "15.1.15.0")]
    public class Merlin_BR_MesasData
    {
        public Merlin_BR_MesasData(global::System.String __typename,
            global::System.Nullable<global::System.Int32> intIdMesa = default!,
            global::System.Nullable<global::System.Int32> intIdUbicacion = default!,
            global::System.String strNombreMesa = default!,
            global::System.Nullable<global::System.Boolean> bitAbierta = default!,
            global::System.Nullable<global::System.Boolean> bitBloqueada = default!,
            global::System.Nullable<global::System.Boolean> bitDomicilio = default!,
            global::System.Nullable<global::System.Boolean> bitFacturada = default!,
            global::System.Nullable<global::System.Decimal> numIdTercero = default!,
            global::System.String strUsuarioBloquea = default!,
            global::System.String strEstacionBloquea = default!,
            global::System.String strIdBloqueo = default!,
            global::System.Nullable<global::System.DateTimeOffset> datFechaUltimoCambio = default!,
            global::System.Nullable<global::System.Int32> intNumeroPersonasReales = default!,
            global::System.Nullable<global::System.Int32> tagEstado = default!,
            global::System.Nullable<global::System.Int32> tagTipoUbicacion = default!,
            global::System.Nullable<global::System.Boolean> esSeleccionable = default!,
            global::System.String colorDelModo = default!,
            global::System.Nullable<global::System.Boolean> locked = default!,
            global::System.String lockedFor = default!,
            global::System.String lockedFrom = default!,
            global::System.String lockId = default!)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            IntIdMesa = intIdMesa;
            IntIdUbicacion = intIdUbicacion;
            StrNombreMesa = strNombreMesa;
            BitAbierta = bitAbierta;
            BitBloqueada = bitBloqueada;
            BitDomicilio = bitDomicilio;
            BitFacturada = bitFacturada;
            NumIdTercero = numIdTercero;
            StrUsuarioBloquea = strUsuarioBloquea;
            StrEstacionBloquea = strEstacionBloquea;
            StrIdBloqueo = strIdBloqueo;
            DatFechaUltimoCambio = datFechaUltimoCambio;
            IntNumeroPersonasReales = intNumeroPersonasReales;
            TagEstado = tagEstado;
            TagTipoUbicacion = tagTipoUbicacion;
            EsSeleccionable = esSeleccionable;
            ColorDelModo = colorDelModo;
            Locked = locked;
            LockedFor = lockedFor;
            LockedFrom = lockedFrom;
            LockId = lockId;
        }


        public global::System.String __typename { get; }

        public global::System.Nullable<global::System.Int32> IntIdMesa { get; }

        public global::System.Nullable<global::System.Int32> IntIdUbicacion { get; }

        public global::System.String StrNombreMesa { get; }

        public global::System.Nullable<global::System.Boolean> BitAbierta { get; }

        public global::System.Nullable<global::System.Boolean> BitBloqueada { get; }

        public global::System.Nullable<global::System.Boolean> BitDomicilio { get; }

        public global::System.Nullable<global::System.Boolean> BitFacturada { get; }

        public global::System.Nullable<global::System.Decimal> NumIdTercero { get; }

        public global::System.String StrUsuarioBloquea { get; }

        public global::System.String StrEstacionBloquea { get; }

        public global::System.String StrIdBloqueo { get; }

        public global::System.Nullable<global::System.DateTimeOffset> DatFechaUltimoCambio { get; }

        public global::System.Nullable<global::System.Int32> IntNumeroPersonasReales { get; }

        public global::System.Nullable<global::System.Int32> TagEstado { get; }

        public global::System.Nullable<global::System.Int32> TagTipoUbicacion { get; }

        public global::System.Nullable<global::System.Boolean> EsSeleccionable { get; }

        public global::System.String ColorDelModo { get; }

        public global::System.Nullable<global::System.Boolean> Locked { get; }

        public global::System.String LockedFor { get; }

        public global::System.String LockedFrom { get; }

        public global::System.String LockId { get; }
    }
}
