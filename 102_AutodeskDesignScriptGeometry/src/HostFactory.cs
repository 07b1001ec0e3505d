// Written for the build from its callers in this part: the holder of the geometry kernel's factory, the
// document scale factor and the queue of host entities whose wrappers were finalized (disposed later, on
// the thread that next creates geometry). The factory is the kernel's IGeometryFactory implementation,
// found in the kernel assembly.
using System;
using System.Collections.Concurrent;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    [SupressImportIntoVM]
    public class HostFactory
    {
        private static readonly Lazy<HostFactory> instance = new Lazy<HostFactory>(() => new HostFactory());
        private readonly Lazy<IGeometryFactory> factory = new Lazy<IGeometryFactory>(LoadFactory);
        private readonly ConcurrentQueue<IDesignScriptEntity> pendingDisposals = new ConcurrentQueue<IDesignScriptEntity>();

        public static HostFactory Instance { get { return instance.Value; } }

        public static IGeometryFactory Factory { get { return Instance.factory.Value; } }

        /// <summary>Document units per kernel unit.</summary>
        public double ScaleFactor { get; set; } = 1.0;

        private static IGeometryFactory LoadFactory()
        {
            Type type = typeof(IGeometryFactory).Assembly.GetTypes()
                .FirstOrDefault(t => typeof(IGeometryFactory).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract);
            if (type == null) throw new InvalidOperationException("No geometry factory found in " + typeof(IGeometryFactory).Assembly.GetName().Name);
            return (IGeometryFactory)Activator.CreateInstance(type);
        }

        internal void MarkDSEntityForDisposal(DesignScriptEntity entity)
        {
            IDesignScriptEntity host = entity.HostImpl;
            if (host != null) pendingDisposals.Enqueue(host);
        }

        internal void clearPendingDisposals()
        {
            IDesignScriptEntity host;
            while (pendingDisposals.TryDequeue(out host)) host.Dispose();
        }
    }

    /// <summary>The state of the script run that the library's entities are made in.</summary>
    [SupressImportIntoVM]
    public class Application
    {
        public static Application Instance { get; } = new Application();

        /// <summary>True while the engine runs a script.</summary>
        public bool IsExecuting { get; set; }
    }

    [SupressImportIntoVM]
    public static class GeometryExtension
    {
        /// <summary>The number format of coordinates and lengths in the geometry's texts.</summary>
        public const string DoublePrintFormat = "F3";
    }
}
