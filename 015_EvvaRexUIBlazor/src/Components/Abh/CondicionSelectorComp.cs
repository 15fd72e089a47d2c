/*
 * Lets the user search, pick, add, rename and remove conditions for the order detail held by the
 * order service, typing through an on-screen Spanish keyboard. After the first render it makes
 * sure the catalog is loaded, reads the detail's condition group and fills the picker list,
 * showing a busy indicator until then. Each event handler ends by rebuilding pickerItems from the
 * catalog, filtered by group, the detail's concept, the search text and the ids already attached
 * to the detail, and then asks for a re-render. A new condition is saved through the order
 * service, cached in the catalog and then linked to the detail, in that order.
 */
namespace EvvaRex.UI.Blazor.Components.Abh;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Components;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

public class CondicionSelectorComp: ComponentBase
{
    [Inject]
    private VldHelperService VldHelperService { get; set; } = default!;
    [Inject]
    private IOrderService OrderService { get; set; } = default!;
    [Inject]
    private ICatalogService CatalogService { get; set; } = default!;

    /// <summary>
    /// Raised by the keyboard's back button through HandleCancelAsync; when the parent binds no
    /// handler, the button does nothing.
    /// </summary>
    [Parameter]
    public EventCallback OnCancel { get; set; }

    /// <summary>
    /// Items currently drawn as CondicionComp chips; this class reassigns the list in
    /// RefreshPickerItems rather than editing it.
    /// </summary>
    private List<Merlin_BR_Condiciones_Item> pickerItems = new();
    private string searchText = string.Empty;
    /// <summary>
    /// Stays true until the first-render load finishes, and while it is true BuildRenderTree draws
    /// only the busy indicator.
    /// </summary>
    private bool loading = true;
    /// <summary>
    /// Condition group of the current detail, read once on the first render and not re-read; null
    /// leaves the picker empty and blocks adding.
    /// </summary>
    private int? grupoId;

    /// <summary>
    /// Loading runs after the first render so the busy indicator appears first; the explicit
    /// StateHasChanged is needed because OnAfterRenderAsync does not trigger another render by
    /// itself.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await CatalogService.EnsureLoadedAsync();
            grupoId = OrderService.CurrentDetail?.IntIdGrupoCondiciones;
            RefreshPickerItems();
            loading = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// With no detail or no group the list is emptied; otherwise the catalog filters by group, the
    /// detail's NumIdConcepto, the current search text and the set of ids already on the detail.
    /// </summary>
    private void RefreshPickerItems()
    {
        var detail = OrderService.CurrentDetail;
        if (detail == null || grupoId == null)
        {
            pickerItems = new List<Merlin_BR_Condiciones_Item>();
            return;
        }

        var selectedIds = GetSelectedCondicionIds();
        pickerItems = CatalogService.GetCondicionesForPicker(grupoId.Value, detail.NumIdConcepto, searchText, selectedIds);
    }

    /// <summary>
    /// Empty set when the detail or its Condiciones list is null, so every item then shows as
    /// unselected.
    /// </summary>
    private HashSet<int> GetSelectedCondicionIds() =>
        OrderService.CurrentDetail?.Condiciones?.Select(c => c.IntIdCondicion).ToHashSet() ?? new HashSet<int>();

    private bool IsSelectedOnDetail(Merlin_BR_Condiciones_Item condicion) =>
        GetSelectedCondicionIds().Contains(condicion.IntIdCondicion);

    /// <summary>
    /// A null value from the keyboard becomes an empty string, so the catalog filter and the
    /// add-button check always get a string.
    /// </summary>
    private void OnSearchChanged(string value)
    {
        searchText = value ?? string.Empty;
        RefreshPickerItems();
        StateHasChanged();
    }

    /// <summary>
    /// Selection lives on the detail's Condiciones, so re-reading it after a toggle updates both
    /// the list and each chip's IsSelected flag.
    /// </summary>
    private void OnCondicionToggled()
    {
        RefreshPickerItems();
        StateHasChanged();
    }

