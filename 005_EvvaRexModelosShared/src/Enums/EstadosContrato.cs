/*
 * Contract states fixed at 0–5, where Error is the only one with a description attribute.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum EstadosContrato
    {
        Activo = 0,
        Suspendido = 1,
        Cortado = 2,
        Retirado = 3,
        [Enum(Description = "Error")]
        Error = 4,
        Terminado = 5,
    }
}
