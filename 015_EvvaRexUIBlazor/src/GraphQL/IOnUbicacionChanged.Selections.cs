// Selection interfaces of OnUbicacionChanged that the generated result classes implement (written in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IOnUbicacionChanged_OnUbicacionChanged
    {
        /// <summary>
        /// The ids, StrNombreMesa and the four Bit flags are non-nullable. The block details
        /// further down are nullable.
        /// </summary>
        global::System.Int32 IntIdMesa { get; }

        global::System.Int32 IntIdUbicacion { get; }

        global::System.String StrNombreMesa { get; }

        global::System.Boolean BitAbierta { get; }

        global::System.Boolean BitBloqueada { get; }

        global::System.Boolean BitDomicilio { get; }

        global::System.Boolean BitFacturada { get; }

        /// <summary>
        /// NumIdTercero is typed Decimal, unlike the Int32 ids above it.
        /// </summary>
        global::System.Decimal NumIdTercero { get; }

        /// <summary>
        /// Each of the three block details may be null, and nothing in the type links their
        /// presence to BitBloqueada.
        /// </summary>
        global::System.String? StrUsuarioBloquea { get; }

        global::System.String? StrEstacionBloquea { get; }

        global::System.String? StrIdBloqueo { get; }

        global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        /// <summary>
        /// The person count and both Tag values are nullable Int32, so a null value has to be
        /// handled separately from zero.
        /// </summary>
        global::System.Int32? IntNumeroPersonasReales { get; }

        global::System.Int32? TagEstado { get; }

        global::System.Int32? TagTipoUbicacion { get; }

        global::System.Boolean EsSeleccionable { get; }

        global::System.String? ColorDelModo { get; }

        /// <summary>
        /// Locked, LockedFor, LockedFrom and LockId form a second lock group next to BitBloqueada
        /// and the Bloque fields. Only Locked is non-nullable.
        /// </summary>
        global::System.Boolean Locked { get; }

        global::System.String? LockedFor { get; }

        global::System.String? LockedFrom { get; }

        global::System.String? LockId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public partial interface IOnUbicacionChanged_OnUbicacionChanged_Merlin_BR_Mesas
    {
        /// <summary>
        /// This interface repeats all twenty-one members of IOnUbicacionChanged_OnUbicacionChanged
        /// with identical types and nullability.
        /// </summary>
        global::System.Int32 IntIdMesa { get; }

        global::System.Int32 IntIdUbicacion { get; }

        global::System.String StrNombreMesa { get; }

        global::System.Boolean BitAbierta { get; }

        global::System.Boolean BitBloqueada { get; }

        global::System.Boolean BitDomicilio { get; }

        global::System.Boolean BitFacturada { get; }

        global::System.Decimal NumIdTercero { get; }

        global::System.String? StrUsuarioBloquea { get; }

        global::System.String? StrEstacionBloquea { get; }

        global::System.String? StrIdBloqueo { get; }

        global::System.DateTimeOffset DatFechaUltimoCambio { get; }

        global::System.Int32? IntNumeroPersonasReales { get; }

        global::System.Int32? TagEstado { get; }

        global::System.Int32? TagTipoUbicacion { get; }

        global::System.Boolean EsSeleccionable { get; }

        global::System.String? ColorDelModo { get; }

        global::System.Boolean Locked { get; }

        global::System.String? LockedFor { get; }

        global::System.String? LockedFrom { get; }

        global::System.String? LockId { get; }
    }
}
