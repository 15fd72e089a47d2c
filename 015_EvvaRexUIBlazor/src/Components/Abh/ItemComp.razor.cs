/*
 * Shows one billing concept as a clickable card with its description, and hands the clicked item
 * to the parent through OnSelected. The first render shows ProcesandoComp. After that render, a
 * one-millisecond delay passes, loading is cleared, and a second render shows the card.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;
using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.UI.Blazor.Components.Abh;
using BlazorPro.BlazorSize;

namespace EvvaRex.UI.Blazor.Components.Abh
{
    public class ItemComp : ComponentBase
    {
        [Parameter]
        public Merlin_vw_BR_ConceptosFacturacion Item { get; set; } = null!;
        [Parameter]
        public bool Editable { get; set; }
        [Parameter]
        public EventCallback<Merlin_vw_BR_ConceptosFacturacion> OnSelected { get; set; }
        [Inject] DialogService DialogService { get; set; }
        private bool loading = true;


        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (loading)
            {
                __builder.OpenComponent<ProcesandoComp>(0);
                __builder.CloseComponent();
            }
            else
            {
                __builder.OpenComponent<global::Radzen.Blazor.RadzenCard>(1);
                // A click anywhere on the card runs Seleccionar.
                __builder.AddComponentParameter(2, "onclick", (object)(Func<Task>)Seleccionar);
                __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::Radzen.Blazor.RadzenRow>(4);
                    __builder2.AddComponentParameter(5, "Gap", (object)"0.2rem");
                    __builder2.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        __builder3.OpenComponent<global::Radzen.Blazor.RadzenText>(7);
                        __builder3.AddComponentParameter(8, "Text", (object)Item.StrDescripcionConcepto);
                        __builder3.AddComponentParameter(9, "TextStyle", (object)global::Radzen.Blazor.TextStyle.Body1);
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Only the first render starts the switch, so later renders do not delay again.
            if (firstRender)
            {
                await Task.Delay(1);
                this.loading = false;
                StateHasChanged();
            }
        }
        /// <summary>
        /// With no handler, clicking has no effect; otherwise the parent receives this card's Item.
        /// </summary>
        private async Task Seleccionar()
        {
            if (OnSelected.HasDelegate)
            {
                await OnSelected.InvokeAsync(Item);
            }
        }
    }
}
