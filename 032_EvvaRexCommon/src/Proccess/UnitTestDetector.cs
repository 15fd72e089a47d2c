using System;
using System.Linq;

namespace EvvaRex.Common.Proccess
{
    /// <summary>
    /// Tells whether the program runs inside a unit-test runner (xunit, NUnit or MSTest loaded in the process).
    /// </summary>
    public static class UnitTestDetector
    {
        private static readonly string[] TestFrameworks = { "xunit", "nunit.framework", "Microsoft.VisualStudio.TestPlatform" };

        public static bool IsInUnitTest { get; } = AppDomain.CurrentDomain.GetAssemblies()
            .Any(a => TestFrameworks.Any(t => a.FullName.StartsWith(t, StringComparison.OrdinalIgnoreCase)));
    }
}
