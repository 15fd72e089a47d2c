/*
 * Two item-entry modes, each with Description text and an AmbientValue flag that is true only for
 * Interactivo.
 */
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum Modo
    {
        [Description("Los items son agregados directamente por el usuario")]
        [AmbientValue(true)]
        Interactivo,
        [Description("Los items son agregados por un programa")]
        [AmbientValue(false)]
        Programatico
    }
}
