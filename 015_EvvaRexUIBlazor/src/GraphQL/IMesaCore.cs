using System;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public interface IMesaCore {
        /// <summary>
        /// Identificador unico y llave primaria de las mesas
        /// </summary>
        int IntIdMesa { get; }

        /// <summary>
        /// Identificador de la ubicacion, llave forenea a la tabla VW_BR_Ubicaciones
        /// </summary>
        int IntIdUbicacion { get; }

        /// <summary>
        /// Nombre descriptivo de la mesa
        /// </summary>
        string StrNombreMesa { get; }

        /// <summary>
        /// Indica si la mesa tiene algun pedido abierto
        /// </summary>
        bool BitAbierta { get; }

        bool BitBloqueada { get; }

        bool BitDomicilio { get; }

        bool BitFacturada { get; }

        decimal NumIdTercero { get; }

        /// <summary>
        /// Usuario que bloqueó. 
        /// </summary>
        string? StrUsuarioBloquea { get; }

        /// <summary>
        /// Nombre de estación que bloqueó.
        /// </summary>
        string? StrEstacionBloquea { get; }

        /// <summary>
        /// Correlativo (NumMesa) del documento bloqueado.
        /// </summary>
        string? StrIdBloqueo { get; }

        DateTimeOffset DatFechaUltimoCambio { get; }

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
