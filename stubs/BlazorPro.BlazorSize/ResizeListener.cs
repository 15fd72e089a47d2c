// Stand-in for BlazorPro.BlazorSize (not served by any registry): the resize listener and media query
// that EvvaRex.UI.Blazor calls, over JS interop with wwwroot/blazorSize.js.
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace BlazorPro.BlazorSize
{
    /// <summary>Size of the browser window, as the resize event reports it.</summary>
    public class BrowserWindowSize
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public interface IResizeListener
    {
        /// <summary>Raised when the browser window is resized; the first handler starts the listener in the page.</summary>
        event EventHandler<BrowserWindowSize> OnResized;

        /// <summary>True when the media query matches in the page (window.matchMedia).</summary>
        ValueTask<bool> MatchMedia(string mediaQuery);
    }

    public class ResizeListener : IResizeListener, IAsyncDisposable
    {
        private const string ModulePath = "./_content/BlazorPro.BlazorSize/blazorSize.js";
        private readonly IJSRuntime _jsRuntime;
        private readonly DotNetObjectReference<ResizeListener> _self;
        private Task<IJSObjectReference>? _module;
        private EventHandler<BrowserWindowSize>? _onResized;

        public ResizeListener(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
            _self = DotNetObjectReference.Create(this);
        }

        private Task<IJSObjectReference> Module
            => _module ??= _jsRuntime.InvokeAsync<IJSObjectReference>("import", ModulePath).AsTask();

        public event EventHandler<BrowserWindowSize> OnResized
        {
            add
            {
                var start = _onResized == null;
                _onResized += value;
                if (start)
                {
                    _ = StartAsync();
                }
            }
            remove
            {
                _onResized -= value;
                if (_onResized == null)
                {
                    _ = StopAsync();
                }
            }
        }

        public async ValueTask<bool> MatchMedia(string mediaQuery)
            => await (await Module).InvokeAsync<bool>("matchMedia", mediaQuery);

        /// <summary>Called from the page with the new window size.</summary>
        [JSInvokable]
        public void RaiseOnResized(BrowserWindowSize size) => _onResized?.Invoke(this, size);

        private async Task StartAsync() => await (await Module).InvokeVoidAsync("listen", _self);

        private async Task StopAsync()
        {
            if (_module != null)
            {
                await (await Module).InvokeVoidAsync("cancel");
            }
        }

        public async ValueTask DisposeAsync()
        {
            if (_module != null)
            {
                try { await (await Module).DisposeAsync(); } catch (JSDisconnectedException) { }
            }
            _self.Dispose();
        }
    }
}
