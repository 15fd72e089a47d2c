// Stands in for WebActivatorEx, which no registry serves: the assembly attribute that names a
// static method to run when the web application starts, and the call that runs them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

// ASP.NET runs this before the application starts, as it does for the real package.
[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; }

        public string MethodName { get; }

        /// <summary>Calls the static method that the attribute names.</summary>
        public void InvokeMethod() => Type.GetMethod(MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
    }

    /// <summary>Runs the start methods that the loaded assemblies name, before the application's own start.</summary>
    public static class ActivationManager
    {
        public static void Run()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                List<PreApplicationStartMethodAttribute> attributes;
                // An assembly whose attributes name a library the runtime lacks (WPF under Mono) names no start method.
                try { attributes = assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>().ToList(); }
                catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException) { continue; }
                foreach (var attribute in attributes)
                    attribute.InvokeMethod();
            }
        }
    }
}
