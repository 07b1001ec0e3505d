/*
 * Builds one shared MEF container in a static constructor, so it exists once the class is first
 * used. Its catalog holds the parts of a DLL found next to the executing assembly, or nothing if
 * that DLL cannot be loaded.
 */
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;

namespace CompositionServices
{
    internal static class CompositionBase
    {
        public static CompositionContainer Container { get; private set; }

        static CompositionBase()
        {
            ComposablePartCatalog aggregateCatalog = CreatePartCatalog();

            Container = new CompositionContainer(aggregateCatalog);
        }

        private static ComposablePartCatalog CreatePartCatalog()
        {
            AggregateCatalog aggregateCatalog = new AggregateCatalog();

            // Any load failure is swallowed, so a missing or unloadable DLL leaves an empty
            // catalog instead of throwing from the static constructor.
            try
            {
                aggregateCatalog.Catalogs.Add(CreateDllCatalog("AddInJournalClient.dll"));
            }
            catch { }

            return aggregateCatalog;
        }

        private static AssemblyCatalog CreateDllCatalog(string dllName)
        {
            // The DLL path is built from the executing assembly's directory, not the current
            // working directory.
            string currentAssemblyPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string assemblyToLoad = Path.Combine(currentAssemblyPath, dllName);
            return new AssemblyCatalog(assemblyToLoad);
        }
    }
}
