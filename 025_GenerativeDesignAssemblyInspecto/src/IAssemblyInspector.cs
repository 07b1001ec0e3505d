using GenerativeDesign.AssemblyInspector.Interfaces;

namespace GenerativeDesign.AssemblyInspector
{
    // There are many different ways to check if an assembly function/method might be loadable in Dynamo
    // In order to do this, I've created a IAssemblyInspector. 
    // The idea is to be able to check different inspectors against an assembly function. 
    // For example, you might want to check if the method returns something.
    // And another inspector might look to see if the function returns a Point3d.
    // The developer can decide which inspection they would like to use.
    // For simple inspections, you might want to use the AnyOf/AllOff inspectors. 

    public interface IAssemblyInspector
    {
        /// <summary>
        /// The loader handed to each inspection that is checked.
        /// </summary>
        IAssemblyDefinitionLoader AssemblyDefinitionLoader { get; }

        /// <summary>
        /// Runs the given inspection and returns its result.
        /// </summary>
        bool Inspect(IAssemblyInspection inspection);
    }
}
