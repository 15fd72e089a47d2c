/*
 * Renders a busy indicator: a circular or linear Radzen progress bar stacked above either the
 * caller's text or two fixed fallback lines. The public methods let a parent that holds a
 * component reference change the text, progress, mode and value display after render. Each method
 * stores the new value and then requests a re-render. Only Refresh goes through InvokeAsync, so it
 * is the one meant to be called from background work. The others call StateHasChanged directly and
 * belong on the renderer's context.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.UI.Blazor.Components;

public class ProcesandoComp : ComponentBase
{
    [Parameter] public string Texto { get; set; }
    [Parameter] public bool Circular { get; set; } = true;
    [Parameter] public ProgressBarMode Mode { get; set; } = ProgressBarMode.Indeterminate;
    [Parameter] public bool ShowValue { get; set; }

    /// <summary>
    /// Not a parameter, so only Refresh changes it; until then every bar shows 0.
    /// </summary>
    private double Progreso { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenStack>(0);
        builder.AddComponentParameter(1, "AlignItems", AlignItems.Center);
        builder.AddComponentParameter(2, "Gap", "0rem;");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            // Both branches pass the same Mode, ShowValue and Progreso, so only the bar's shape
            // differs. Their separate sequence numbers make a change of Circular replace the bar
            // rather than update it.
            if (Circular)
            {
                content.OpenComponent<RadzenProgressBarCircular>(4);
                content.AddComponentParameter(5, "Mode", Mode);
                content.AddComponentParameter(6, "ShowValue", ShowValue);
                content.AddComponentParameter(7, "Value", Progreso);
                content.CloseComponent();
            }
            else
            {
                content.OpenComponent<RadzenProgressBar>(8);
                content.AddComponentParameter(9, "Mode", Mode);
                content.AddComponentParameter(10, "ShowValue", ShowValue);
                content.AddComponentParameter(11, "Value", Progreso);
                content.CloseComponent();
            }

            // When Texto has content it is shown alone; otherwise the two fixed lines below take
            // its place.
            if (!Texto.IsNullOrEmptyOrWhiteSpace())
            {
                content.OpenComponent<RadzenText>(12);
                content.AddComponentParameter(13, "Text", Texto);
                content.CloseComponent();
            }
            else
            {
                content.OpenComponent<RadzenText>(14);
                content.AddComponentParameter(15, "Text", "El tiempo de Dios es perfecto");
                content.CloseComponent();
                // Keeps whitespace between the two fallback text blocks.
                content.AddMarkupContent(16, "\r\n        ");
                content.OpenComponent<RadzenText>(17);
                content.AddComponentParameter(18, "Text", "Espera un momento");
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    // Método que se llama cuando cambian los parámetros
    protected override void OnParametersSet()
    {
    }

    // Método para cambiar el texto desde fuera
    public void CambiarTexto(string texto)
    {
        // If the parent later re-renders and passes Texto, that value replaces the one set here;
        // SetMode and SetShowValue behave the same way.
        Texto = texto;
        StateHasChanged();
    }

    // Método para refrescar el progreso
    public void Refresh(double progreso)
    {
        // Ejecutar en el contexto de sincronización de Blazor
        InvokeAsync(() =>
        {
            // Runs inside InvokeAsync so progress reported from another thread is applied on the
            // renderer's context. The returned task is not awaited, so Refresh can return before
            // Progreso changes.
            Progreso = progreso;
            StateHasChanged();
        });
    }

    // Método para establecer el modo
    public void SetMode(ProgressBarMode mode)
    {
        Mode = mode;
        StateHasChanged();
    }

    // Método para mostrar/ocultar el valor
    public void SetShowValue(bool showValue)
    {
        ShowValue = showValue;
        StateHasChanged();
    }
}
