/*
 * Shows an IValidable object's EstadoValidar.ListaInconsistencias as small alerts, either all of
 * them or only those for one field. OnParametersSet, and RefreshMessages for callers holding a
 * reference, rebuild a private ObservableCollection. Its CollectionChanged handler, attached once
 * in OnInitialized, queues a re-render on each change. BuildRenderTree maps each message's Tipo to
 * an alert style, and renders nothing while ValidableObject or Component is null.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;
using System.Collections.ObjectModel;

namespace EvvaRex.UI.Blazor.Components;

public class ValidationResultComp : ComponentBase
{
    // Colección observable propia
    private ObservableCollection<InfoEstado> Messages { get; set; } = new();

    [Parameter] public string Component { get; set; }
    [Parameter] public IValidable ValidableObject { get; set; }

    // Propiedad que controla el comportamiento
    [Parameter] public bool ShowAllMessages { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (ValidableObject is null || Component is null)
            return;

        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "Gap", "0.1rem");
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
        {
            foreach (var item in Messages)
            {
                // Error gives an outlined danger alert with a warning icon, Excepcion a flat
                // danger alert with an error icon, and any other Tipo an outlined info alert.
                switch (item.Tipo)
                {
                    case TipoInconsistencia.Error:
                        // The starting numbers 3, 13 and 23 keep the branches' ranges apart: 3–12,
                        // 13–22 and 23–32.
                        AddAlert(content, 3, Variant.Outlined, AlertStyle.Danger, "warning", item.Descripcion);
                        break;
                    case TipoInconsistencia.Excepcion:
                        AddAlert(content, 13, Variant.Flat, AlertStyle.Danger, "error", item.Descripcion);
                        break;
                    default:
                        AddAlert(content, 23, Variant.Outlined, AlertStyle.Info, "info", item.Descripcion);
                        break;
                }
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses ten consecutive sequence numbers from sequence, so callers must space their starting
    /// values at least ten apart.
    /// </summary>
    private static void AddAlert(RenderTreeBuilder builder, int sequence, Variant variant, AlertStyle alertStyle, string icon, string text)
    {
        builder.OpenComponent<RadzenAlert>(sequence);
        builder.AddComponentParameter(sequence + 1, "Variant", variant);
        builder.AddComponentParameter(sequence + 2, "AlertStyle", alertStyle);
        builder.AddComponentParameter(sequence + 3, "Shade", Shade.Dark);
        builder.AddComponentParameter(sequence + 4, "Size", AlertSize.ExtraSmall);
        builder.AddComponentParameter(sequence + 5, "AllowClose", false);
        builder.AddComponentParameter(sequence + 6, "Icon", icon);
        builder.AddComponentParameter(sequence + 7, "Style", "font-size:0.7rem");
        builder.AddComponentParameter(sequence + 8, "ChildContent", (RenderFragment)(inner =>
        {
            // The text is added as plain content, so Blazor encodes any markup in Descripcion
            // instead of rendering it.
            inner.AddContent(sequence + 9, text);
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // InvokeAsync routes each change onto the renderer's context. Clear and each Add all raise
        // the event, and Blazor batches the queued renders.
        Messages.CollectionChanged += (sender, args) =>
        {
            InvokeAsync(StateHasChanged);
        };
    }

    protected override void OnParametersSet()
    {
        UpdateMessages();
    }

    private void UpdateMessages()
    {
        // Clearing first keeps repeated calls from duplicating items. With no ValidableObject the
        // list simply ends up empty.
        Messages.Clear();

        if (ValidableObject is not null)
        {
            // For example, Component "Nombre" with ShowAllMessages false keeps only items whose
            // FieldName equals "Nombre" exactly, because == is ordinal and case-sensitive.
            var items =
                Component.IsNullOrEmptyOrWhiteSpace()
                ||
                Component == Fields.TodosLosCampos
                ||
                ShowAllMessages
                    ? ValidableObject.EstadoValidar.ListaInconsistencias.ToList()
                    : ValidableObject.EstadoValidar.ListaInconsistencias
                        .Where(x => x.FieldName == Component)
                        .ToList();

            foreach (var item in items)
                Messages.Add(item);
        }
    }

    /// <summary>
    /// Needed when the same validable object gains new inconsistencies without any parameter
    /// change, since OnParametersSet runs only when the parent re-renders.
    /// </summary>
    public void RefreshMessages()
    {
        UpdateMessages();
    }
}
