using System;
using System.IO;
using System.Reflection;

namespace ResourceAssemblyLoading
{
    /// <summary>
    /// Makes assemblies that are embedded in this one as resources loadable: once, it hooks
    /// AssemblyResolve so that a reference that cannot be found on disk is read from the resource
    /// named after the assembly (for example "Name.dll").
    /// </summary>
    internal static class EmbeddedResourceLoader
    {
        private static bool initialized;

        internal static void EnsureInitialized()
        {
            if (initialized)
                return;
            initialized = true;
            AppDomain.CurrentDomain.AssemblyResolve += ResolveEmbedded;
        }

        private static Assembly ResolveEmbedded(object sender, ResolveEventArgs args)
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            Assembly self = typeof(EmbeddedResourceLoader).Assembly;
            foreach (string resource in self.GetManifestResourceNames())
            {
                if (!resource.EndsWith(fileName, StringComparison.OrdinalIgnoreCase))
                    continue;
                using (Stream stream = self.GetManifestResourceStream(resource))
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return Assembly.Load(memory.ToArray());
                }
            }
            return null;
        }
    }
}
