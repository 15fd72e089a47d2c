using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.Service.Hubs;
using Microsoft.AspNet.SignalR;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Dispatcher;

namespace EvvaRex.WebApi.Service
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // The controllers are all this assembly's: Web API's scan of every loaded assembly stops at the WPF libraries in bin/ under Mono.
            config.Services.Replace(typeof(IAssembliesResolver), new ServiceAssembliesResolver());

            // Web API routes
            config.MapHttpAttributeRoutes();

            // Only controllers without attribute routes fall back here; {id} is optional, so
            // "api/{controller}" matches too.
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            // Clients.User(id) resolves ids through this provider, with a new instance on each
            // resolution.
            GlobalHost.DependencyResolver.Register(typeof(IUserIdProvider), () => new UserIdProvider());
            GlobalHost.Configuration.ConnectionTimeout = TimeSpan.FromSeconds(10);
        }

        private class ServiceAssembliesResolver : IAssembliesResolver
        {
            /// <summary>
            /// Controllers in any other assembly, referenced ones included, are never discovered.
            /// </summary>
            public ICollection<Assembly> GetAssemblies() => new[] { typeof(WebApiConfig).Assembly };
        }
    }
}
