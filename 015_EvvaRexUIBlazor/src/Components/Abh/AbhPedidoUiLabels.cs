/*
 * Constant Spanish UI strings for the ABH order's addition lines, so every view that uses them
 * shows the same wording.
 */
namespace EvvaRex.UI.Blazor.Components.Abh
{
    /// <summary>Textos de UI del pedido ABH.</summary>
    public static class AbhPedidoUiLabels
    {
        public const string LineaAdicion = "Adición";

        public const string AdicionesTitulo = "Adiciones";
        public const string AgregarAdicion = "Agregar adición";
        public const string SinAdiciones = "Sin adiciones";
    }
}
