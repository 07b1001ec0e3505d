namespace Autodesk.AdvanceSteel.Runtime
{
    /// <summary>
    /// The loader creates the entry-point class and calls Initialize once after the assembly is
    /// loaded.
    /// </summary>
    public interface IExtensionApplication
    {
        /// <summary>
        /// Initializes the platform application.
        /// Will be called once just after the C# application is loaded.
        /// </summary>
        void Initialize();

        void Terminate();
    }
}
