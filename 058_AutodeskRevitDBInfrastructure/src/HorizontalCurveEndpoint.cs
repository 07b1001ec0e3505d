using System;
using Gardenia.AlignmentCLR;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB.Infrastructure
{
    /// <summary>
    /// A horizontal curve endpoint is used to describe a location on a horizontal curve.
    /// </summary>
    public class HorizontalCurveEndpoint
    {

        /// <summary>
        /// Maps the geometry engine's segment kind onto the public kind one to one, so the engine
        /// enum stays out of the public API. Any engine value with no case here throws, so adding a
        /// kind to HCurveType needs a matching case.
        /// </summary>
        internal static HorizontalCurveType ToHorizontalCurveType(HCurveType hrizType)
        {
            switch (hrizType)
            {
                case HCurveType.CURVE_TYPE_LINE:
                    return HorizontalCurveType.Line;
                case HCurveType.CURVE_TYPE_ARC:
                    return HorizontalCurveType.Arc;
                case HCurveType.CURVE_TYPE_SPIRAL:
                    return HorizontalCurveType.Spiral;
                case HCurveType.CURVE_TYPE_UNKNOWN:
                    return HorizontalCurveType.Unknown;
                default:
                    // Unknown is mapped above, so only values outside the four listed kinds reach
                    // here.
                    throw new Autodesk.Revit.Exceptions.InvalidOperationException("Curve type not supported.");
            }
        }
        /// <summary>
        /// The station of the endpoint
        /// </summary>
        public double Station { get; internal set; }
        /// <summary>
        /// the type of the curve before the endpoint
        /// </summary>
        public HorizontalCurveType PreviousCurveType { get; internal set; }
        /// <summary>
        /// the type of the curve after the endpoint
        /// </summary>
        public HorizontalCurveType NextCurveType { get; internal set; }

        /// <summary>
        /// Internal so only this assembly creates endpoints and fills the internal setters.
        /// </summary>
        internal HorizontalCurveEndpoint()
        {
        }
    }
}
