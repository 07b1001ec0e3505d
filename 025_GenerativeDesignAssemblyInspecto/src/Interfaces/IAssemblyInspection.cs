/*
 * Contract for one inspection that answers true or false using assemblies obtained from the given
 * loader.
 */
namespace GenerativeDesign.AssemblyInspector.Interfaces
{
    public interface IAssemblyInspection
    {
        bool Check(IAssemblyDefinitionLoader assemblyDefinitionLoader);
    }
}
