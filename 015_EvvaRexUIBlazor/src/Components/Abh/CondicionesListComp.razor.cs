/*
 * Renders a read-only list of the conditions attached to an order, taken from the Condiciones
 * parameter. The first render shows only ProcesandoComp. OnAfterRender then clears the loading
 * flag and requests a second render, which draws a header and one CondicionComp per entry in list
 * mode, or nothing when the list is null or empty.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.Transaccional;
using Radzen;
using Radzen.Blazor;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.UI.Blazor.Components.Abh
{
    public class CondicionesListComp : ComponentBase
    {
        /// <summary>
        /// Only each entry's Merlin_BR_Condiciones_Item reaches the child; the entry itself is not
        /// passed on.
        /// </summary>
        [Parameter]
        public List<Merlin_BR_Condiciones_x_Pedido>? Condiciones { get; set; }
        /// <summary>
        /// Only the first render sees true; the flag never returns to true, even when Condiciones
        /// changes.
        /// </summary>
        private bool loading = true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (loading)
            {
                builder.OpenComponent<ProcesandoComp>(0);
                builder.CloseComponent();
                return;
            }

            // A null or empty list renders nothing, not even the header.
            if (Condiciones is null || !Condiciones.Any()) return;

            builder.OpenComponent<RadzenStack>(1);
            builder.AddComponentParameter(2, "Gap", "0rem");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<RadzenStack>(4);
                stackBuilder.AddComponentParameter(5, "Orientation", Orientation.Horizontal);
                stackBuilder.AddComponentParameter(6, "AlignItems", AlignItems.Center);
                stackBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.OpenComponent<RadzenIcon>(8);
                    titleBuilder.AddComponentParameter(9, "Icon", "approval_delegation");
                    titleBuilder.AddComponentParameter(10, "IconStyle", (IconStyle?)IconStyle.Success);
                    titleBuilder.CloseComponent();
                    titleBuilder.OpenComponent<RadzenText>(12);
                    titleBuilder.AddComponentParameter(13, "TextStyle", TextStyle.Caption);
                    titleBuilder.AddAttribute(14, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.OpenElement(15, "strong");
                        textBuilder.AddAttribute(16, "style", "margin:0.5rem;");
                        textBuilder.AddContent(17, "Condiciones/Comentarios");
                        textBuilder.CloseElement();
                    }));
                    titleBuilder.CloseComponent();
                }));
                stackBuilder.CloseComponent();

                stackBuilder.OpenComponent<RadzenStack>(19);
                stackBuilder.AddComponentParameter(20, "Orientation", Orientation.Horizontal);
                stackBuilder.AddComponentParameter(21, "Wrap", FlexWrap.Wrap);
                stackBuilder.AddComponentParameter(22, "Gap", "0.5rem");
                stackBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    foreach (var c in Condiciones)
                    {
                        // No callbacks are passed, so the children cannot report toggles, deletes
                        // or text edits back here; sequence numbers 24 to 26 repeat for every
                        // entry, as the diff expects.
                        listBuilder.OpenComponent<CondicionComp>(24);
                        listBuilder.AddComponentParameter(25, "Condicion", c.Merlin_BR_Condiciones_Item);
                        listBuilder.AddComponentParameter(26, "ShowAsListMode", true);
                        listBuilder.CloseComponent();
                    }
                }));
                stackBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The second render has to be requested because changing the flag alone does not
        /// re-render; later parameter changes re-render through the normal ComponentBase cycle.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            if (firstRender)
            {
                loading = false;
                StateHasChanged();
            }
        }
    }
}
