/*
 * Wraps a host IPolyCurveEntity as a PolyCurve, a Curve subtype. InitType registers a factory for
 * that host type. The Wrap overloads route through the generic Geometry wrapper, while the Unwrap
 * overloads read the typed host back out, for single values, arrays and nested arrays.
 */
using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;
using System.Linq;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    /// Represents a curve which is pieced together by joining smaller curves end
    /// to end.
    /// </summary>
    public partial class PolyCurve : Curve
    {
        #region Constructors

        /// <summary>
        /// Internal constructor
        /// </summary>
        internal PolyCurve(IPolyCurveEntity host, bool persist)
            : base(host, persist)
        {
        }

        public override string ToString()
        {
            // NumberOfCurves is fetched from the host on every call.
            return "PolyCurve(NumberOfCurves = " + NumberOfCurves + ")";
        }

        #endregion

        #region INTERNAL METHODS

        #region Internal Properties

        internal IPolyCurveEntity PolyCurveEntity
        {
            // Null when the host is not an IPolyCurveEntity.
            get { return HostImpl as IPolyCurveEntity; }
        }

        #endregion

        #region Type Registration

        internal static void InitType()
        {
            RegisterHostType(typeof(IPolyCurveEntity),
                (host, persist) => new PolyCurve(host as IPolyCurveEntity, persist));
        }

        #endregion

        #region Wrap/Unwrap Methods

        internal static PolyCurve Wrap(IPolyCurveEntity host, bool persist = true)
        {
            // Goes through the generic Geometry wrapper and casts the result; anything that is not
            // a PolyCurve comes back as null.
            return Geometry.Wrap(host, persist, null) as PolyCurve;
        }

        internal static PolyCurve[] Wrap(IPolyCurveEntity[] hosts, bool persist = true)
        {
            // Each element goes through the single-value Wrap, so an element that does not come
            // back as a PolyCurve becomes a null entry.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static PolyCurve[][] Wrap(IPolyCurveEntity[][] hosts, bool persist = true)
        {
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static IPolyCurveEntity[][] Unwrap(PolyCurve[][] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IPolyCurveEntity[] Unwrap(PolyCurve[] o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IPolyCurveEntity[] Unwrap(IEnumerable<PolyCurve> o)
        {
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static IPolyCurveEntity Unwrap(PolyCurve o)
        {
            // Throws on a null PolyCurve.
            return o.PolyCurveEntity;
        }

        #endregion

        #endregion
    }
}
