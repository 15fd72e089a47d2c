/*
 * Route page for parking check-in that shows a header with a back action above the check-in flow
 * component. After the first render it asks the token hydration service for the bearer token and
 * discards the returned value. The back action returns to the parking page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.UI.Blazor.Components;
using EvvaRex.UI.Blazor.Components.Layout;
using EvvaRex.UI.Blazor.Components.Parking;
using EvvaRex.UI.Blazor.Services;
using EvvaRex.UI.Blazor.Models;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using EvvaRex.Modelos.Shared.Auth;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Pages
{
    [Route("/parking/check-in")]
    public class ParkingCheckIn : ComponentBase
    {
        [Inject]
        private IAuthTokenHydrationService AuthTokenHydration { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Gap", "0.5rem");
            builder.AddAttribute(2, "Style", "padding: 1rem; max-width: 32rem; margin: 0 auto;");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<PageHeaderWithBack>(0);
                stack.AddAttribute(1, "Title", "Ingreso");
                stack.AddAttribute(2, "OnBack", EventCallback.Factory.Create(this, GoBack));
                stack.CloseComponent();

                stack.OpenComponent<ParkingCheckInFlowComp>(3);
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Only on the first render; the awaited call's result is not stored or used by this page.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await AuthTokenHydration.GetBearerTokenAsync();
            }
        }

        /// <summary>
        /// Bound to the header's OnBack callback and navigates to /parking.
        /// </summary>
        private void GoBack()
        {
            NavigationManager.NavigateTo("/parking");
        }
    }
}
