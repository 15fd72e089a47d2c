/*
 * Backs a Blazor component for one condition item: toggles its link to the order service's current
 * detail, edits its text inline, and deletes it after a confirmation dialog. Each action ends by
 * raising a parent callback. The inline editor runs on isEditing and editText, which AbrirEdicion
 * seeds before ConfirmarEdicion or CancelarEdicion close it. List mode blocks toggling and editing
 * but not deletion.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;

namespace EvvaRex.UI.Blazor.Components.Abh
{
    public partial class CondicionComp
    {
        [Parameter] public Merlin_BR_Condiciones_Item? Condicion { get; set; }
        [Parameter] public bool IsSelected { get; set; }
        [Parameter] public EventCallback<string> OnTextChanged { get; set; }
        [Parameter] public EventCallback OnToggled { get; set; }
        [Parameter] public bool ShowAsListMode { get; set; }
        [Parameter] public EventCallback<Merlin_BR_Condiciones_Item> OnDeleted { get; set; }

        [Inject] DialogService DialogService { get; set; }
        [Inject] VldHelperService vldHelper { get; set; }
        [Inject] IOrderService OrderService { get; set; }

        private bool isEditing;
        private string editText = string.Empty;

        /// <summary>
        /// Selected and unselected styles differ only in the cursor.
        /// </summary>
        string ComputedStyle =>
            IsSelected ? SelectedComputedStyle
                       : "font-size: 0.9rem; padding: 0.4rem 0.8rem; cursor: pointer;";

        string SelectedComputedStyle =>
            "font-size: 0.9rem; padding: 0.4rem 0.8rem; cursor: context-menu;";

        private async Task HandleToggle()
        {
            // Both are needed to build the link record, so a missing one silently does nothing.
            if (Condicion == null || OrderService.CurrentDetail == null) return;
            if (ShowAsListMode) return;

            var evidencia = new Merlin_BR_Condiciones_x_Pedido
            {
                StrIdDocumento = OrderService.CurrentDetail.StrIdDocumento,
                NumIdTransaccion = OrderService.CurrentDetail.NumIdTransaccion,
                IntIdCondicion = Condicion.IntIdCondicion
            };

            // IsSelected picks remove or add; it is not changed here, so the parent must refresh
            // it after OnToggled.
            if (IsSelected)
                await OrderService.RemoveCondicionFromDetalleAsync(evidencia);
            else
                await OrderService.AddCondicionToDetalleAsync(evidencia);

            await OnToggled.InvokeAsync();
        }

        void AbrirEdicion()
        {
            if (ShowAsListMode) return;
            // Capturar el texto original antes de abrir el editor
            if (Condicion != null)
                Condicion.StrCondicionOriginal = Condicion.StrCondicion;
            // The editor works on a copy, so cancelling leaves StrCondicion untouched, though
            // StrCondicionOriginal stays set.
            editText = Condicion?.StrCondicion ?? string.Empty;
            isEditing = true;
        }

        private async Task ConfirmarEdicion()
        {
            isEditing = false;
            // The bound item is updated before the callback, so the parent sees the new text in
            // both.
            if (Condicion != null)
                Condicion.StrCondicion = editText;
            await OnTextChanged.InvokeAsync(editText);
        }

        private void CancelarEdicion()
        {
            isEditing = false;
        }

        private async Task EliminarCondicion()
        {
            if (Condicion == null) return;

            var confirm = await DialogService.Confirm(
                $"¿Eliminar la condición '{Condicion.StrCondicion}'?",
                "Eliminar condición",
                new ConfirmOptions { OkButtonText = "Eliminar", CancelButtonText = "Cancelar", CloseDialogOnOverlayClick = true });

            // Confirm returns a nullable bool; closing by overlay click gives a non-true value and
            // cancels.
            if (confirm != true) return;

            var resultado = await OrderService.RemoveCondicionAsync(Condicion);
            if (resultado == null || !resultado.IsValid)
            {
                // With a null result, the condition itself goes to the error helper.
                vldHelper.NotificarError(resultado ?? Condicion);
                return;
            }

            // The editor closes only after a successful delete.
            isEditing = false;
            await OnDeleted.InvokeAsync(Condicion);
        }
    }
}
