/*
 * Computes and shows summary figures for the current location: the number of orders, minutes since
 * the newest one, and quantities of main products and additions. The metrics are stored in
 * properties at initialization and again on each location-change event, which then schedules a
 * re-render. The tile list is rebuilt from those properties each time it is read. Dispose
 * unsubscribes from the event.
 */
using EvvaRex.UI.Blazor.Services;
using Radzen.Blazor;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;
namespace EvvaRex.UI.Blazor.Components.Abh
{
    public partial class ResumenComp : ComponentBase, IDisposable
    {
        [Inject] protected IUbicacionService UbicacionService { get; set; } = null!;

        protected int ComandaCount { get; private set; }

        protected int MinutesSinceLastComanda { get; private set; }

        protected decimal TotalProducts { get; private set; }

        protected decimal TotalAdiciones { get; private set; }

        protected string? MesaNombre { get; private set; }

        /// <summary>
        /// Built afresh on every access, so the tiles reflect the latest RefreshMetrics values
        /// without any caching.
        /// </summary>
        private IReadOnlyList<ResumenStatTile> StatTiles => BuildStatTiles();

        protected override void OnInitialized()
        {
            UbicacionService.OnUbicacionChanged += OnUbicacionChanged;
            RefreshMetrics();
        }

        private void OnUbicacionChanged()
        {
            RefreshMetrics();
            // InvokeAsync runs StateHasChanged on the renderer's dispatcher, whatever thread
            // raised the event. The returned task is discarded.
            _ = InvokeAsync(StateHasChanged);
        }

        private void RefreshMetrics()
        {
            var ctx = UbicacionService.CurrentUbicacion;
            // With no current location, counts and totals come out as zero from the empty list,
            // and MesaNombre becomes null.
            var pedidos = ctx?.Pedidos ?? new List<DocModel>();
            MesaNombre = ctx?.Ubicacion?.StrNombreMesa?.Trim();
            ComandaCount = pedidos.Count;
            MinutesSinceLastComanda = GetMinutesSinceLastComanda(pedidos, ctx?.NowOnServer);
            var (products, adiciones) = SumProductAndAdicionQuantities(pedidos);
            TotalProducts = products;
            TotalAdiciones = adiciones;
        }

        private IReadOnlyList<ResumenStatTile> BuildStatTiles() => new[]
        {
            new ResumenStatTile(
                label: "Comandas",
                value: ComandaCount.ToString("G0"),
                hint: ComandaCount == 0 ? "Sin pedidos activos" : "En esta mesa",
                icon: "receipt_long",
                color: ThemeColor.Info),
            new ResumenStatTile(
                label: "Última comanda",
                value: FormatMinutesDisplay(MinutesSinceLastComanda),
                hint: ComandaCount == 0 ? "—" : "...",
                icon: "schedule",
                color: ThemeColor.Warning),
            new ResumenStatTile(
                label: "Productos",
                value: FormatQuantity(TotalProducts),
                hint: "Líneas principales",
                icon: "restaurant_menu",
                color: ThemeColor.Success),
            new ResumenStatTile(
                label: "Adiciones",
                value: FormatQuantity(TotalAdiciones),
                hint: "Líneas adicionales",
                icon: "add_circle",
                color: ThemeColor.Secondary)
        };

        private static string FormatMinutesDisplay(int minutes)
        {
            // Zero or negative minutes show as 0 min. This covers no orders, and an order dated
            // later than the current time.
            if (minutes <= 0)
                return "0 min";
            if (minutes < 60)
                return $"{minutes} min";
            // From one hour up, 135 gives 2h 15m and 120 gives 2h, dropping a zero minute part.
            var hours = minutes / 60;
            var mins = minutes % 60;
            return mins <= 0 ? $"{hours}h" : $"{hours}h {mins}m";
        }

        private static int GetMinutesSinceLastComanda(IReadOnlyList<DocModel> pedidos, DateTime? nowOnServer)
        {
            if (pedidos.Count == 0)
                return 0;
            // Orders without a usable date are skipped. Max over the remaining nullable dates
            // returns null when none remain.
            var lastOrder = pedidos.Select(GetOrderWallClockDate)
                .Where(d => d.HasValue)
                .Max();
            if (!lastOrder.HasValue)
                return 0;
            // A null or MinValue server time fails the comparison, so the local clock is used.
            // Otherwise the server time goes through the same wall-clock conversion as the order
            // dates.
            var now = nowOnServer > DateTime.MinValue ? nowOnServer!.Value.ToJalsaliaWallClock() : DateTime.Now;
            // Math.Round rounds halves to even by default, so 90.5 minutes gives 90 and 91.5 gives
            // 92.
            return (int)Math.Round((now - lastOrder.Value).TotalMinutes, 0);
        }

        private static (decimal Productos, decimal Adiciones) SumProductAndAdicionQuantities(IReadOnlyList<DocModel> pedidos)
        {
            decimal productos = 0, adiciones = 0;
            foreach (var pedido in pedidos)
            {
                if (pedido.Detalle != null)
                {
                    foreach (var line in pedido.Detalle)
                    {
                        var qty = GetLineQuantity(line);
                        // Lines with no parent transaction id count as main products. Any line
                        // that points to a parent counts as an addition.
                        if (line.NumIdtransaccionParent.IsZeroOrNull())
                            productos += qty;
                        else
                            adiciones += qty;
                    }
                }
            }

            return (productos, adiciones);
        }

        private static DateTime? GetOrderWallClockDate(DocModel pedido)
        {
            // Only billing-document headers supply a date. Other DocInfo types give null and are
            // ignored by the caller.
            if (pedido.DocInfo is not Merlin_MovimientoDocumentosFacturacion_Enc enc)
                return null;
            // DatFechaGenera is preferred, and the document date is used when DatFechaGenera holds
            // the default value.
            var source = enc.DatFechaGenera != default ? enc.DatFechaGenera : enc.DatFechaDocumento;
            return source.ToJalsaliaWallClock();
        }

        private static decimal GetLineQuantity(DocumentoDetalleBase line) =>
            line.NumCantidadDigitada ?? line.NumCantidad;

        private static string FormatQuantity(decimal value) =>
            value % 1 == 0 ? value.ToString("G0") : value.ToString("G");

        /// <summary>
        /// Immutable data for one tile. The theme color is turned into background and text CSS
        /// classes once, at construction.
        /// </summary>
        private sealed class ResumenStatTile
        {
            public ResumenStatTile(string label, string value, string hint, string icon, ThemeColor color)
            {
                Label = label;
                Value = value;
                Hint = hint;
                Icon = icon;
                BackgroundClass = color.ToBackgroundClass();
                TextClass = color.ToTextClass();
            }

            public string Label { get; }
            public string Value { get; }
            public string Hint { get; }
            public string Icon { get; }
            public string BackgroundClass { get; }
            public string TextClass { get; }
        }

        public void Dispose()
        {
            // Removes the handler added in OnInitialized, so the service stops calling into a
            // disposed component.
            UbicacionService.OnUbicacionChanged -= OnUbicacionChanged;
        }
    }
}
