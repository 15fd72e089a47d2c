// Stands in for the Owin package's IAppBuilder, which no registry serves: the application's
// pipeline as 021's Startup and the SignalR stand-in's MapSignalR use it.
using System;
using System.Collections.Generic;

namespace Owin
{
    /// <summary>The application being built: its properties and the components added to it in order.</summary>
    public interface IAppBuilder
    {
        IDictionary<string, object> Properties { get; }

        IAppBuilder Use(object middleware, params object[] args);
    }

    /// <summary>A plain builder that keeps the properties and the components in the order they were added.</summary>
    public class AppBuilder : IAppBuilder
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        public IList<Tuple<object, object[]>> Components { get; } = new List<Tuple<object, object[]>>();

        public IAppBuilder Use(object middleware, params object[] args)
        {
            Components.Add(Tuple.Create(middleware, args));
            return this;
        }
    }
}
