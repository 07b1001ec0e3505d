// Written for the build from its callers in this part: a plane through an origin with a normal, wrapping the
// kernel's plane entity.
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.DesignScript.Geometry
{
    public class Plane : Geometry
    {
        internal Plane(IPlaneEntity host, bool persist) : base(host, persist) { }

        internal IPlaneEntity PlaneEntity { get { return HostImpl as IPlaneEntity; } }

        internal static void InitType()
        {
            RegisterHostType(typeof(IPlaneEntity), (host, persist) => new Plane(host as IPlaneEntity, persist));
        }

        public static Plane XY() { return Wrap(HostFactory.Factory.PlaneXY()); }

        internal static Plane Wrap(IPlaneEntity host, bool persist = true)
        {
            return host == null ? null : new Plane(host, persist);
        }

        internal static IPlaneEntity Unwrap(Plane o)
        {
            return o.PlaneEntity;
        }
    }
}
