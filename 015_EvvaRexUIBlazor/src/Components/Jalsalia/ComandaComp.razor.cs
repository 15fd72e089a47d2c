/*
 * Shows one order ticket as a card. It groups the flat detail lines into top-level items with
 * their add-ons, formats quantities and dates, and builds toolbar commands from EditMode and
 * IsConfirmed. OnParametersSet regroups the lines once Pedido is present. After the first render
 * the component subscribes to catalog, resize and print-service events, each of which triggers a
 * re-render, and Dispose removes those same handlers. Most user actions go back to the parent
 * through EventCallbacks, while printing calls OrderService directly.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.UI.Blazor.Services;
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.UI.Blazor.Components.Jalsalia;

public partial class ComandaComp : ComponentBase, IDisposable
{
    [Inject] private IComandaPrintService ComandaPrintService { get; set; } = null!;
    [Inject] private ICatalogCache CatalogCache { get; set; } = null!;
    [Inject] private IResizeListener ResizeListener { get; set; } = null!;
    [Inject] private IOrderService OrderService { get; set; } = null!;
    [Inject] private IUbicacionService UbicacionService { get; set; } = null!;
    [Inject] private DialogService DialogService { get; set; } = null!;

    private bool IsSmallMedia;
    [Parameter] public List<DocumentoDetalleBase> Items { get; set; } = new();
    /// <summary>
    /// Holds only the top-level lines. It is null until a render with a non-null Pedido.
    /// </summary>
    private List<DocumentoDetalleBase> itemsAjustado { get; set; } = null;
    private string CardPaddingStyle
    {
        get
        {
            if (!IsSmallMedia)
                return "width:100%;max-width:100%;padding:5px 1rem;box-sizing:border-box;";

            return "width:100%;max-width:100%;padding:4px 8px;box-sizing:border-box;";
        }
    }

    private bool loading = true;

    [Parameter] public DocModel? Pedido { get; set; }
    [Parameter] public bool EditMode { get; set; }
    [Parameter] public bool IsConfirmed { get; set; } = false;
    [Parameter] public EventCallback OnEditRequested { get; set; }
    [Parameter] public EventCallback OnConfirmRequested { get; set; }

    [Parameter] public EventCallback OnGoBackRequested { get; set; }
    [Parameter] public EventCallback OnAddItemRequested { get; set; }
    [Parameter] public EventCallback OnDeleteComandaRequested { get; set; }

    [Parameter] public EventCallback<DocumentoDetalleBase> OnEditItemRequested { get; set; }

    /// <summary>
    /// Regrouping happens only when Pedido is non-null. Otherwise loading stays true and
    /// itemsAjustado keeps its previous value.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (Pedido is not null)
        {
            loading = false;
            RebuildDisplayedItems();
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // The handlers are attached once, after the first render, and Dispose detaches all
            // three.
            CatalogCache.LoadStateChanged += OnCatalogLoadStateChanged;
            ResizeListener.OnResized += WindowResized;
            ComandaPrintService.OnChange += OnComandaPrintChanged;
            await UpdateSmallMediaAsync();
        }
    }

    /// <summary>
    /// Lines whose NumIdtransaccionParent is zero or null are top-level, and each one gets as
    /// Adiciones the lines whose parent id equals its NumIdTransaccion. Example: A (id 1, no
    /// parent), B (id 2, parent 1) and C (id 3, parent 2) give [A] with A.Adiciones = [B]. C lands
    /// in no list because B is not top-level. Adiciones is overwritten on the same objects the
    /// parent passed in.
    /// </summary>
    private void RebuildDisplayedItems()
    {
        var source = Items ?? new List<DocumentoDetalleBase>();
        itemsAjustado = source.Where(x => x.NumIdtransaccionParent.IsZeroOrNull()).ToList();
        foreach (var item in itemsAjustado)
            item.Adiciones = source.Where(x => x.NumIdtransaccionParent == item.NumIdTransaccion).ToList();
    }

    /// <summary>
    /// The event handler returns void, so exceptions cannot reach a caller. They are swallowed, and
    /// the finally block still re-renders after every resize.
    /// </summary>
    private async void WindowResized(object? b, BrowserWindowSize window)
    {
        try
        {
            await UpdateSmallMediaAsync();
        }
        catch
        {
            // ignorar
        }
        finally
        {
            StateHasChanged();
        }
    }

    private async Task UpdateSmallMediaAsync()
    {
        // The breakpoint sits just below 768px. A true result switches CardPaddingStyle to the
        // tighter padding.
        var isSmall = await ResizeListener.MatchMedia("(max-width: 767.98px)");
        IsSmallMedia = isSmall;
    }
    public void Dispose()
    {
        CatalogCache.LoadStateChanged -= OnCatalogLoadStateChanged;
        ResizeListener.OnResized -= WindowResized;
        ComandaPrintService.OnChange -= OnComandaPrintChanged;
    }

    /// <summary>
    /// These events may fire outside the renderer's context, so InvokeAsync moves StateHasChanged
    /// onto the component's dispatcher.
    /// </summary>
    private void OnComandaPrintChanged() => InvokeAsync(StateHasChanged);

    private void OnCatalogLoadStateChanged() => InvokeAsync(StateHasChanged);

    private string GetFechaComandaDisplay()
    {
        // A missing Pedido or DocInfo makes the chain null, which yields an empty string.
        // Otherwise the result is the British-format date, a bar, and the time elapsed up to the
        // location's reference time.
        var docDate = Pedido?.DocInfo?.DatFechaDocumento.ToJalsaliaWallClock();
        if (docDate == null) return string.Empty;

        var reference = GetJalsaliaReferenceNow();

        return $"{docDate.ToBritish()} | {docDate.ToElapsedTime(reference)}";
    }

    private DateTime GetJalsaliaReferenceNow()
    {
        var ubicacionNow = UbicacionService.CurrentUbicacion?.NowOnServer ?? default;
        // NowOnServer is wall clock; use it as reference and fall back to server local time.
        return ubicacionNow == default
            ? DateTime.Now
            : ubicacionNow.ToJalsaliaWallClock();
    }

    private async Task ImprimirComandaAsync()
    {
        // Pedido! relies on the print button being added only when Pedido is non-null.
        await OrderService.PrintComandaAsync(
            PrintVersionOptions.Comanda,
            Pedido!.IdDoc);
    }

    private string FormatearCantidad(DocumentoDetalleBase item, int? decimales = null)
    {
        // The format is "F" plus the item's decimal places, for example 2 gives F2. A null
        // quantity prints as 0.
        return item.NumCantidadDigitada.GetValueOrDefault().ToString($"F{decimales ?? item.QuantityDecimalPlaces}");
    }

    /// <summary>
    /// Defaults to two places, so 3.5m prints as "3.50".
    /// </summary>
    private string FormatearCantidad(decimal item, int? decimales = null)
    {
        return item.ToString($"F{decimales ?? 2}");
    }

    private string GetClass()
    {
        // An unconfirmed ticket is styled with the danger colours and a confirmed one with the
        // success colours.
        if (!IsConfirmed) 
            return "rz-background-color-danger-lighter rz-color-on-danger-lighter";

        return "rz-background-color-success-lighter rz-color-on-success-lighter";
    }

    private async Task EliminarComanda()
    {
        // Does nothing if the parent bound no handler. The dialog must return exactly true, so
        // closing it counts as a refusal.
        if (OnDeleteComandaRequested.HasDelegate)
        {
            if (Pedido is not null && await DialogService.Confirm($"Seguro quieres eliminar {Pedido.DocInfo.NumDocumentonumero}?") == true)
                await OnDeleteComandaRequested.InvokeAsync();
        }   
    }

    private List<ToolBarCommand> GetMainCommands()
    {
        var commands = new List<ToolBarCommand>();

        // Confirm and delete appear only while editing an unconfirmed ticket. Otherwise the list
        // is empty.
        if (EditMode && !IsConfirmed)
        {
            commands.Add(new(AppIcons.OrderApprove, commandCallBack: OnConfirmRequested));
            commands.Add(new(AppIcons.Delete, ButtonStyle.Danger, EliminarComanda));
        }

        return commands;
    }

    private List<ToolBarCommand> GetHeaderCommands()
    {
        var commands = new List<ToolBarCommand>();

        // A la izquierda, dentro del mismo Toolbar (cluster), para que el botón de regresar parezca
        // pertenecer al grupo de botones que quedarán a la derecha (Editar / Confirmar / Agregar).
        if (EditMode)
            commands.Add(ToolBarCommand.Back(OnGoBackRequested));

        if (EditMode && !IsConfirmed)
            commands.Add(new(AppIcons.Add, commandCallBack: OnAddItemRequested));

        // Edit waits for the catalog to load. OnCatalogLoadStateChanged re-renders, so the button
        // appears once loading finishes.
        if (!EditMode && !IsConfirmed && CatalogCache.IsLoaded)
            commands.Add(new(AppIcons.Edit, commandCallBack: OnEditRequested));

        if (IsConfirmed && Pedido is not null)
        {
            // title stays null when nothing is printing. While printing, it shows who is printing,
            // or "Imprimiendo…" when that name is blank, and isPrinting is passed to the command.
            var isPrinting = ComandaPrintService.IsPrinting(Pedido.IdDoc);
            string? title = null;

            if (isPrinting)
            {
                var printingBy = ComandaPrintService.GetPrintingBy(Pedido.IdDoc);
                title = string.IsNullOrWhiteSpace(printingBy) ? "Imprimiendo…" : $"Imprimiendo: {printingBy}";
            }

            commands.Add(new ToolBarCommand(
                AppIcons.Print,
                ButtonStyle.Info,
                ImprimirComandaAsync,
                isPrinting)
            {
                Title = title
            });
        }

        return commands;
    }
}
