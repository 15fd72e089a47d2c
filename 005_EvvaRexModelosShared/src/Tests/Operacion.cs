/*
 * Names two operations, Crear and Sumar, which take the values 0 and 1.
 */
namespace EvvaRex.Modelos.Shared.Tests
{
    public enum Operacion
    {
        Crear,
        Sumar
    }
}
