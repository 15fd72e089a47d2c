// Stands in for the ASP.NET SignalR 2 server (Microsoft.AspNet.SignalR.Core), which no registry serves:
// hubs, their callers' contexts, the connections they hold and GlobalHost, as 021 calls them. A hub
// method runs when a held connection invokes it; what a hub sends to All or to a User reaches the held
// connections of that hub as (method, arguments). No HTTP transport is served.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    /// <summary>The request a connection was opened with.</summary>
    public interface IRequest
    {
        IPrincipal User { get; }

        NameValueCollection QueryString { get; }
    }

    /// <summary>Gives the user id of a connection from its request.</summary>
    public interface IUserIdProvider
    {
        string GetUserId(IRequest request);
    }

    /// <summary>A plain request: the user and the query string given.</summary>
    public class Request : IRequest
    {
        public Request(NameValueCollection queryString, IPrincipal user = null)
        {
            QueryString = queryString ?? new NameValueCollection();
            User = user;
        }

        public IPrincipal User { get; }

        public NameValueCollection QueryString { get; }
    }

    public class HubCallerContext
    {
        public HubCallerContext(IRequest request, string connectionId)
        {
            Request = request;
            ConnectionId = connectionId;
        }

        public IRequest Request { get; }

        public string ConnectionId { get; }

        public IPrincipal User => Request?.User;
    }

    public abstract class Hub : IDisposable
    {
        public IHubCallerConnectionContext<dynamic> Clients { get; set; }

        public HubCallerContext Context { get; set; }

        public void Dispose() { }
    }

    public class HubConfiguration
    {
        public bool EnableDetailedErrors { get; set; }
    }

    public class HostConfiguration
    {
        public TimeSpan ConnectionTimeout { get; set; } = TimeSpan.FromSeconds(110);
    }

    /// <summary>Services by type: what is registered, else a new instance of the type.</summary>
    public class DefaultDependencyResolver
    {
        private readonly ConcurrentDictionary<Type, Func<object>> _factories = new ConcurrentDictionary<Type, Func<object>>();

        public void Register(Type serviceType, Func<object> activator) => _factories[serviceType] = activator;

        public object GetService(Type serviceType) => _factories.TryGetValue(serviceType, out var f) ? f() : null;
    }

    public static class GlobalHost
    {
        public static DefaultDependencyResolver DependencyResolver { get; } = new DefaultDependencyResolver();

        public static HostConfiguration Configuration { get; } = new HostConfiguration();

        public static ConnectionManager ConnectionManager { get; } = new ConnectionManager();
    }

    /// <summary>A connection held by the host: the hub it joined, its user and what it has received.</summary>
    public class HubConnection
    {
        internal HubConnection(string hubName, IRequest request, string userId, Action<string, object[]> receive)
        {
            HubName = hubName;
            Request = request;
            UserId = userId;
            Receive = receive;
        }

        public string ConnectionId { get; } = Guid.NewGuid().ToString();

        public string HubName { get; }

        public IRequest Request { get; }

        public string UserId { get; }

        internal Action<string, object[]> Receive { get; }
    }

    public class ConnectionManager
    {
        private readonly ConcurrentDictionary<string, HubConnection> _connections = new ConcurrentDictionary<string, HubConnection>();

        /// <summary>Opens a connection to the hub; receive gets each (method, arguments) sent to it.</summary>
        public HubConnection Connect(string hubName, IRequest request, Action<string, object[]> receive)
        {
            var provider = GlobalHost.DependencyResolver.GetService(typeof(IUserIdProvider)) as IUserIdProvider;
            var connection = new HubConnection(hubName, request, provider != null ? provider.GetUserId(request) : request.User?.Identity?.Name, receive);
            _connections[connection.ConnectionId] = connection;
            return connection;
        }

        public void Disconnect(string connectionId) => _connections.TryRemove(connectionId, out _);

        public IHubContext GetHubContext<T>() where T : Hub => new HubContext(HubDescriptor.GetName(typeof(T)), this);

        /// <summary>Runs a hub method for a held connection, as a client's call does.</summary>
        public object Invoke(string connectionId, Type hubType, string method, params object[] args)
        {
            var connection = _connections[connectionId];
            using (var hub = (Hub)Activator.CreateInstance(hubType))
            {
                hub.Context = new HubCallerContext(connection.Request, connectionId);
                hub.Clients = new HubContext(connection.HubName, this);
                var target = hubType.GetMethods().Single(m => m.Name == method && m.GetParameters().Length == args.Length);
                var values = target.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i]) ? args[i]
                    : p.ParameterType.IsEnum ? Enum.ToObject(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType)).ToArray();
                try { return target.Invoke(hub, values); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
        }

        internal IEnumerable<HubConnection> Of(string hubName) => _connections.Values.Where(c => c.HubName == hubName);
    }

    public interface IHubContext
    {
        IHubConnectionContext<dynamic> Clients { get; }
    }

    internal class HubContext : IHubContext, IHubCallerConnectionContext<object>
    {
        private readonly string _hubName;
        private readonly ConnectionManager _manager;

        public HubContext(string hubName, ConnectionManager manager)
        {
            _hubName = hubName;
            _manager = manager;
        }

        public IHubConnectionContext<dynamic> Clients => this;

        public object All => new ClientsProxy(() => _manager.Of(_hubName));

        public object User(string userId) => new ClientsProxy(() => _manager.Of(_hubName).Where(c => string.Equals(c.UserId, userId, StringComparison.Ordinal)));
    }

    /// <summary>Any method called on it is sent, with its arguments, to each connection it stands for.</summary>
    internal class ClientsProxy : DynamicObject
    {
        private readonly Func<IEnumerable<HubConnection>> _connections;

        public ClientsProxy(Func<IEnumerable<HubConnection>> connections) => _connections = connections;

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            foreach (var connection in _connections().ToList())
                connection.Receive(binder.Name, args);
            result = System.Threading.Tasks.Task.CompletedTask;
            return true;
        }
    }
}

namespace Microsoft.AspNet.SignalR.Hubs
{
    public interface IHubConnectionContext<T>
    {
        T All { get; }

        T User(string userId);
    }

    public interface IHubCallerConnectionContext<T> : IHubConnectionContext<T>
    {
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string hubName) => HubName = hubName;

        public string HubName { get; }
    }

    public static class HubDescriptor
    {
        /// <summary>The hub's name: its HubName attribute, else the class name.</summary>
        public static string GetName(Type hubType) => hubType.GetCustomAttribute<HubNameAttribute>()?.HubName ?? hubType.Name;
    }
}

namespace Owin
{
    using Microsoft.AspNet.SignalR;

    public static class OwinExtensions
    {
        /// <summary>Adds the hubs at /signalr with the configuration given.</summary>
        public static IAppBuilder MapSignalR(this IAppBuilder builder, HubConfiguration configuration)
        {
            builder.Properties["signalr.path"] = "/signalr";
            return builder.Use(GlobalHost.ConnectionManager, configuration);
        }
    }
}
