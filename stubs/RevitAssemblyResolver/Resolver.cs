// Stand-in for the maker's engine assembly resolver (RevitAssemblyResolver.Resolver): while it
// lives, assemblies the process can't find are loaded from the engine's installation folder.
using System;
using System.IO;
using System.Reflection;

namespace RevitAssemblyResolver
{
    public sealed class Resolver : IDisposable
    {
        private readonly string m_folder;

        public Resolver(string engineFolder)
        {
            m_folder = engineFolder;
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(m_folder, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
        }
    }
}
