/*
 * Humanos and its alias Humano share the default zero; Mascotas is 1.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModoSexo
    {
        Humanos = 0,
        Mascotas = 1,
        Humano = Humanos,
    }
}
