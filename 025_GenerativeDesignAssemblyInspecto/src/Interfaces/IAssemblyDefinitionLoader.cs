using Mono.Cecil;

namespace GenerativeDesign.AssemblyInspector.Interfaces
{
    public interface IAssemblyDefinitionLoader
    {
        /// <summary>
        /// Returns <see cref="AssemblyDefinition"/> found at the provided path.
        /// </summary>
        /// <param name="assemblyPath"> Path to assembly file (.dll file). </param>
        /// <exception cref="System.IO.FileNotFoundException" />
        AssemblyDefinition LoadFromPath(string assemblyPath);

        /// <summary>
        /// Returns false with a null definition instead of throwing.
        /// </summary>
        bool TryLoadFromPath(string assemblyPath,out AssemblyDefinition assemblyDefinition);
    }
}