    /// <summary>
    /// Here only the catalog cache is changed before the list is rebuilt; InvokeAsync runs
    /// StateHasChanged on the renderer's context.
    /// </summary>
    private async Task EliminarCondicionAsync(Merlin_BR_Condiciones_Item condicion)
    {
        CatalogService.RemoveCondicionFromCache(condicion);
        RefreshPickerItems();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// The new text is written into the item before saving so the service receives it; a null or
    /// invalid result restores StrCondicionOriginal and reports either the result or, when it is
    /// null, the item itself.
    /// </summary>
    private async Task ActualizarTextoCondicion(Merlin_BR_Condiciones_Item condicion, string nuevoTexto)
    {
        condicion.StrCondicion = nuevoTexto;
        var result = await OrderService.UpdateCondicionAsync(condicion);
        if (result == null || !result.IsValid)
        {
            condicion.StrCondicion = condicion.StrCondicionOriginal;
            VldHelperService.NotificarError(result ?? (EvvaRex.Modelos.Shared.Base.IValidable)condicion);
        }
    }

    private async Task AgregarNuevaCondicionAsync()
    {
        // Adding needs non-blank search text, a current detail and a group; for example, a search
        // of "  sin sal " passes and is saved trimmed as "sin sal".
        if (string.IsNullOrWhiteSpace(searchText) || OrderService.CurrentDetail == null || grupoId == null)
        {
            return;
        }

        var nueva = new Merlin_BR_Condiciones_Item
        {
            IntIdGrupoCondiciones = grupoId.Value,
            StrCondicion = searchText.Trim()
        };

        var result = await OrderService.AddCondicionAsync(nueva);
        if (result == null || !result.IsValid)
        {
            VldHelperService.NotificarError(result ?? (EvvaRex.Modelos.Shared.Base.IValidable)nueva);
            return;
        }

        // The item is cached before the list is rebuilt so the new condition can appear, and the
        // link uses the id returned by the service rather than anything on nueva.
        CatalogService.AddCondicionToCache(result);

        var relacion = new Merlin_BR_Condiciones_x_Pedido
        {
            StrIdDocumento = OrderService.CurrentDetail.StrIdDocumento,
            NumIdTransaccion = OrderService.CurrentDetail.NumIdTransaccion,
            IntIdCondicion = result.IntIdCondicion
        };
        await OrderService.AddCondicionToDetalleAsync(relacion);

        // The search is cleared before the rebuild, so the picker goes back to the unfiltered list
        // for the group.
        searchText = string.Empty;
        RefreshPickerItems();
        StateHasChanged();
    }

    private async Task HandleCancelAsync()
    {
        if (OnCancel.HasDelegate)
        {
            await OnCancel.InvokeAsync();
        }
    }

    /// <summary>
    /// Sequence numbers are fixed constants that Blazor's diffing relies on, so each must stay
    /// unique and unchanged when the markup is edited.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (loading)
        {
            __builder.OpenComponent<global::EvvaRex.UI.Blazor.Components.ProcesandoComp>(0);
            __builder.AddComponentParameter(1, "Texto", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Condiciones/Comentarios"));
            __builder.CloseComponent();
            return;
        }

        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "abh-keyboard-host");
        __builder.AddAttribute(4, "style", "width:100%;min-width:0;box-sizing:border-box;");
        __builder.OpenComponent<KeyBoardComp>(5);
        __builder.AddComponentParameter(6, "Layout", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::EvvaRex.UI.Blazor.Components.KeyBoardComp.KeyboardLayout>(global::EvvaRex.UI.Blazor.Components.KeyBoardComp.KeyboardLayout.Spanish));
        __builder.AddComponentParameter(7, "ShowTextBox", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
        __builder.AddComponentParameter(8, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(searchText));
        __builder.AddComponentParameter(9, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, OnSearchChanged)));
        __builder.AddComponentParameter(10, "PrimaryButtonIcon", "add");
        __builder.AddComponentParameter(11, "PrimaryButtonStyle", (object)global::Radzen.ButtonStyle.Success);
        // Add is enabled only when the text is non-blank and nothing matches it: typing "sal" with
        // one match disables it, while a search with zero matches enables it.
        __builder.AddComponentParameter(12, "PrimaryButtonDisabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(string.IsNullOrWhiteSpace(searchText) || pickerItems.Any()));
        __builder.AddComponentParameter(13, "OnPrimaryButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, AgregarNuevaCondicionAsync)));
        __builder.AddComponentParameter(14, "SecondaryButtonIcon", "arrow_back");
        __builder.AddComponentParameter(15, "SecondaryButtonStyle", UiNavigation.BackButtonStyle);
        __builder.AddComponentParameter(16, "OnSecondaryButtonClick", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, HandleCancelAsync)));
        __builder.AddComponentParameter(17, "InputRow", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::EvvaRex.UI.Blazor.Components.InputRowPosition>(global::EvvaRex.UI.Blazor.Components.InputRowPosition.Bottom));
        __builder.AddAttribute(18, "TitleContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<global::Radzen.Blazor.RadzenText>(19);
            __builder2.AddComponentParameter(20, "TextStyle", (object)global::Radzen.Blazor.TextStyle.Subtitle2);
            __builder2.AddComponentParameter(21, "Text", "Nueva condición");
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(22, "\r\n    ");
        __builder.OpenComponent<RadzenStack>(23);
        __builder.AddComponentParameter(24, "Gap", "0.75rem");
        __builder.AddComponentParameter(25, "Style", "width:100%;min-width:0;box-sizing:border-box;margin-top:0.5rem;");
        __builder.AddAttribute(26, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            // When no items match, the outer stack renders with no content.
            if (pickerItems.Any())
            {
                __builder2.OpenComponent<RadzenStack>(27);
                __builder2.AddComponentParameter(28, "Orientation", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Orientation>(global::Radzen.Orientation.Horizontal));
                __builder2.AddComponentParameter(29, "Wrap", (object)global::Radzen.FlexWrap.Wrap);
                __builder2.AddComponentParameter(30, "Gap", "0.5rem");
                __builder2.AddAttribute(31, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
                {
                    foreach (var condicion in pickerItems)
                    {
                        __builder3.OpenComponent<CondicionComp>(32);
                        __builder3.AddComponentParameter(33, "Condicion", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Condiciones_Item>(condicion));
                        __builder3.AddComponentParameter(34, "IsSelected", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(IsSelectedOnDetail(condicion)));
                        __builder3.AddComponentParameter(35, "OnToggled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, OnCondicionToggled)));
                        __builder3.AddComponentParameter(36, "OnDeleted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Condiciones_Item>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Condiciones_Item>(this, EliminarCondicionAsync)));
                        // Each foreach iteration has its own condicion variable, so every chip's
                        // text callback updates its own item.
                        __builder3.AddComponentParameter(37, "OnTextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, (string text) => ActualizarTextoCondicion(condicion, text))));
                        __builder3.CloseComponent();
                    }
                }
                ));
                __builder2.CloseComponent();
            }
        }
        ));
        __builder.CloseComponent();
    }
}
