// Written for the build from its callers in this part: the base of the wrapped geometry types. It keeps the
// table of host types (filled by each class's InitType) and wraps a host entity in the class registered for
// the most specific host interface it implements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Wrappers are made from the kernel entity's interface type, looked up in the static table
    /// below, so the class a caller gets depends on which InitType methods registered.
    /// </summary>
    public class Geometry : DesignScriptEntity
    {
        /// <summary>
        /// Keyed by host interface, with one constructor per key; registering the same interface
        /// again replaces the earlier constructor.
        /// </summary>
        private static readonly Dictionary<Type, Func<IGeometryEntity, bool, Geometry>> hostTypes =
            new Dictionary<Type, Func<IGeometryEntity, bool, Geometry>>();

        /// <summary>
        /// Runs once, before Geometry is first used, so the table is filled before any Wrap reads
        /// it.
        /// </summary>
        static Geometry()
        {
            // Every class of this library with an InitType registers its host type.
            foreach (Type type in typeof(Geometry).Assembly.GetTypes())
            {
                // Type.EmptyTypes restricts the match to a parameterless InitType. NonPublic is
                // included because the InitType methods are internal.
                MethodInfo init = type.GetMethod("InitType", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);
                // Types that have an InitType but are not DesignScriptEntity are skipped.
                if (init != null && typeof(DesignScriptEntity).IsAssignableFrom(type)) init.Invoke(null, null);
            }
        }

        internal Geometry(IGeometryEntity host, bool persist) : base(host, persist) { }

        /// <summary>
        /// Null when the host is not an IGeometryEntity.
        /// </summary>
        internal IGeometryEntity GeometryEntity { get { return HostImpl as IGeometryEntity; } }

        internal static void RegisterHostType(Type hostType, Func<IGeometryEntity, bool, Geometry> constructor)
        {
            // Locked because Wrap reads the same dictionary.
            lock (hostTypes) hostTypes[hostType] = constructor;
        }

        /// <summary>Wraps the host in the class registered for its most specific host interface (a plain
        /// Geometry when none is); a context entity becomes the new wrapper's parent.</summary>
        internal static Geometry Wrap(IGeometryEntity host, bool persist = true, DesignScriptEntity context = null)
        {
            if (host == null) return null;
            List<KeyValuePair<Type, Func<IGeometryEntity, bool, Geometry>>> matches;
            // The matching entries are copied under the lock, so the choice below works on a
            // snapshot.
            lock (hostTypes) matches = hostTypes.Where(t => t.Key.IsInstanceOfType(host)).ToList();
            // The most specific match is the one that no other match derives from. For example, if
            // a host matches A and B and A is assignable from B, A is dropped and B's constructor
            // kept. With no match, best is the default pair, whose Value is null.
            var best = matches.FirstOrDefault(m => !matches.Any(o => o.Key != m.Key && m.Key.IsAssignableFrom(o.Key)));
            Geometry geometry = best.Value != null ? best.Value(host, persist) : new Geometry(host, persist);
            // The context entity becomes the wrapper's parent in its tags.
            if (context != null) geometry.Tags.Parent = context;
            return geometry;
        }

        internal static Geometry[] Wrap(IGeometryEntity[] hosts, bool persist = true)
        {
            // Null elements become null entries at the same index.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IGeometryEntity Unwrap(Geometry o)
        {
            // A null o throws NullReferenceException here, unlike Vector.Unwrap.
            return o.GeometryEntity;
        }

        internal static IGeometryEntity[] Unwrap(IEnumerable<Geometry> o)
        {
            return o.Select(Unwrap).ToArray();
        }
    }

    public partial class Topology : Geometry
    {
        internal Topology(ITopologyEntity host, bool persist) : base(host, persist) { }
    }

    public class Surface : Topology
    {
        internal Surface(ISurfaceEntity host, bool persist) : base(host, persist) { }

        internal static void InitType()
        {
            // Lets Geometry.Wrap build a Surface for hosts whose most specific registered
            // interface is ISurfaceEntity.
            RegisterHostType(typeof(ISurfaceEntity), (host, persist) => new Surface(host as ISurfaceEntity, persist));
        }

        /// <summary>
        /// Goes through the table, so a host matching a more derived registered interface comes
        /// back as that subclass. The result is null when the chosen class is not a Surface.
        /// </summary>
        internal static Surface Wrap(ISurfaceEntity host, bool persist = true) { return Geometry.Wrap(host, persist) as Surface; }
        internal static ISurfaceEntity Unwrap(Surface o) { return o.HostImpl as ISurfaceEntity; }
        internal static ISurfaceEntity[] Unwrap(IEnumerable<Surface> o) { return o.Select(Unwrap).ToArray(); }
    }

    public class PolySurface : Surface
    {
        internal PolySurface(IPolySurfaceEntity host, bool persist) : base(host, persist) { }

        internal static void InitType()
        {
            RegisterHostType(typeof(IPolySurfaceEntity), (host, persist) => new PolySurface(host as IPolySurfaceEntity, persist));
        }

        /// <summary>
        /// Returns null when the table picks a class that is not a PolySurface, such as a plain
        /// Surface.
        /// </summary>
        internal static PolySurface Wrap(IPolySurfaceEntity host, bool persist = true) { return Geometry.Wrap(host, persist) as PolySurface; }
    }

    public class Cone : Solid
    {
        internal Cone(IConeEntity host, bool persist) : base(host, persist) { }

        internal static void InitType()
        {
            // Cone hosts wrapped through Geometry.Wrap become Cone.
            RegisterHostType(typeof(IConeEntity), (host, persist) => new Cone(host as IConeEntity, persist));
        }
    }

    public class Cuboid : Solid
    {
        internal Cuboid(ICuboidEntity host, bool persist) : base(host, persist) { }

        internal static void InitType()
        {
            RegisterHostType(typeof(ICuboidEntity), (host, persist) => new Cuboid(host as ICuboidEntity, persist));
        }

        /// <summary>
        /// Returns null when the table's choice for the host is not a Cuboid.
        /// </summary>
        internal static Cuboid Wrap(ICuboidEntity host, bool persist = true) { return Geometry.Wrap(host, persist) as Cuboid; }
    }

    public class NurbsCurve : Curve
    {
        internal NurbsCurve(INurbsCurveEntity host, bool persist) : base(host, persist) { }

        internal static void InitType()
        {
            RegisterHostType(typeof(INurbsCurveEntity), (host, persist) => new NurbsCurve(host as INurbsCurveEntity, persist));
        }

        /// <summary>
        /// Returns null when the table's choice for the host is not a NurbsCurve.
        /// </summary>
        internal static NurbsCurve Wrap(INurbsCurveEntity host, bool persist = true) { return Geometry.Wrap(host, persist) as NurbsCurve; }
    }
}
