/*
 * Lets Cecil resolve assembly references to assemblies already loaded in the current application
 * domain: a reference is matched by file name, ignoring case, to a loaded non-dynamic assembly,
 * whose file is then read into a Cecil definition. Both the name lookup and the definitions are
 * cached, and Dispose releases the definitions and empties both caches.
 */
using Mono.Cecil;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GenerativeDesign.AssemblyInspector.Resolvers
{
    public sealed class RuntimeAssemblyResolver : IAssemblyResolver, IDisposable
    {
        /// <summary>
        /// Misses are stored as null, so an assembly loaded after its first failed lookup is still
        /// reported as not found.
        /// </summary>
        private readonly Dictionary<string, Assembly> cachedAssemblies;
        /// <summary>
        /// Keyed by assembly location; the reader parameters of the first read are the ones kept
        /// for later requests.
        /// </summary>
        private readonly Dictionary<string, AssemblyDefinition> cachedDefinitions;

        public RuntimeAssemblyResolver()
        {
            cachedAssemblies = new Dictionary<string, Assembly>();
            cachedDefinitions = new Dictionary<string, AssemblyDefinition>();
        }

        public void Dispose()
        {
            foreach (var definition in cachedDefinitions.Values)
            {
                definition?.Dispose();
            }

            cachedDefinitions.Clear();
            cachedAssemblies.Clear();
        }

        public AssemblyDefinition Resolve(AssemblyNameReference name)
        {
            if (name is null) throw new ArgumentNullException(nameof(name));

            // A failed lookup gives null rather than throwing.
            return TryGetAssembly(name, out Assembly assembly) is false
                   || assembly is null ? null : GetDefinition(assembly, null);
        }

        public AssemblyDefinition Resolve(AssemblyNameReference name, ReaderParameters parameters)
        {
            if (name is null) throw new ArgumentNullException(nameof(name));
            if (parameters is null) throw new ArgumentNullException(nameof(parameters));

            return TryGetAssembly(name, out Assembly assembly) is false
                   || assembly is null ? null : GetDefinition(assembly, parameters);
        }

        private AssemblyDefinition GetDefinition(Assembly assembly, ReaderParameters parameters)
        {
            if (!cachedDefinitions.TryGetValue(assembly.Location, out AssemblyDefinition definition))
            {
                definition = parameters is null
                    ? AssemblyDefinition.ReadAssembly(assembly.Location)
                    : AssemblyDefinition.ReadAssembly(assembly.Location, parameters);
                cachedDefinitions.Add(assembly.Location, definition);
            }

            return definition;
        }

        private bool TryGetAssembly(AssemblyNameReference name, out Assembly assembly)
        {
            // Name.Name passes through Path.GetFileNameWithoutExtension and is compared with each
            // loaded assembly's location treated the same way.
            var lAssFileName = Path.GetFileNameWithoutExtension(name.Name);

            if(cachedAssemblies.TryGetValue(lAssFileName,out assembly))
            {
                return true;
            }

            assembly = AppDomain.CurrentDomain
                                 .GetAssemblies()
                                 .Where(a => !a.IsDynamic
                                             && !string.IsNullOrWhiteSpace(a.Location)
                                             && Path.GetFileNameWithoutExtension(a.Location)
                                                    .Equals(lAssFileName, StringComparison.InvariantCultureIgnoreCase))
                                 .FirstOrDefault();

            // Add is reached only on a cache miss, so each key is stored once.
            cachedAssemblies.Add(lAssFileName,assembly);
            return assembly != null; 
        }
    }
}
