/*
 * Enumerations for the location view mode and for how a location is selected.
 */
namespace EvvaRex.UI.Blazor.Components.Abh
{
    public enum ViewModeUbicacion
    {
        NoAplica,
        Pedido,
        Resumen
    }
}

namespace EvvaRex.UI.Blazor.Components.Abh
{
    public enum UbicacionSelectorMode
    {
        Calculadora,
        Lista,
        Mapa
    }
}
