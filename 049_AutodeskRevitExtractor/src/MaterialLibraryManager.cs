using System;
using System.IO;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// Points the rendering material library at the folder found for the engine (set as the
    /// MatLibRoot environment of the process while the engine runs) and restores it on dispose.
    /// </summary>
    public sealed class MaterialLibraryManager : IDisposable
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(MaterialLibraryManager));
        private const string OverrideVariable = "MatLibOverridePath";
        private string m_previous;
        private bool m_set;

        /// <summary>With a folder that exists the library is taken from there; null keeps the default.</summary>
        public void Initialize(string overridePath)
        {
            if (string.IsNullOrEmpty(overridePath) || !Directory.Exists(overridePath))
            {
                Log.Info("Using the default material library.");
                return;
            }
            m_previous = Environment.GetEnvironmentVariable(OverrideVariable);
            Environment.SetEnvironmentVariable(OverrideVariable, overridePath);
            m_set = true;
            Log.InfoFormat("Using the material library in {0}", overridePath);
        }

        public void Dispose()
        {
            if (m_set) Environment.SetEnvironmentVariable(OverrideVariable, m_previous);
            m_set = false;
        }
    }
}
