/*
 * Order capture models numbered 0 to 6, with NoDefinido as default zero.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModeloCapturaPedidos
    {
        NoDefinido, Predistribuido, Estandar,
        Empaque = 3,
        EmpaqueEstandar = 4,
        Propio = 5,
        TEXTIL_GRUPO_EMPAQUE = 6,
    }
}
