/*
 * Shows a danger card of print failures taken from the injected print service's
 * ComandaPrintAlerts: a header with the alert count, then one row per alert with a short failure
 * summary and a reprint button. The card appears only when that list has entries, while the style
 * block is emitted on every render. The component subscribes to the service's OnChange in
 * OnInitialized and redraws through InvokeAsync(StateHasChanged); Dispose removes that handler.
 * Row text flows from FormatFailureSummary through SimplifyMessage to TrimLength, which caps each
 * message at 72 characters.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components;

public class CriticalIssuesBanner : ComponentBase, IDisposable
{
    /// <summary>
    /// Set by the framework's injection before OnInitialized runs, so it is non-null when used in
    /// rendering and event handlers.
    /// </summary>
    [Inject] private IComandaPrintService ComandaPrintService { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With an empty list nothing but the style block is rendered.
        if (ComandaPrintService.ComandaPrintAlerts.Count > 0)
        {
            builder.OpenComponent<RadzenCard>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(card =>
            {
                card.OpenComponent<RadzenStack>(2);
                card.AddComponentParameter(3, "Orientation", Orientation.Horizontal);
                card.AddComponentParameter(4, "AlignItems", AlignItems.Center);
                card.AddComponentParameter(5, "Gap", "0.4rem");
                card.AddComponentParameter(6, "Wrap", FlexWrap.Wrap);
                card.AddComponentParameter(7, "Style", "min-width:0;max-width:100%;");
                card.AddAttribute(8, "ChildContent", (RenderFragment)(header =>
                {
                    header.OpenComponent<RadzenIcon>(9);
                    header.AddComponentParameter(10, "Icon", "warning");
                    header.AddComponentParameter(11, "IconStyle", (IconStyle?)IconStyle.Danger);
                    header.AddComponentParameter(12, "Style", "flex-shrink:0;");
                    header.CloseComponent();

                    header.OpenComponent<RadzenText>(14);
                    header.AddComponentParameter(15, "TextStyle", TextStyle.Body2);
                    header.AddComponentParameter(16, "Style", "margin:0;font-weight:600;min-width:0;");
                    header.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddContent(18, "Fallos al imprimir comandas")));
                    header.CloseComponent();

                    header.OpenComponent<RadzenBadge>(20);
                    header.AddComponentParameter(21, "BadgeStyle", BadgeStyle.Danger);
                    // The badge shows the number of alerts, matching the number of rows rendered
                    // below.
                    header.AddComponentParameter(22, "Text", ComandaPrintService.ComandaPrintAlerts.Count.ToString());
                    header.AddComponentParameter(23, "Style", "flex-shrink:0;");
                    header.CloseComponent();
                }));
                card.CloseComponent();

                card.OpenComponent<RadzenStack>(25);
                card.AddComponentParameter(26, "Gap", "0rem;");
                card.AddAttribute(27, "ChildContent", (RenderFragment)(list =>
                {
                    foreach (var alert in ComandaPrintService.ComandaPrintAlerts)
                    {
                        list.OpenElement(28, "div");
                        list.AddAttribute(29, "class", "grid2Col");

                        list.OpenElement(30, "div");
                        list.AddAttribute(31, "class", "col-left");
                        list.OpenComponent<RadzenAlert>(32);
                        list.AddComponentParameter(33, "Icon", "print");
                        list.AddComponentParameter(34, "Text", FormatFailureSummary(alert));
                        list.AddComponentParameter(35, "AllowClose", false);
                        list.AddComponentParameter(36, "AlertStyle", AlertStyle.Danger);
                        list.CloseComponent();
                        list.CloseElement();

                        list.OpenElement(38, "div");
                        list.AddAttribute(39, "class", "col-right");
                        list.OpenComponent<RadzenButton>(40);
                        list.AddComponentParameter(41, "Icon", "print");
                        list.AddComponentParameter(42, "Size", ButtonSize.Large);
                        // The alert is captured per loop iteration, so each button reprints its
                        // own row's alert.
                        list.AddComponentParameter(43, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ReprintAsync(alert)));
                        list.AddComponentParameter(44, "ButtonStyle", ButtonStyle.Info);
                        // Disabled while the service reports that document as printing.
                        // GetPrintDisabledHint asks the service the same question separately to
                        // build the title.
                        list.AddComponentParameter(45, "Disabled", ComandaPrintService.IsPrinting(alert.StrIdDocumento));
                        list.AddComponentParameter(46, "title", GetPrintDisabledHint(alert.StrIdDocumento));
                        list.CloseComponent();
                        list.CloseElement();

                        list.CloseElement();
                    }
                }));
                card.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // Added outside the if with its own sequence number, so it is present whether or not the
        // card is shown.
        builder.AddMarkupContent(47, """
            <style>
                /* Layout only — colors come from Radzen theme utility classes */
                .critical-issues-strip {
                    overflow: hidden;
                    border-bottom: 1px solid var(--rz-danger);
                }

                .critical-issues-strip__items {
                    box-sizing: border-box;
                }

                .critical-issues-item {
                    min-width: 0;
                    max-width: 100%;
                    box-sizing: border-box;
                    margin: 0 !important;
                }

                    .critical-issues-item ::deep .rz-alert-content {
                        min-width: 0;
                        max-width: 100%;
                        overflow-wrap: anywhere;
                        word-break: break-word;
                    }

                @media (max-width: 640px) {
                    .critical-issues-strip {
                        padding-left: 0.5rem !important;
                        padding-right: 0.5rem !important;
                    }
                }
            </style>
            """);
    }

    protected override void OnInitialized()
    {
        // Paired with the removal in Dispose; without it the service would keep calling into a
        // disposed component.
        ComandaPrintService.OnChange += HandleComandaPrintChanged;
    }

    private void HandleComandaPrintChanged()
    {
        // OnChange may be raised outside the renderer's context, so StateHasChanged is dispatched
        // through InvokeAsync. The returned task is discarded.
        _ = InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// No explicit StateHasChanged here: the Click EventCallback is created with this component as
    /// receiver, so Blazor re-renders it after the task completes.
    /// </summary>
    private async Task ReprintAsync(ComandaPrintAlert alert)
    {
        await ComandaPrintService.ReprintFailedCensAsync(alert);
    }

    /// <summary>
    /// Returns null when the document is not printing. Otherwise it returns "Imprimiendo: " plus
    /// the name from GetPrintingBy, or "Imprimiendo…" when that name is blank.
    /// </summary>
    private string? GetPrintDisabledHint(string strIdDocumento)
    {
        if (!ComandaPrintService.IsPrinting(strIdDocumento))
            return null;

        var printingBy = ComandaPrintService.GetPrintingBy(strIdDocumento);
        return string.IsNullOrWhiteSpace(printingBy)
            ? "Imprimiendo…"
            : $"Imprimiendo: {printingBy}";
    }

    /// <summary>
    /// Ids up to 12 characters are returned unchanged. Longer ones keep their first 8 characters
    /// plus an ellipsis, so a 20-character id becomes 9 characters.
    /// </summary>
    private static string FormatDocumento(string idDocumento)
    {
        if (idDocumento.Length <= 12)
            return idDocumento;

        return idDocumento[..8] + "…";
    }

    /// <summary>
    /// Null or empty FailedCens gives an empty string. Otherwise it shows the first failure's name
    /// and simplified message; with 3 failures the text ends in "(+2 más)".
    /// </summary>
    private static string FormatFailureSummary(ComandaPrintAlert alert)
    {
        if (alert.FailedCens == null || alert.FailedCens.Count == 0)
            return string.Empty;

        var first = alert.FailedCens[0];
        var line = $"{first.StrNombreCEN}: {SimplifyMessage(first.Message)}";
        if (alert.FailedCens.Count == 1)
            return line;

        return $"{line} (+{alert.FailedCens.Count - 1} más)";
    }

    /// <summary>
    /// Tries three reductions in order: a timeout text in parentheses, then the part after the last
    /// ": ", then the whole trimmed text. Each result is capped at 72 characters.
    /// </summary>
    private static string SimplifyMessage(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            return message;

        var text = message.Trim();

        const string spoolerTimeout = "(The operation has timed out";
        // Example: "Error (The operation has timed out.)" yields "The operation has timed out":
        // the parentheses are dropped, and trailing dots and spaces are trimmed.
        var spoolerIndex = text.IndexOf(spoolerTimeout, StringComparison.OrdinalIgnoreCase);
        if (spoolerIndex >= 0)
        {
            // The search for ')' starts at the match. Without a closing parenthesis, control falls
            // through to the colon rule.
            var end = text.IndexOf(')', spoolerIndex);
            if (end > spoolerIndex)
                return TrimLength(text[(spoolerIndex + 1)..end].Trim().TrimEnd('.'), 72);
        }

        var lastColon = text.LastIndexOf(": ", StringComparison.Ordinal);
        // Requires at least one character after ": ". For example, "Fallo: impresora apagada."
        // yields "impresora apagada".
        if (lastColon >= 0 && lastColon < text.Length - 2)
        {
            var tail = text[(lastColon + 2)..].Trim();
            // A tail that mentions PrintDocument or starts with "[Inconsistencia" is rejected, and
            // the whole message is used instead.
            if (!tail.Contains("PrintDocument", StringComparison.OrdinalIgnoreCase) &&
                !tail.StartsWith("[Inconsistencia", StringComparison.OrdinalIgnoreCase))
            {
                return TrimLength(tail.TrimEnd('.'), 72);
            }
        }

        return TrimLength(text, 72);
    }

    /// <summary>
    /// Results never exceed maxLength. A 100-character text with maxLength 72 becomes 71 characters
    /// plus "…".
    /// </summary>
    private static string TrimLength(string text, int maxLength) =>
        text.Length <= maxLength ? text : text[..(maxLength - 1)] + "…";

    /// <summary>
    /// Unlike the summary, this lists every failed entry with its full, unsimplified message, one
    /// per line. Null or empty FailedCens gives an empty string.
    /// </summary>
    private static string GetFailureTooltip(ComandaPrintAlert alert)
    {
        if (alert.FailedCens == null || alert.FailedCens.Count == 0)
            return string.Empty;

        return string.Join(Environment.NewLine,
            alert.FailedCens.Select(f => $"{f.StrNombreCEN}: {f.Message}"));
    }

    public void Dispose()
    {
        // Removes the handler added in OnInitialized, so the service no longer holds or invokes
        // this instance.
        ComandaPrintService.OnChange -= HandleComandaPrintChanged;
    }
}
