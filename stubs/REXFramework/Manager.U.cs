// Stand-in for the structural modules' framework library (Autodesk.REX.Framework): the manager
// component's events (regional settings loaded or changed).
namespace Autodesk.REX.Framework
{
    public enum REXManagerEventType
    {
        eRegionalSettingsChanged,
        eRegionalSettingsLoad
    }

    public partial class REXManagerEventArgs
    {
        public REXManagerEventType Type;
        public object Object;
    }

    public delegate void REXManagerHandler(object sender, ref REXManagerEventArgs e);
}

namespace Autodesk.REX.Framework
{
    using System;
    using System.IO;
    using System.Reflection;

    public partial class REXContext
    {
        public REXContext() { }

        /// <summary>A copy of the source context (see Set).</summary>
        public REXContext(REXContext source)
        {
            REXContext self = this;
            Set(ref self, ref source);
        }
    }

    public partial class REXEnvironment
    {
        /// <summary>The engine's background service is a Windows program: there is none to start here.</summary>
        public void StartService() { }

        public void StopService() { }
    }
}

namespace REX.Common
{
    using System;
    using System.IO;
    using System.Reflection;
    using Autodesk.REX.Framework;

    /// <summary>Resolves the engine's shared assemblies (the framework and components) from the engine root folder.</summary>
    public static partial class REXSharedAssemblies
    {
        private static bool initialized;

        public static void Initialize()
        {
            if (initialized) return;
            initialized = true;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string file = Path.Combine(REXEnvironment.RootFolder, new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
        }
    }
}
