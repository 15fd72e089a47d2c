namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are implicit by order.
    /// </summary>
    public enum ImagenesEstandar
    {
        Admin,
        eCommerce,
        Apps,
        Icon,
        // No file gives these values: next free numbers, above the highest in use (the README lists them).
        NovaX_SinAlphaTransparente = 4,
    }
}
