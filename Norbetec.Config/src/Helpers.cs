/*
 * Reads the product version from the file metadata of the assembly holding this code. GetVersion
 * chains four internal helpers that pass values as object and cast them back, so each helper must
 * receive exactly the type the previous one returned.
 */
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Norbetec.Config
{
    public static class Helpers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVersion()
        {
            var assembly = GetExecutingAssembly();

            var assemblyLocation = GetAssemblyLocationOf(assembly);
            // FileVersionInfo reads the version resource from the assembly file on disk at that
            // path.
            var version = GetVersionInfo(assemblyLocation);

            // If ProductVersion is null, the cast to string keeps it null, so GetVersion returns
            // null.
            return (string)GetProductVersion(version);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly()
        {
            // Returns the assembly containing this code, which is Norbetec.Config, never the
            // calling assembly.
            return Assembly.GetExecutingAssembly();
        }

        internal static object GetAssemblyLocationOf(object o)
        {
            return ((Assembly)o).Location;
        }

        internal static object GetVersionInfo(object o)
        {
            return FileVersionInfo.GetVersionInfo((string)o);
        }

        internal static object GetProductVersion(object o)
        {
            return ((FileVersionInfo)o).ProductVersion;
        }
    }
}
