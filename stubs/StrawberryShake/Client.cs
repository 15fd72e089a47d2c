// Stand-in for StrawberryShake's client builder and its DI extensions (not served by any registry): the named
// HttpClient and WebSocket endpoint of a generated client.
using System;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection.Extensions;
using StrawberryShake;
using StrawberryShake.Transport.WebSockets;

namespace StrawberryShake
{
    public interface IClientBuilder<T> where T : IStoreAccessor
    {
        string ClientName { get; }
        Microsoft.Extensions.DependencyInjection.IServiceCollection Services { get; }
        Microsoft.Extensions.DependencyInjection.IServiceCollection ClientServices { get; }
    }

    public interface IStoreAccessor
    {
    }

    public class ClientBuilder<T> : IClientBuilder<T> where T : IStoreAccessor
    {
        public ClientBuilder(
            string clientName,
            Microsoft.Extensions.DependencyInjection.IServiceCollection services,
            Microsoft.Extensions.DependencyInjection.IServiceCollection clientServices)
        {
            // StrawberryShake's ClientBuilder constructor only stores these three values. This
            // stub also registers the HttpClient factory and a session pool, built from the
            // registered WebSocket configurations, in the application's services.
            ClientName = clientName;
            Services = services;
            ClientServices = clientServices;
            // the transports the generated client takes from the application's services
            Microsoft.Extensions.DependencyInjection.HttpClientFactoryServiceCollectionExtensions.AddHttpClient(services);
            services.TryAddSingleton<ISessionPool>(sp => new SessionPool(
                Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions.GetServices<SocketClientConfiguration>(sp)));
        }

        public string ClientName { get; }
        public Microsoft.Extensions.DependencyInjection.IServiceCollection Services { get; }
        public Microsoft.Extensions.DependencyInjection.IServiceCollection ClientServices { get; }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class StrawberryShakeClientBuilderExtensions
    {
        /// <summary>Configures the named HttpClient that queries and mutations are sent through.</summary>
        public static IClientBuilder<T> ConfigureHttpClient<T>(
            this IClientBuilder<T> clientBuilder,
            Action<HttpClient> configureClient,
            Action<IHttpClientBuilder>? configureClientBuilder = null)
            where T : IStoreAccessor
        {
            var builder = clientBuilder.Services.AddHttpClient(clientBuilder.ClientName, configureClient);
            configureClientBuilder?.Invoke(builder);
            return clientBuilder;
        }

        /// <summary>Configures the WebSocket endpoint that subscriptions are opened on.</summary>
        public static IClientBuilder<T> ConfigureWebSocketClient<T>(
            this IClientBuilder<T> clientBuilder,
            Action<ISocketClient> configureClient)
            where T : IStoreAccessor
        {
            clientBuilder.Services.AddSingleton(new SocketClientConfiguration(clientBuilder.ClientName, configureClient));
            return clientBuilder;
        }
    }
}
