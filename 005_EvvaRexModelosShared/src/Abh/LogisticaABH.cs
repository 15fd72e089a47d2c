/*
 * Four logistics modes; the first three take the implicit values zero to two, so Pickup = 3
 * continues the sequence.
 */
namespace EvvaRex.Modelos.Shared.Abh
{
    public enum LogisticaABH
    {
        Mesa,
        AutoServicio,
        Habitacion,
        Pickup = 3,
    }
}
