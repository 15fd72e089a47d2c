using EvvaRex.UI.Blazor.Components.Abh;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Construye el valor del &lt;title&gt; de la pestaña del navegador para la página de
/// AbrirBusquedaHotel (ABH), reflejando la ubicación actual y, cuando corresponde, el
/// sub-estado del pedido (comanda).
/// Formato de pestaña: "{Mesa} - {Subtítulo}" si hay subtítulo contextual,
/// o solo "{Mesa}" cuando no aplica (p. ej. modos distintos de Resumen y Pedido).
/// </summary>
public static class AbhPageTitleBuilder
{
    /// <summary>
    /// Construye el título para la página/pestaña.
    /// </summary>
    /// <param name="mesaNombre">Nombre de la ubicación/habitación actual.</param>
    /// <param name="modo">Modo del panel (Resumen/Pedido/Perfil/Factura/Propina).</param>
    /// <param name="orderStage">Sub-estado de la comanda, relevante sólo en modo Pedido.</param>
    /// <param name="itemName">Nombre del plato/item expandido (sólo comanda SelectingAdicion/SelectingCondicion).</param>
    public static string Build(string mesaNombre, ViewModeUbicacion modo, OrderStage orderStage, string itemName = null)
    {
        // Blank or whitespace names fall back to "Desconocida", so the tab title is never empty.
        var mesa = string.IsNullOrWhiteSpace(mesaNombre) ? "Desconocida" : mesaNombre;
        var suffix = GetSuffix(modo, orderStage, itemName);

        // A null suffix yields the location name alone. Otherwise the parts are joined with " - ",
        // so "Mesa 4" in Resumen mode becomes "Mesa 4 - Resumen".
        return string.IsNullOrEmpty(suffix) ? mesa : $"{mesa} - {suffix}";
    }

    /// <summary>
    /// Subtítulo contextual de la pestaña, o null si no debe incluirse el guion+subtítulo.
    /// </summary>
    private static string GetSuffix(ViewModeUbicacion modo, OrderStage orderStage, string itemName)
    {
        if (modo == ViewModeUbicacion.Resumen)
        {
            return "Resumen";
        }

        // Every mode other than Resumen and Pedido returns null, so only the location name is
        // shown.
        if (modo != ViewModeUbicacion.Pedido)
        {
            return null; // Perfil/Factura/Propina: solo el nombre de mesa.
        }

        // Any order stage not listed here, including unknown values, shows "Comanda".
        return orderStage switch
        {
            OrderStage.EditingItem      => "Editando Item",
            OrderStage.SelectingItem    => "Seleccionar item",
            OrderStage.SelectingAdicion => BuildAdicionTitle(itemName),
            OrderStage.SelectingCondicion => BuildCondicionTitle(itemName),
            _                           => "Comanda",
        };
    }

    /// <summary>
    /// With a null or blank item name, the dash and name are left out.
    /// </summary>
    private static string BuildAdicionTitle(string itemName) =>
        string.IsNullOrWhiteSpace(itemName) ? "Adiciones " : $"Adiciones  - {itemName}";

    /// <summary>
    /// With a null or blank item name, the dash and name are left out.
    /// </summary>
    private static string BuildCondicionTitle(string itemName) =>
        string.IsNullOrWhiteSpace(itemName) ? "Condiciones/Comentarios" : $"Condiciones/Comentarios - {itemName}";
}
