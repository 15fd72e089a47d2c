/*
 * Routable Blazor page that loads the type "M" locations from the injected service after its first
 * render and shows a loading indicator until that attempt ends. In the default mode, a numeric
 * calculator filters the loaded tables by name as its value changes, and each match is rendered
 * through UbicacionComp. A subscription to location-change notifications replaces the matching
 * table in the full list and reapplies the filter; Dispose releases that subscription. Lista mode
 * shows only an informational alert, and the validation result of the last load is rendered below
 * in every state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.UI.Blazor.Components;
using EvvaRex.UI.Blazor.Components.Abh;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Pages
{
    [Route("/ubicacionselector")]
    public class UbicacionSelector : ComponentBase, IDisposable
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
            {
                if (loading)
                {
                    content.OpenComponent<ProcesandoComp>(2);
                    content.AddComponentParameter(3, "Texto", "Cargando mesas...");
                    content.CloseComponent();
                }
                else
                {
                    // Calculator and table list render only when Mode holds the enum's default
                    // value.
                    if (Mode == default(UbicacionSelectorMode))
                    {
                        content.OpenElement(4, "div");
                        content.AddAttribute(5, "style", "display:flex; justify-content:center;");
                        content.OpenComponent<CalculatorComp>(6);
                        content.AddComponentParameter(7, "NumericOnly", true);
                        content.AddComponentParameter(8, "OnResult", EventCallback.Factory.Create<string>(this, MesaSeleccionada));
                        // Every calculator value change goes through CalcValueChanged, which
                        // recomputes mesasFiltradas.
                        content.AddComponentParameter(9, "OnValueChanged", EventCallback.Factory.Create<string>(this, CalcValueChanged));
                        content.AddComponentParameter(10, "Style", "max-width:250px;");
                        content.AddComponentParameter(11, "ButtonStyle", "width:100%;height:40px;font-size:14px;");
                        content.CloseComponent();
                        content.CloseElement();

                        content.OpenComponent<RadzenDataList<Modelos.Shared.Transaccional.Merlin_BR_Mesas>>(13);
                        // Stays null until a load succeeds, so the list has no data after a failed
                        // or invalid response.
                        content.AddComponentParameter(14, "Data", mesasFiltradas);
                        content.AddAttribute(15, "Template", (RenderFragment<Modelos.Shared.Transaccional.Merlin_BR_Mesas>)(mesa => item =>
                        {
                            item.OpenComponent<UbicacionComp>(16);
                            item.AddComponentParameter(17, "Ubicacion", mesa);
                            item.AddComponentParameter(18, "AllowToDetailNavigation", true);
                            item.CloseComponent();
                        }));
                        content.CloseComponent();
                    }

                    if (Mode == UbicacionSelectorMode.Lista)
                    {
                        content.OpenComponent<RadzenAlert>(19);
                        content.AddComponentParameter(20, "Severity", "AlertSeverity.Info");
                        content.AddComponentParameter(21, "Style", "margin-bottom: 1rem;");
                        content.AddAttribute(22, "ChildContent", (RenderFragment)(alert =>
                        {
                            alert.AddContent(23, ":( Lo siento mucho aún no puedo ayudarte con esto, pero estamos trabajando muy duro para tenerlo listo para ti lo antes posible :)");
                        }));
                        content.CloseComponent();
                    }
                }

                content.OpenComponent<ValidationResultComp>(24);
                content.AddComponentParameter(25, "Component", Fields.TodosLosCampos);
                // Before the first load finishes, lastResponse is still null, so the validation
                // component receives null.
                content.AddComponentParameter(26, "ValidableObject", (IValidable)lastResponse);
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        [Parameter]
        public UbicacionSelectorMode Mode { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Loading runs once, after the first render, so that render shows the ProcesandoComp
            // indicator.
            if (firstRender)
            {
                try
                {

                    lastResponse = await AbhService.GetUbicacionesAsync(tipo: "M");

                    // On an invalid response both lists stay null, but the response is kept so its
                    // validation result can be shown.
                    if (lastResponse.IsValid)
                    {
                        todasLasMesas = lastResponse.Data;
                        mesasFiltradas = todasLasMesas;
                    }
                }
                catch (Exception err)
                {
                    // Any exception becomes an invalid response so the validation component gets
                    // an object; the exception details are not kept.
                    lastResponse = new AppServicesResponse<List<Modelos.Shared.Transaccional.Merlin_BR_Mesas>>()
                    {
                        IsValid = false
                    };
                }

                // Registered whether or not the load succeeded; the handle is stored so Dispose
                // can end it.
                _ubicacionLockedSubscription = AbhService.WatchUbicacionChanged().Subscribe(mesa =>
                {
                    // If loading failed, todasLasMesas is null, the lookup yields null and the
                    // notification only triggers a re-render.
                    var mesaToUpdate = todasLasMesas?.FirstOrDefault(m => m.IntIdMesa == mesa.IntIdMesa);
                    if (mesaToUpdate != null)
                    {
                        var index = todasLasMesas.IndexOf(mesaToUpdate);
                        todasLasMesas[index] = mesa;
                        // A reference comparison detects an unfiltered view and passes "0" to keep
                        // it. Otherwise an empty string is passed, and since every name contains
                        // "", a new list of all tables is built, so a typed filter such as "12" is
                        // dropped after any update.
                        CalcValueChanged(mesasFiltradas == todasLasMesas ? "0" : string.Empty);
                    }
                    // The notification may arrive outside the renderer's context, so the re-render
                    // is dispatched through InvokeAsync.
                    InvokeAsync(StateHasChanged);
                });

                // Cleared after the load attempt whether it succeeded, failed or threw.
                loading = false;
                StateHasChanged();
            }
        }

        private void MesaSeleccionada(string mesa)
        {
        }

        public void Dispose()
        {
            // Null-conditional because the page can be disposed before the first render has
            // subscribed.
            _ubicacionLockedSubscription?.Dispose();
        }

        private List<Modelos.Shared.Transaccional.Merlin_BR_Mesas>? todasLasMesas;
        private List<Modelos.Shared.Transaccional.Merlin_BR_Mesas>? mesasFiltradas;
        private AppServicesResponse<List<Modelos.Shared.Transaccional.Merlin_BR_Mesas>> lastResponse;
        private IDisposable? _ubicacionLockedSubscription;

        private void CalcValueChanged(string valor)
        {

            if (valor == "0")
            {
                // Reuses the same list instance, which the reference check in the change handler
                // depends on.
                mesasFiltradas = todasLasMesas;
            }
            else
            {
                // Case-sensitive substring match, so "12" keeps names like "Mesa 12" and "Mesa
                // 112"; with no loaded tables the result stays null.
                mesasFiltradas = todasLasMesas?.Where(x => x.StrNombreMesa.Contains(valor)).ToList();
            }

            InvokeAsync(StateHasChanged);
        }

        [Inject]
        private IAbhService AbhService { get; set; } = default!;

        private bool loading = true;

    }
}
