// Stands in for the start that Microsoft.Owin.Host.SystemWeb (not served) gives an ASP.NET application:
// before the application starts, the class named Startup in the namespace named as its assembly is
// found and its Configuration(IAppBuilder) builds the application's pipeline once.
using System;
using System.Linq;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(Owin.OwinStartup), "Initialize")]

namespace Owin
{
    public static class OwinStartup
    {
        /// <summary>The pipeline that the Startup class built, once Initialize has run.</summary>
        public static AppBuilder App { get; private set; }

        public static void Initialize()
        {
            if (App != null) return;
            App = new AppBuilder();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                var startup = assembly.GetType(assembly.GetName().Name + ".Startup", false);
                var configuration = startup?.GetMethod("Configuration", new[] { typeof(IAppBuilder) });
                if (configuration == null) continue;
                configuration.Invoke(configuration.IsStatic ? null : Activator.CreateInstance(startup), new object[] { App });
            }
        }
    }
}
