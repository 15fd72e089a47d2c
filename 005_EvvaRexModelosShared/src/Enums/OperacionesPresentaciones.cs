/*
 * Three operations, 0 to 2; Descorche is the explicit default zero.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum OperacionesPresentaciones
    {
        Descorche=0,
        Empaque,
        Embalaje
    }
}
