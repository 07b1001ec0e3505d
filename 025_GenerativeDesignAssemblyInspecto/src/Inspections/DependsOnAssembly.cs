/*
 * Loads the function's assembly through the supplied loader and passes when any assembly it
 * references names one of the host dependencies; an unloadable assembly gives false and a null
 * loader throws.
 */
using GenerativeDesign.AssemblyInspector.Interfaces;
using Mono.Cecil;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GenerativeDesign.AssemblyInspector.Inspections
{
    public class DependsOnAssembly : IAssemblyInspection
    {
        private readonly FunctionDetails details;
        private readonly ICollection<string> hostApplicationDependencies;

        public DependsOnAssembly(FunctionDetails functionDetails, ICollection<string> hostDependenciesList)
        {
            this.details = functionDetails;
            this.hostApplicationDependencies = hostDependenciesList;
        }

        public bool Check(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            var lAssembly = GetAssembly(assemblyDefinitionLoader);

            if (lAssembly is null) return false;

            var lreferencedassemblies = lAssembly.GetReferencedAssemblies();
            if (lreferencedassemblies is null) return false;

            foreach (AssemblyNameReference referencedAssembly in lreferencedassemblies)
            {
                // A substring test: the entry "Core" matches the references "DynamoCore" and
                // "ProtoCore" alike, and only references of the main module are looked at.
                if (hostApplicationDependencies.Any(referencedAssembly.Name.Contains))
                {
                    return true;
                }
            }

            return false;
        }

        private AssemblyDefinition GetAssembly(IAssemblyDefinitionLoader assemblyDefinitionLoader)
        {
            if (assemblyDefinitionLoader is null) throw new ArgumentNullException(nameof(assemblyDefinitionLoader));

            // The path comes from FunctionDetails.GetAssemblyFullPath, so a missing file can still
            // be found through a loaded assembly of the same name; AssemblyDefinitionLoader
            // reports failure for a null path.
            return assemblyDefinitionLoader.TryLoadFromPath(details.GetAssemblyFullPath(), out var lAssembly) ? lAssembly : null;
        }
    }
}
