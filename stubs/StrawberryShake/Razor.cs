// Stand-in for StrawberryShake.Razor (not served by any registry): components that render the results of a
// watched query or subscription.
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace StrawberryShake.Razor
{
    /// <summary>Renders ChildContent with the latest data, ErrorContent with the errors, LoadingContent before the first result.</summary>
    public abstract class UseQuery<TResult> : ComponentBase, IDisposable where TResult : class
    {
        private IDisposable? _subscription;
        private TResult? _data;
        private IReadOnlyList<IClientError>? _errors;
        private bool _isLoading = true;

        [Parameter] public RenderFragment<TResult>? ChildContent { get; set; }
        [Parameter] public RenderFragment<IReadOnlyList<IClientError>>? ErrorContent { get; set; }
        [Parameter] public RenderFragment? LoadingContent { get; set; }
        [Parameter] public ExecutionStrategy? Strategy { get; set; }

        /// <summary>Follows the given results, in place of the ones followed before.</summary>
        protected void Subscribe(IObservable<IOperationResult<TResult>> observable)
        {
            _subscription?.Dispose();
            _subscription = observable.Subscribe(new Observer(this));
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (_errors is { Count: > 0 } && ErrorContent != null)
            {
                builder.AddContent(0, ErrorContent(_errors));
            }
            else if (!_isLoading && _data != null && ChildContent != null)
            {
                builder.AddContent(1, ChildContent(_data));
            }
            else if (_isLoading && LoadingContent != null)
            {
                builder.AddContent(2, LoadingContent);
            }
        }

        public void Dispose() => _subscription?.Dispose();

        private sealed class Observer : IObserver<IOperationResult<TResult>>
        {
            private readonly UseQuery<TResult> _owner;

            public Observer(UseQuery<TResult> owner) => _owner = owner;

            public void OnNext(IOperationResult<TResult> value)
            {
                _owner._data = value.Data;
                _owner._errors = value.Errors;
                _owner._isLoading = false;
                _ = _owner.InvokeAsync(_owner.StateHasChanged);
            }

            public void OnError(Exception error)
            {
                _owner._errors = new[] { new ClientError(error.Message, exception: error) };
                _owner._isLoading = false;
                _ = _owner.InvokeAsync(_owner.StateHasChanged);
            }

            public void OnCompleted()
            {
            }
        }
    }

    /// <summary>The same for a subscription: each message replaces the data shown.</summary>
    public abstract class UseSubscription<TResult> : UseQuery<TResult> where TResult : class
    {
    }
}
