/*
 * Item scopes 0–2, with Null set to the next value, 3.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ItemsRequeridos
    {
        BaresRestaurantes,
        NoBaresRestaurantes,
        Todos,
        Null = 3,
    }
}
