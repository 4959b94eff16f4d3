using System;
using System.Linq;

namespace Torrador.IXROVO.Common.Helper
{
    public static class UnitTestDetector
    {
        private static readonly string[] TestFrameworkAssemblies = { "nunit.framework", "xunit" };

        /// <summary>
        /// True when the process runs under a unit test framework (NUnit or xUnit is loaded).
        /// </summary>
        public static bool IsRunningFromNUnit => AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetName().Name ?? string.Empty)
            .Any(name => TestFrameworkAssemblies.Any(t => name.StartsWith(t, StringComparison.OrdinalIgnoreCase)));
    }
}
