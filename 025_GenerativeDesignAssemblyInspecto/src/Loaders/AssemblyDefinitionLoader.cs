/*
 * Reads Cecil assembly definitions from files, resolving their references with the supplied
 * resolver, and keeps each definition per path string so repeated inspections share one read.
 * TryLoadFromPath turns every failure of LoadFromPath into false.
 */
using GenerativeDesign.AssemblyInspector.Interfaces;
using Mono.Cecil;
using System;
using System.Collections.Generic;
using System.IO;

namespace GenerativeDesign.AssemblyInspector.Loaders
{
    public class AssemblyDefinitionLoader : IAssemblyDefinitionLoader
    {
        /// <summary>
        /// Keyed by the exact path text with ordinal comparison, so two spellings of one file give
        /// two definitions; entries are never removed or disposed here.
        /// </summary>
        private readonly Dictionary<string, AssemblyDefinition> cachedDefinitions;
        private readonly ReaderParameters readerParameters;

        public AssemblyDefinitionLoader(IAssemblyResolver assemblyResolver)
        {
            if (assemblyResolver is null) throw new ArgumentNullException(nameof(assemblyResolver));

            cachedDefinitions = new Dictionary<string, AssemblyDefinition>();
            readerParameters = new ReaderParameters { AssemblyResolver = assemblyResolver };
        }

        public AssemblyDefinition LoadFromPath(string assemblyPath)
        {
            // The file check runs before the cache, so a cached path whose file has since
            // disappeared throws.
            if (!File.Exists(assemblyPath)) throw new FileNotFoundException("Cannot find assembly on given path", assemblyPath);


            if (cachedDefinitions.TryGetValue(assemblyPath, out AssemblyDefinition definition))
            {
                return definition;
            }

            var lDefinition = AssemblyDefinition.ReadAssembly(assemblyPath, readerParameters);
            cachedDefinitions.Add(assemblyPath, lDefinition);
            return lDefinition;
        }

        public bool TryLoadFromPath(string assemblyPath, out AssemblyDefinition assemblyDefinition)
        {
            try
            {
                assemblyDefinition = LoadFromPath(assemblyPath);
                return true;
            }
            catch
            {
                assemblyDefinition = null;
                return false;
            }
        }
    }
}
