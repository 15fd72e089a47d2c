/*
 * Location types 1 to 8; none is 0, so an unset field names no type.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoUbicacion
    {
        AutoServicio = 1,
        Mesa = 2,
        Domicilio = 3,
        Habitacion = 4,
        Personal = 5,
        Autos = 6,
        Buzon = 7,
        Cajero = 8,
    }
}
