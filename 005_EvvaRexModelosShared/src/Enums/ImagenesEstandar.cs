/*
 * Standard images 0–3, with NovaX_SinAlphaTransparente set to the next value, 4.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ImagenesEstandar
    {
        Admin,
        eCommerce,
        Apps,
        Icon,
        NovaX_SinAlphaTransparente = 4,
    }
}
