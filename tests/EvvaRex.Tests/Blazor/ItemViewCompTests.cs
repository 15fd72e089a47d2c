/*
 * Renders the order-line component to an HTML string with no browser and checks how its quantity
 * is printed. The renderer's services hold only a stub JS runtime, and the component gets a single
 * line item through its Item parameter.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.UI.Blazor.Components.Abh;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.JSInterop;
using Xunit;

namespace EvvaRex.Tests.Blazor
{
    /// <summary>An order line as the order screen renders it.</summary>
    public class ItemViewCompTests
    {
        // Radzen's components ask for a JS runtime; a static render never calls it.
        private sealed class NoJs : IJSRuntime
        {
            /// <summary>
            /// Both overloads return a default ValueTask, which is already complete with
            /// default(T), so any call made during the render returns at once.
            /// </summary>
            public ValueTask<T> InvokeAsync<T>(string identifier, object?[]? args) => default;
            public ValueTask<T> InvokeAsync<T>(string identifier, CancellationToken cancellationToken, object?[]? args) => default;
        }

        [Fact]
        public async Task Quantity_shows_with_the_configured_decimal_places()
        {
            // Invariant culture fixes the decimal separator as a point, so the expected text
            // "12.50" does not depend on the machine's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            await using var renderer = new HtmlRenderer(new ServiceCollection().AddSingleton<IJSRuntime, NoJs>().BuildServiceProvider(), NullLoggerFactory.Instance);
            // With two decimal places, 12.5 is expected to print as 12.50.
            var item = new DocumentoDetalleBase { NumCantidadDigitada = 12.5m, QuantityDecimalPlaces = 2, StrDescripcionConcepto = "limonada" };

            // The render runs through the renderer's Dispatcher because HtmlRenderer requires its
            // rendering calls to be made on that dispatcher.
            var html = await renderer.Dispatcher.InvokeAsync(async () =>
                (await renderer.RenderComponentAsync<ItemViewComp>(ParameterView.FromDictionary(new Dictionary<string, object?> { ["Item"] = item }))).ToHtmlString());

            // The quantity must come out padded to the configured places and followed by " - ".
            Assert.Contains("12.50 - ", html);
        }
    }
}
