/*
 * Routable page at /gruposubicaciones that shows location entries in a Radzen card, followed by a
 * validation result component. After the first render it asks the injected service once for the
 * groups, passing "M", and keeps the whole response for the validation component. It copies the
 * response data into the list only when the response is valid. StateHasChanged then triggers a
 * second render with the loaded values. Until then both the list and the response are null, and
 * the first render passes null to both components.
 */
#pragma warning disable 1591

namespace EvvaRex.UI.Blazor.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using System.Net.Http;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.JSInterop;
    using EvvaRex.UI.Blazor;
    using EvvaRex.UI.Blazor.Components;
    using System.Text.Json;
    using EvvaRex.UI.Blazor.GraphQL;
    using EvvaRex.UI.Blazor.GraphQL.State;
    
    using Radzen.Blazor;
    using EvvaRex.Modelos.Shared.Transaccional;
    using EvvaRex.Modelos.Shared.Contracts;

    [Microsoft.AspNetCore.Components.RouteAttribute("/gruposubicaciones")]
    public class GruposUbicaciones : Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Sequence numbers 0 to 15 are fixed constants, so Blazor can match each frame between
            // renders.
            __builder.AddMarkupContent(0, "<h3>Component1</h3>\r\n\r\n\r\n");
            __builder.OpenComponent<Radzen.Blazor.RadzenCard>(1);
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Radzen.Blazor.RadzenDataList<Merlin_BR_Ubicaciones>>(3);
                // The list is null on the first render and stays null when the response is
                // invalid.
                __builder2.AddComponentParameter(4, "Data", 
                          gruposUbicaciones
                );
                // Each location shows its description twice: once in bold and once in a paragraph.
                __builder2.AddAttribute(5, "Template", (Microsoft.AspNetCore.Components.RenderFragment<Merlin_BR_Ubicaciones>)((ubicacion) => (__builder3) => {
                    __builder3.OpenElement(6, "div");
                    __builder3.OpenElement(7, "strong");
                    __builder3.AddContent(8, 
                          ubicacion.StrDescripcionUbicacion
                    );
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(9, "\r\n                ");
                    __builder3.OpenElement(10, "p");
                    __builder3.AddContent(11, 
                         ubicacion.StrDescripcionUbicacion
                    );
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
            __builder.AddMarkupContent(12, "\r\n");
            __builder.OpenComponent<EvvaRex.UI.Blazor.Components.ValidationResultComp>(13);
            __builder.AddComponentParameter(14, "Component", 
                  EvvaRex.Modelos.Shared.Base.Fields.TodosLosCampos
            );
            __builder.AddComponentParameter(15, "ValidableObject", 
                                                                 lastResponse
            );
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
       
    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject] private IAbhService JalsaliaService {get; set;}

    private IEnumerable<Merlin_BR_Ubicaciones> gruposUbicaciones = null;
    /// <summary>
    /// Works together with firstRender so the load runs at most once.
    /// </summary>
    private bool _loaded = false;

    private EvvaRex.Modelos.Shared.AppServices.AppServicesResponse<List<Merlin_BR_Ubicaciones>> lastResponse = null;

    /// <summary>
    /// Runs after every render, but loads only after the first one. The component therefore renders
    /// twice: first with null data, then again after StateHasChanged.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && !_loaded)
        {
            // Marcar que ya se intentó cargar los datos para que no se ejecute de nuevo.
            lastResponse = await JalsaliaService.GetGruposUbicacionesAsync("M");    

            // If the response is not valid, the list keeps its previous value, which is null here.
            if(lastResponse.IsValid)
                gruposUbicaciones = lastResponse.Data;
                
            // This is set only after the await returns. The check also requires firstRender, so
            // later renders never start the load again.
            _loaded = true;

            // Volver a renderizar el componente con los datos cargados.
            StateHasChanged();
        }
    }
    }
}
#pragma warning restore 1591
