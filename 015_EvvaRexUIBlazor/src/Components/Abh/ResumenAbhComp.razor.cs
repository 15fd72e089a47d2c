/*
 * Summary view for an ABH location that lets the user open one of its orders for editing. After
 * the first render it clears the loading flag, subscribes to location-change events and re-renders
 * on each one. Dispose removes that subscription. Opening an order first checks that the catalog
 * cache is loaded. If it is not, it warns the user and requests a preload instead. With a current
 * location, it loads the order for that table and switches the view to order mode.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.GraphQL;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.UI.Blazor.Services;
namespace EvvaRex.UI.Blazor.Components.Abh
{
    public partial class ResumenAbhComp : ComponentBase, IDisposable
    {
        [Inject] protected VldHelperService VldHelperService { get; set; } = null!;
        [Inject] protected ICatalogService CatalogService { get; set; } = null!;
        [Inject] protected ICatalogCache CatalogCache { get; set; } = null!;
        [Inject] protected IOrderService OrderService { get; set; } = null!;
        [Inject] protected IUbicacionService UbicacionService { get; set; } = null!;
        private bool loading = true;
        protected override void OnAfterRender(bool firstRender)
        {
            if (firstRender)
            {
                loading = false;
                UbicacionService.OnUbicacionChanged += HandleUbicacionChanged;
                StateHasChanged();
            }
        }

        private void HandleUbicacionChanged() => StateHasChanged();

        public void Dispose()
        {
            UbicacionService.OnUbicacionChanged -= HandleUbicacionChanged;
        }
        protected async Task OnEdit(DocModel pedido)
        {
            // Editing needs the catalog in memory. The user is told why nothing happened and a
            // preload is requested, and the edit is not retried afterwards.
            if (!CatalogCache.IsLoaded)
            {
                NotifyCatalogNotReady();
                CatalogService.StartPreloadIfNeeded();
                return;
            }
            // Without a selected location there is no table id, so the call does nothing.
            if (UbicacionService.CurrentUbicacion != null)
            {
                await OrderService.LoadOrderAsync(pedido.IdDoc, UbicacionService.CurrentUbicacion.Ubicacion.IntIdMesa);
                UbicacionService.SetViewMode(ViewModeUbicacion.Pedido);
            }
        }

        private void NotifyCatalogNotReady()
        {
            // The Loading state gets a softer message. Any other not-loaded state is reported as a
            // failure to load the catalog.
            if (CatalogCache.LoadState == CatalogLoadState.Loading)
            {
                VldHelperService.NotificarAdvertencia("El catálogo aún se está cargando. Puede consultar mesas mientras tanto.");
                return;
            }
            VldHelperService.NotificarAdvertencia(Errors.ABH_NoSePudoCargarElCatalogENMemoria);
        }
    }
}
