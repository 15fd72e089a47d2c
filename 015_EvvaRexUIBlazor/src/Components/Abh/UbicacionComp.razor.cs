/*
 * Tile for a single location that can open the location's detail page when tapped, and picks its
 * colour classes from the location's state. The loading flag is cleared after the first render.
 * Navigation runs only when the parent allows it. It shows a busy indicator with the table name
 * and reports any exception as an error notification.
 */
using Radzen.Blazor;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.AppServices;
using Radzen;
using System;

namespace EvvaRex.UI.Blazor.Components.Abh
{
    public partial class UbicacionComp : ComponentBase
    {
        [Inject] protected NavigationManager NavigationManager { get; set; } = null!;
        [Inject] protected NotificationService NotificationService { get; set; } = null!;
        [Inject] protected Services.LayoutService LayoutService { get; set; } = null!;

        /// <summary>
        /// Must be set by the parent, because Touched and GetClass read it without a null check.
        /// </summary>
        [Parameter]
        public Merlin_BR_Mesas Ubicacion { get; set; } = null!;

        [Parameter]
        public bool AllowToDetailNavigation { get; set; }

        private bool loading = true;

        protected override void OnAfterRender(bool firstRender)
        {
            if (firstRender)
            {
                loading = false;
                StateHasChanged();
            }
        }

        protected void Touched()
        {
            if (!AllowToDetailNavigation)
                return;

            LayoutService.Bussy("Abrir - " + Ubicacion.StrNombreMesa);

            try
            {
                var url = AppPages.GetPathBasedRouting("/ubicacion", Ubicacion.IntIdMesa);
                // With no forced reload and no history replacement, navigation stays inside the
                // app and adds a history entry.
                NavigationManager.NavigateTo(url, false, false);
            }
            catch (Exception ex)
            {
                NotificationService.Notify(new NotificationMessage
                {
                    Severity = NotificationSeverity.Error,
                    Summary = "Error",
                    Detail = ex.Message
                });
            }
            finally
            {
                // The busy indicator is cleared as soon as NavigateTo returns or throws.
                LayoutService.NotBussy();
            }
        }

        protected string GetClass()
        {
            // A blocked location gets the danger style whatever its state. TagEstado 14 gets
            // warning, 17 gets success, and any other value gets danger.
            if (Ubicacion.BitBloqueada)
                return "rz-background-color-danger-lighter rz-color-on-danger-lighter";

            return Ubicacion.TagEstado switch
            {
                14 => "rz-background-color-warning-lighter rz-color-on-warning-lighter",
                17 => "rz-background-color-success-lighter rz-color-on-success-lighter",
                _ => "rz-background-color-danger-lighter rz-color-on-danger-lighter"
            };
        }
    }
}
