/*
 * Forwards every service lookup to the wrapped provider and, on Dispose, disposes that provider
 * too when it implements IDisposable.
 */
#pragma warning disable 1591
#nullable enable

namespace Microsoft.Extensions.DependencyInjection
{
    public static partial class AbhGraphQLClientServiceCollectionExtensions
    {
        private sealed class ClientServiceProvider : global::System.IServiceProvider, global::System.IDisposable
        {
            private readonly global::System.IServiceProvider _provider;

            public ClientServiceProvider(global::System.IServiceProvider provider)
            {
                _provider = provider;
            }

            public object? GetService(global::System.Type serviceType)
                => _provider.GetService(serviceType);

            public void Dispose()
            {
                // A wrapped provider that is not IDisposable is left alone, so calling Dispose
                // then has no effect.
                if (_provider is global::System.IDisposable d)
                {
                    d.Dispose();
                }
            }
        }
    }
}
