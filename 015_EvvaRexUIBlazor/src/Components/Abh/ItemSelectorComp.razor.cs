/*
 * Renders a concept picker. Until the first render completes it shows a ProcesandoComp
 * placeholder; after that it shows an on-screen keyboard above a wrapped data list of catalog
 * concepts. Text typed on the keyboard is stored in kbText and passed to RefreshFilteredItems,
 * which asks the injected catalog service for matches and picks the query by TagId first, then by
 * Tag. Picking an item or pressing the keyboard's back button is reported through OnSelected or
 * OnCancel, and the component keeps no selection of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Abh;

public class ItemSelectorComp : ComponentBase
{
    /// <summary>
    /// Current keyboard text. It is null until the keyboard first reports a change, and that null
    /// is what the first catalog queries receive; after that, KbChanged keeps it non-null.
    /// </summary>
    private string kbText;
    private List<Merlin_vw_BR_ConceptosFacturacion> filteredItems = new();
    /// <summary>
    /// True only until the first render has finished, because OnAfterRenderAsync clears it.
    /// </summary>
    private bool loading = true;

    [Parameter]
    public EvvaRexTags Tag { get; set; } = EvvaRexTags.todos;

    [Parameter] public EventCallback<Merlin_vw_BR_ConceptosFacturacion> OnSelected { get; set; }
    [Parameter] public EventCallback OnCancel { get; set; }

    /// <summary>
    /// When set, this takes precedence over Tag in RefreshFilteredItems, so a caller that passes
    /// both gets the TagId query.
    /// </summary>
    [Parameter] public int? TagId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While loading, nothing else is built, so the keyboard and the list first appear on the
        // render that OnAfterRenderAsync requests.
        if (loading)
        {
            builder.OpenComponent<ProcesandoComp>(0);
            builder.AddComponentParameter(1, "Texto", "Hola Mundo");
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "abh-keyboard-host");
        builder.AddAttribute(4, "style", "width:100%;min-width:0;box-sizing:border-box;");
        builder.OpenComponent<KeyBoardComp>(5);
        builder.AddComponentParameter(6, "Layout", KeyBoardComp.KeyboardLayout.Spanish);
        builder.AddComponentParameter(7, "ShowTextBox", true);
        builder.AddComponentParameter(8, "Value", kbText);
        // The keyboard receives kbText as its Value and reports each edit to KbChanged, which runs
        // the catalog query again before re-rendering.
        builder.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<string>(this, KbChanged));
        builder.AddComponentParameter(10, "SecondaryButtonIcon", "arrow_back");
        builder.AddComponentParameter(11, "SecondaryButtonStyle", UiNavigation.BackButtonStyle);
        builder.AddComponentParameter(12, "OnSecondaryButtonClick", EventCallback.Factory.Create(this, HandleCancelAsync));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<RadzenStack>(14);
        builder.AddComponentParameter(15, "Gap", "-0.5rem");
        builder.AddComponentParameter(16, "Style", "width:100%;min-width:0;box-sizing:border-box;");
        builder.AddAttribute(17, "ChildContent", (RenderFragment)(listBuilder =>
        {
            listBuilder.OpenComponent<RadzenDataList<Merlin_vw_BR_ConceptosFacturacion>>(18);
            listBuilder.AddComponentParameter(19, "Data", (IEnumerable<Merlin_vw_BR_ConceptosFacturacion>)filteredItems);
            listBuilder.AddComponentParameter(20, "WrapItems", true);
            listBuilder.AddAttribute(21, "Template", (RenderFragment<Merlin_vw_BR_ConceptosFacturacion>)(item => itemBuilder =>
            {
                itemBuilder.OpenComponent<ItemComp>(22);
                itemBuilder.AddComponentParameter(23, "Item", item);
                // Each ItemComp reports its pick through Seleccionar, so a pick only raises
                // OnSelected and does not change this component's list or text.
                itemBuilder.AddComponentParameter(24, "OnSelected", EventCallback.Factory.Create<Merlin_vw_BR_ConceptosFacturacion>(this, Seleccionar));
                itemBuilder.CloseComponent();
            }));
            listBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnParametersSet()
    {
        RefreshFilteredItems();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // This block runs once, after the placeholder has rendered. The list is refreshed
            // again to pick up parameters set since OnParametersSet, and StateHasChanged is needed
            // because changing loading inside OnAfterRenderAsync does not re-render on its own.
            loading = false;
            RefreshFilteredItems();
            StateHasChanged();
        }
    }

    private void RefreshFilteredItems()
    {
        if (TagId.HasValue)
        {
            filteredItems = CatalogService.GetConceptsByTagForPicker(TagId.Value, kbText);
            return;
        }

        if (Tag == EvvaRexTags.todos)
        {
            filteredItems = CatalogService.GetConceptsByFilterText(kbText);
            return;
        }

        filteredItems = CatalogService.GetConceptsByTag((int)Tag, kbText);
    }

    private void KbChanged(string result)
    {
        // A null from the keyboard becomes an empty string, so every later query receives a
        // string.
        kbText = result ?? string.Empty;
        RefreshFilteredItems();
        StateHasChanged();
    }

    private async Task Seleccionar(Merlin_vw_BR_ConceptosFacturacion item)
    {
        if (OnSelected.HasDelegate)
        {
            await OnSelected.InvokeAsync(item) ;
        }
    }

    private async Task HandleCancelAsync()
    {
        if (OnCancel.HasDelegate)
        {
            await OnCancel.InvokeAsync();
        }
    }

    [Inject]
    private ICatalogService CatalogService { get; set; }
    [Inject]
    private IOrderService OrderService { get; set; }
}
