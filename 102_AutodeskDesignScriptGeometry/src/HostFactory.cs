// Written for the build from its callers in this part: the holder of the geometry kernel's factory, the
// document scale factor and the queue of host entities whose wrappers were finalized (disposed later, on
// the thread that next creates geometry). The factory is the kernel's IGeometryFactory implementation,
// found in the kernel assembly.
using System;
using System.Collections.Concurrent;
using System.IO;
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

        /// <summary>The file as given when it exists; else, for a relative name, the file of that name in the
        /// folder of the script being run (GeometrySettings.RootModulePath) or of the application, when it is
        /// there; else the name as given.</summary>
        public static string LocateFile(string fileName)
        {
            if (File.Exists(fileName) || Path.IsPathRooted(fileName)) return fileName;
            foreach (string root in new[] { GeometrySettings.RootModulePath, AppDomain.CurrentDomain.BaseDirectory })
            {
                if (string.IsNullOrEmpty(root)) continue;
                string folder = Directory.Exists(root) ? root : Path.GetDirectoryName(root);
                string candidate = Path.Combine(folder ?? "", fileName);
                if (File.Exists(candidate)) return candidate;
            }
            return fileName;
        }

        /// <summary>Wraps each host entity in its geometry class.</summary>
        internal static T[] ToArray<T, TEntity>(TEntity[] hosts, bool persist, DesignScriptEntity context)
            where T : Geometry where TEntity : IGeometryEntity
        {
            return hosts.Select(h => Geometry.Wrap(h, persist, context) as T).ToArray();
        }
    }

    /// <summary>Settings of the script run the geometry is made in.</summary>
    [SupressImportIntoVM]
    public static class GeometrySettings
    {
        /// <summary>The path of the script being run; relative file names are found beside it.</summary>
        public static string RootModulePath { get; set; }
    }
}
