using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Interfaces;
using Geometry = Autodesk.DesignScript.Geometry.Geometry;

namespace Autodesk.DesignScript.Geometry
{
    /// <summary>
    ///     A Curve is a one-dimensional geometry object, with zero surface area and zero volume.
    /// </summary>
    public class Curve : Geometry
    {
        internal Curve(ICurveEntity host, bool persist)
            : base(host, persist)
        {
        }

        public override string ToString()
        {
            // StartPoint and EndPoint each wrap a fresh point from the host entity. Each call to
            // ToString therefore builds two new Point wrappers.
            return @"Curve(StartPoint = " + StartPoint + @", EndPoint = " + EndPoint +")";
        }

        #region Internal static methods

        internal static void InitType()
        {
            // Registers the factory that turns an ICurveEntity host into a Curve. The cast uses
            // "as", so a host of another type reaches the constructor as null.
            RegisterHostType(typeof(ICurveEntity), (IGeometryEntity host, bool persist) => { return new Curve(host as ICurveEntity, persist); });
        }

        internal static Curve Wrap(ICurveEntity host, bool persist = true)
        {
            return Geometry.Wrap(host, persist, null) as Curve;
        }

        internal static Curve[] Wrap(ICurveEntity[] hosts, bool persist = true)
        {
            // Select keeps the order and count of the input. Element i of the result wraps
            // hosts[i]. A null array throws ArgumentNullException from Select.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static Curve[][] Wrap(ICurveEntity[][] hosts, bool persist = true)
        {
            // Each inner array is wrapped separately, so a jagged input keeps its shape in the
            // result.
            return hosts.Select(x => Wrap(x, persist)).ToArray();
        }

        internal static ICurveEntity[][] Unwrap(Curve[][] o)
        {
            // Each inner array is unwrapped separately, so the jagged shape is kept.
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ICurveEntity[] Unwrap(Curve[] o)
        {
            // The output has the same length and order as the input. A null element reaches
            // Unwrap(Curve) and throws NullReferenceException there.
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ICurveEntity[] Unwrap(IEnumerable<Curve> o)
        {
            // The sequence is enumerated once into an array, in enumeration order.
            return o.Select(x => Unwrap(x)).ToArray();
        }

        internal static ICurveEntity Unwrap(Curve o)
        {
            // Reads the host through the CurveEntity property. A null curve throws
            // NullReferenceException.
            return o.CurveEntity;
        }

        #endregion

        #region public factory methods

        /// <summary>
        ///     Create a line on the surface by parameters.
        /// </summary>
        /// <param name="baseSurface">A surface onto which the parameter line will be projected.</param>
        /// <param name="startParams">The start parameter of the resulting line.</param>
        /// <param name="endParams">The end parameter of the resulting line.</param>
        /// <returns>A parameter line on a surface.</returns>
        public static Curve ByParameterLineOnSurface(Surface baseSurface, UV startParams, UV endParams)
        {
            // The UV parameters are unwrapped as given and are not scaled, because parameter space
            // has no unit.
            return Wrap(HostFactory.Factory.CurveByParameterLineOnSurface(Surface.Unwrap(baseSurface), UV.Unwrap(startParams), UV.Unwrap(endParams)));
        }

        /// <summary>
        /// Creates a curve that represents a blend
        /// between two other curves.
        /// </summary>
        /// <param name="curve1">The first curve to blend.</param>
        /// <param name="curve2">The second curve to blend.</param>
        /// <param name="endOrStart1">True if the blend
        /// should use the end of the first curve and False
        /// if the blend should uses the first.
        /// Default value is True, use the end of the first curve.</param>
        /// <param name="endOrStart2">True if the blend
        /// should use the end of the second curve and False
        /// if the blend should uses the first.
        /// Default value is False, use the start of the second curve.</param>
        /// <param name="isG2Continuous">True if the blend
        /// should be G2-continuous and False if not.
        /// Default value is false, use G1 continuity.</param>
        /// <returns>Returns the blended curve between
        /// curve1 and curve2</returns>
        public static Curve ByBlendBetweenCurves(Curve curve1, Curve curve2, bool endOrStart1 = true, bool endOrStart2 = false, bool isG2Continuous = false)
        {
            // The end choices and the continuity flag pass straight through to the host factory.
            return Wrap(HostFactory.Factory.CurveByBlendBetweenCurves(Curve.Unwrap(curve1), Curve.Unwrap(curve2), endOrStart1, endOrStart2, isG2Continuous));
        }

        /// <summary>
        /// Creates a curve that represents an isocurve 
        /// on a given surface. This method posits an XY-parametric space 
        /// (with the X and Y axes parallel to the principal axes of 
        /// the surface) and calculates the curve on the surface corresponding 
        /// to wither the X or Y direction in parameter space.
        /// </summary>
        /// <param name="baseSurface">The surface 
        /// where an isocurve is created. Since an isocurve represents
        /// parameters in XY space that have been mapped to a surface, the 
        /// isocurve will lie on the surface.</param>
        /// <param name="direction">The direction in parameter space
        /// that defines the isocurve. 0 for the X direction, 
        /// 1 for the Y direction. Default value is 0, the X direction.</param>
        /// <param name="parameter">The parametric value of the parameter line 
        /// along the given direction. The value a U "0.0" represents a line 
        /// through the minimum corner of the surface's bounding box perpendicular to the 
        /// principal X axis.
        /// The given value is normalized, so it should be 
        /// between 0.0 and 1.0 where 1.0 
        /// represents the length [Width | Height]. Default value is 0.0.</param>
        /// <returns>A curve that lies on a surface and
        /// represents an isocurve in parameter space.</returns>
        public static Curve ByIsoCurveOnSurface(Surface baseSurface, int direction = 0, double parameter = 0.0)
        {
            // direction and parameter pass through as given. Neither is range-checked here.
            return Wrap(HostFactory.Factory.CurveByIsoCurveOnSurface(Surface.Unwrap(baseSurface), direction, parameter));
        }        

        #endregion

        /// <summary>
        ///     Returns the depended ICurveEntity.
        /// </summary>
        internal ICurveEntity CurveEntity { get { return HostImpl as ICurveEntity; } }

        /// <summary>
        ///     The length (magnitude) of the curve is the result of measuring the 
        ///     actual distance from the start point to the end point of the curve.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double Length 
        { 
            // Internal lengths are converted to user units by multiplying by scaleFactor. With a
            // scaleFactor of 10, an internal length of 2.5 is returned as 25.
            get { return CurveEntity.Length * DesignScriptEntity.scaleFactor; }
        }

        /// <summary>
        ///     Returns true if the Curve is not curved or otherwise determined by the Curve type.
        /// </summary>
        public bool IsPlanar { get { return CurveEntity.IsPlanar; } }

        /// <summary>
        ///     Returns true if Curve has specific geometric representations for its start and end points.
        /// </summary>
        public bool IsClosed { get { return CurveEntity.IsClosed; } }

        /// <summary>
        ///     The geometric start point of the curve.
        /// </summary>
        public Point StartPoint { get { return Point.Wrap(CurveEntity.StartPoint); } }

        /// <summary>
        ///     The geometric end point of the curve.
        /// </summary>
        public Point EndPoint { get { return Point.Wrap(CurveEntity.EndPoint); } }

        /// <summary>
        ///     The overall normal vector for the curve.
        /// </summary>
        [Scaling(Scaling.ScalingDimensionEnum.InverseLength)]
        public Vector Normal {get
        {
            // A vector tagged InverseLength is divided by scaleFactor instead of multiplied. With
            // a scaleFactor of 10, an internal component of 4 is returned as 0.4.
            return Vector.Wrap(CurveEntity.Normal.Scale(1.0/DesignScriptEntity.scaleFactor));
        } 
        }

        /// <summary>
        ///     Returns the 3D point on the Curve corresponding to the normalized parameterization
        /// </summary>
        /// <param name="param">The parameter for consideration</param>
        /// <returns name="Point">The 3d point at the specified parameter</returns>
        public Point PointAtParameter(double param = 0)
        {
            // The parameter is normalized and unitless, so it is passed without scaling. The
            // resulting point is wrapped as returned by the host.
            return Point.Wrap(CurveEntity.PointAtParameter(param));
        }

        /// <summary>
        ///     Returns the vector tangent to specified point on the curve (parameter)
        /// </summary>
        /// <param name="param">The parameter at which to obtain the tangent vector</param>
        /// <returns name="Vector">The tangent vector</returns>
        [Scaling(Scaling.ScalingDimensionEnum.InverseLength)]
        public Vector TangentAtParameter(double param = 0)
        {
            // The parameter is not scaled, because it carries no unit. Only the returned vector is
            // converted, by dividing by scaleFactor.
            return Vector.Wrap(CurveEntity.TangentAtParameter(param).Scale(1.0 / DesignScriptEntity.scaleFactor));
        }

        /// <summary>
        ///     Returns the vector roughly normal to specified point on the curve (parameter)
        /// </summary>
        /// <param name="param">The parameter at which to obtain the normal vector</param>
        /// <returns name="Vector">The normal vector</returns>
        [Scaling(Scaling.ScalingDimensionEnum.InverseLength)]
        public Vector NormalAtParameter(double param = 0)
        {
            // The normal is converted like the tangent, by dividing by scaleFactor.
            return Vector.Wrap(CurveEntity.NormalAtParameter(param).Scale(1.0 / DesignScriptEntity.scaleFactor));
        }

        /// <summary>
        ///     Returns the vector roughly normal to specified point on the side of the curve at the given parameter
        /// </summary>
        /// <param name="param">The parameter at which to obtain the normal vector</param>
        /// <param name="side">The side at which to query the normal vector</param>
        /// <returns name="Vector">The normal vector</returns>
        [Scaling(Scaling.ScalingDimensionEnum.InverseLength)]
        public Vector NormalAtParameter(double param = 0, bool side = false)
        {
            // side is passed through unchanged, and the returned vector is divided by scaleFactor.
            return Vector.Wrap(CurveEntity.NormalAtParameter(param, side).Scale(1.0 / DesignScriptEntity.scaleFactor));
        }

        /// <summary>
        ///     Returns the coordinate system tangent to specified point on the curve (parameter)
        /// </summary>
        /// <param name="param">The parameter at which to obtain the coordinate system</param>
        /// <returns name="CoordinateSystem">The coordinate system defined at the given curve parameter</returns>
        public CoordinateSystem CoordinateSystemAtParameter(double param = 0)
        {
            return CoordinateSystem.Wrap(CurveEntity.CoordinateSystemAtParameter(param));
        }

        /// <summary>
        ///     Returns horizontal coordinate system at given parameter
        /// </summary>
        /// <param name="param">The parameter at which to obtain the coordinate system</param>
        /// <returns name="CoordinateSystem">The coordinate system defined at the given curve parameter</returns>
        public CoordinateSystem HorizontalFrameAtParameter(double param = 0)
        {
            return CoordinateSystem.Wrap(CurveEntity.HorizontalFrameAtParameter(param));
        }

        /// <summary>
        ///     Returns the plane at the specified parameter on the curve
        ///     The plane has the curve tangent as its normal vector with the origin at the specified point
        /// </summary>
        /// <param name="param">The parameter at which to obtain the plane</param>
        /// <returns name="Plane">An adapted plane defined at the curve parameter</returns>
        public Plane PlaneAtParameter(double param = 0)
        {
            return Plane.Wrap(CurveEntity.PlaneAtParameter(param));
        }

        /// <summary>
        ///     Returns the point on a given curve at a given segment length along the
        ///     curve from a given curve parameter.
        /// </summary>
        /// <param name="segmentLength">
        ///     The length along the curve from the randomParameter
        ///     to the returned point.
        /// </param>
        /// <returns name="Point">
        ///     The point on a curve at a given length along the curve from 
        ///     a given curve parameter. All dimensional units are in the 
        ///     internal scaled units
        /// </returns>
        public Point PointAtSegmentLength([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            // The argument is put in a list because CheckArgsForAsmExtents takes a list.
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The extents check runs on the value as the caller passed it, in user units. Only
            // after the check is it divided by scaleFactor into internal units. With a scaleFactor
            // of 10, 25 becomes 2.5.
            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return Point.Wrap(CurveEntity.PointAtSegmentLength(segmentLength));
        }

        
        /// <returns name="Point"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use PointAtSegmentLength instead")]
        public Point PointAtDistance([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The deprecated variant uses the same check and conversion as PointAtSegmentLength
            // but calls PointAtDistance on the host.
            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return Point.Wrap(CurveEntity.PointAtDistance(segmentLength));
        }

        /// <summary>
        ///     Returns points equally spaced along the curve's length.
        /// </summary>
        /// <param name="divisions">
        ///     The number of divisions to be divided along the curve. The returned 
        ///     list of points will include the curve endpoints.
        /// </param>
        /// <returns name="Point[]">
        ///     Points (not including endpoints) at divisions, for example if 
        ///     divisions are 4 there will be 3    points in the list
        /// </returns>
        public Point[] PointsAtEqualSegmentLength(int divisions = 10)
        {
            // divisions is a count, not a length, so it is neither checked nor scaled.
            return Point.Wrap(CurveEntity.PointsAtEqualSegmentLength(divisions));
        }

        /// <summary>
        ///     Returns points spaced the same chord length (chord length is the linear distance from point to point) apart.
        /// </summary>
        /// <param name="divisions">
        ///     The number of divisions to be divided along the curve. The returned list of 
        ///     points will include the first and last points on the curve
        /// </param>
        /// <returns name="Point[]">
        ///     Points at divisions, for example if 
        ///     divisions are 4 there will be 4 points in the list
        /// </returns>
        public Point[] PointsAtEqualChordLength(int divisions = 10)
        {
            // divisions is a count and is passed unchanged.
            return Point.Wrap(CurveEntity.PointsAtEqualChordLength(divisions));
        }

        /// <summary>
        ///     Returns the point on a given curve at a given chord  distance from
        ///     a given curve parameter.
        /// </summary>
        /// <param name="chordLength">
        ///     The length from a curve parameter to the returned point measured in a linear distance between 
        ///     the two points.
        /// </param>
        /// <param name="parameterLocation">The curve parameter.</param>
        /// <param name="forward">
        ///     True to get the point forward along the curve, False to get the point
        ///     backward along the curve.
        /// </param>
        /// <returns name="Point">
        ///     The point on the curve.
        /// </returns>
        public Point PointAtChordLength([Scaling(Scaling.ScalingDimensionEnum.Length)]double chordLength = 1.0, double parameterLocation = 0.0, bool forward = true)
        {
            List<double> args = new List<double>();
            args.Add(chordLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            chordLength = chordLength / DesignScriptEntity.scaleFactor;

            // parameterLocation and forward pass through unchanged. Only the chord length is
            // checked and divided by scaleFactor.
            return Point.Wrap(CurveEntity.PointAtChordLength(chordLength, parameterLocation, forward));
        }

        /// <summary>
        ///     Create a locus of points along this Curve, starting from given Point,
        ///     positioned by specified length.
        /// </summary>
        /// <param name="point">
        ///     The point at which measurement of distance starts.
        /// </param>
        /// <param name="segmentLength">
        ///     The distance from point at which the returned point is positioned.
        /// </param>
        /// <returns name="Point[]">
        ///     A Point locus.
        /// </returns>
        public Point[] PointsAtSegmentLengthFromPoint(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")]
            Point point, 
            [Scaling(Scaling.ScalingDimensionEnum.Length)] double segmentLength = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;
            // The start point is unwrapped as given. Only segmentLength is checked and converted
            // to internal units.
            return Point.Wrap(CurveEntity.PointsAtSegmentLengthFromPoint(Point.Unwrap(point), segmentLength));
        }

        /// <summary>
        ///     Create a locus of points along this curve, starting from given Point,
        ///     positioned by specified chord length.
        /// </summary>
        /// <param name="point">
        ///     The point at which measurement of distance starts.
        /// </param>
        /// <param name="chordLength">
        ///     The chord distance from point at which the returned point is positioned.
        ///     The distance is linear.
        /// </param>
        /// <returns name="Point[]">
        ///     Points at the given distance from given point.
        /// </returns>
        public Point[] PointsAtChordLengthFromPoint(
            [DefaultArgument("Point.ByCoordinates(0, 0, 0)")]
            Point point, 
            [Scaling(Scaling.ScalingDimensionEnum.Length)] double chordLength = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(chordLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            chordLength = chordLength / DesignScriptEntity.scaleFactor;

            // The start point is unwrapped as given. Only chordLength is checked and converted to
            // internal units.
            return Point.Wrap(CurveEntity.PointsAtChordLengthFromPoint(Point.Unwrap(point), chordLength));
        }

        /// <returns name="CoordinateSystem"></returns>
        public CoordinateSystem CoordinateSystemAtSegmentLength([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The segment length is checked in user units, then divided by scaleFactor. The frame
            // is returned as the host builds it.
            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return CoordinateSystem.Wrap(CurveEntity.CoordinateSystemAtSegmentLength(segmentLength));
        }

        
        /// <returns name="CoordinateSystem"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use CoordinateSystemAtSegmentLength instead")]
        public CoordinateSystem CoordinateSystemAtDistance([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return CoordinateSystem.Wrap(CurveEntity.CoordinateSystemAtDistance(segmentLength));
        }

        /// <returns name="Plane"></returns>
        public Plane PlaneAtSegmentLength([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The segment length is converted to internal units before the host builds the plane.
            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return Plane.Wrap(CurveEntity.PlaneAtSegmentLength(segmentLength));
        }

        
        /// <returns name="Plane"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use PlaneAtSegmentLength instead")]
        public Plane PlaneAtDistance([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return Plane.Wrap(CurveEntity.PlaneAtDistance(segmentLength));
        }

        
        /// <summary>
        ///     Calculates the segment length along the curve from a curve's starting point. 
        ///     This can be used for determining where to locate a point along a curve when 
        ///     the location is based on a distance from the starting point.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns name="Length">The length to the specified parameter</returns>
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double SegmentLengthAtParameter(double parameter = 0.0)
        {
            // The parameter goes in unscaled. Only the returned length is converted to user units.
            return CurveEntity.SegmentLengthAtParameter(parameter) * DesignScriptEntity.scaleFactor;
        }

        /// <returns name="Length"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use SegmentLengthAtParameter instead")]
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double DistanceAtParameter(double param = 0.0)
        {
            // The deprecated variant scales its result the same way as SegmentLengthAtParameter.
            return CurveEntity.DistanceAtParameter(param) * DesignScriptEntity.scaleFactor;
        }

        
        /// <summary>
        ///     Calculates the curve parameter corresponding to a given segment length distance from
        ///     the start of the curve.
        /// </summary>
        /// <param name="segmentLength">
        ///     The segment length from the start of the curve to the returned 
        ///     Curve parameter.
        /// </param>
        /// <returns name="Parameter">
        ///     The Curve parameter corresponding to the given distance from the 
        ///     start of the curve.
        /// </returns>
        public double ParameterAtSegmentLength([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            // The result is a curve parameter and has no unit, so it is returned without scaling.
            // Only the input length was converted.
            return CurveEntity.ParameterAtSegmentLength(segmentLength);
        }

        /// <returns name="Parameter"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use ParameterAtSegmentLength instead")]
        public double ParameterAtDistance([Scaling(Scaling.ScalingDimensionEnum.Length)]double segmentLength = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(segmentLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            segmentLength = segmentLength / DesignScriptEntity.scaleFactor;

            return CurveEntity.ParameterAtDistance(segmentLength);
        }

        /// <summary>
        ///     Calculates the curve parameter corresponding to a given chord length distance from
        ///     a curve parameter.
        /// </summary>
        /// <param name="chordLength">
        ///     The chord distance from the curve parameter to the returned 
        ///     Curve parameter.
        /// </param>
        /// <param name="parameter">The curve parameter.</param>
        /// <param name="forward">
        ///     True to get the curve parameter forward along the curve, False 
        ///     to get the point backward along the curve.
        /// </param>
        /// <returns name="Parameter">
        ///     The Curve parameter corresponding to the given chord distance 
        ///     from the provided curve parameter.
        /// </returns>
        public double ParameterAtChordLength([Scaling(Scaling.ScalingDimensionEnum.Length)]double chordLength = 0.5, double parameter = 0.0, bool forward = true)
        {
            List<double> args = new List<double>();
            args.Add(chordLength);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            chordLength = chordLength / DesignScriptEntity.scaleFactor;

            // Only chordLength is checked and scaled. The parameter and forward are passed through
            // as given.
            return CurveEntity.ParameterAtChordLength(chordLength, parameter, forward);
        }
        
        /// <summary>
        /// 	Returns the start parameter of the curve
        /// </summary>
        /// <returns name="Parameter"></returns>
        public double StartParameter()
        {
            return CurveEntity.StartParameter();
        }

        /// <summary>
        /// 	Returns the end parameter of the curve.
        /// </summary>
        /// <returns name="Parameter"></returns>
        public double EndParameter()
        {
            return CurveEntity.EndParameter();
        }

        /// <summary>
        ///     Gets the distance along the curve between two parameters.
        /// </summary>
        /// <param name="startParam">The start parameter.</param>
        /// <param name="endParam">The end parameter.</param>
        /// <returns name="Length">The length between the parameters.</returns>
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double SegmentLengthBetweenParameters(double startParam = 0.0, double endParam = 1.0)
        {
            // Both parameters are unitless and go in unchanged. The measured length comes back
            // multiplied by scaleFactor.
            return CurveEntity.SegmentLengthBetweenParameters(startParam, endParam) * DesignScriptEntity.scaleFactor;
        }

        /// <returns name="Length"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use SegmentLengthBetweenParameters instead")]
        [Scaling(Scaling.ScalingDimensionEnum.Length)]
        public double LengthBetweenParameters(double startParam = 0.0, double endParam = 1.0)
        {
            // The deprecated variant scales its result the same way as
            // SegmentLengthBetweenParameters.
            return CurveEntity.LengthBetweenParameters(startParam, endParam) * DesignScriptEntity.scaleFactor;
        }

        /// <summary>
        ///     Gets the parameter at a point on a curve.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns name="Parameter">The parameter at the given point.</returns>
        public double ParameterAtPoint(Point point)
        {
            // The returned parameter is unitless and is not scaled.
            return CurveEntity.ParameterAtPoint(Point.Unwrap(point));
        }

        /// <summary>
        ///     Reverses the curve direction.
        /// </summary>
        /// <returns name="Curve">The reversed curve.</returns>
        public Curve Reverse()
        {
            return Wrap(CurveEntity.Reverse());
        }

        
        /// <summary>
        ///     Constructs a Curve that is offset from this Curve by the provided
        ///     distance.
        /// </summary>
        /// <param name="distance">The distance to offset.</param>
        /// <returns name="Curve">The offset curve.</returns>
        [IsVisibleInDynamoLibrary(false)]
        [IsObsolete("This method is deprecated. Use 'OffsetMany' instead.")]
        [Obsolete("This method is deprecated. Use 'OffsetMany' instead.")]
        public Curve Offset([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The offset distance is checked in user units and then converted. With a scaleFactor
            // of 10, an offset of 5 becomes 0.5 internally.
            distance = distance / DesignScriptEntity.scaleFactor;

            return Wrap(CurveEntity.Offset(distance));
        }

        /// <summary>
        ///     Constructs a sequence of Curves that are offset from
        ///     this Curve by the provided signed distance, optionally within the plane
        ///     defined by the given plane normal determining the outward direction.
        /// </summary>
        /// <param name="signedDistance">The distance to offset with sign convention.</param>
        /// <param name="planeNormal">The normal, which when taken as the normal of a plane,
        /// determines the outside of the plane. This parameter also determines
        /// the plane in which the offset operation is executed. If no normal is
        /// provided, then the function uses the global defined normal.</param>
        /// <returns name="Curve[]">Collection of offset curves.</returns>
        [AllowRankReduction]
        public Curve[] OffsetMany([DefaultArgument("1")][Scaling(Scaling.ScalingDimensionEnum.Length)]double signedDistance, [DefaultArgument("null")]Vector planeNormal)
        {
            List<double> args = new List<double>();
            args.Add(signedDistance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The sign is kept through the division, so a negative offset stays negative in
            // internal units.
            signedDistance = signedDistance / DesignScriptEntity.scaleFactor;

            // planeNormal is unwrapped without being scaled, because only its direction is used
            // here. A null planeNormal reaches Vector.Unwrap as null.
            return Wrap(CurveEntity.OffsetMany(signedDistance, Vector.Unwrap(planeNormal)));
        }

        /// <summary>
        ///     Constructs a Curve by pulling this Curve onto a Plane so that each point
        ///     on the resulting Curve is the closest point of the original Curve onto the
        ///     Plane.
        /// </summary>
        /// <param name="plane">The plane onto which to pull the curve.</param>
        /// <returns name="Curve">The new pulled curve.</returns>
        public Curve PullOntoPlane(Plane plane)
        {
            return Wrap(CurveEntity.PullOntoPlane(Plane.Unwrap(plane)));
        }

        /// <summary>
        ///     Constructs a Curve by pulling this Curve onto a Surface so that each
        ///     point on the resulting Curve is the closest point of the original
        ///     Curve onto the Surface.
        /// </summary>
        /// <param name="surface">The surface onto which to pull the curve.</param>
        /// <returns name="Curve">The new pulled curve.</returns>
        public Curve PullOntoSurface(Surface surface)
        {
            return Wrap(CurveEntity.PullOntoSurface(Surface.Unwrap(surface)));
        }

        
        /// <summary>
        ///     Constructs a Curve array by dividing the original Curve equally based
        ///     on a division count.For example, on a straight line, the parameter 
        ///     defines how many equal segments the line is to be divided into.
        /// </summary>
        /// <param name="divisions">The number of divisions.</param>
        /// <returns name="Curve[]">Array of Curve objects.</returns>
        [IsObsolete("This method is deprecated. Use 'PointsAtEqualSegmentLength' and 'SplitByPoints' instead.")]
        [Obsolete("This method is deprecated. Use 'PointsAtEqualSegmentLength' and 'SplitByPoints' instead.")]
        public Curve[] DivideEqually(int divisions = 10)
        {
            // divisions is a count and is passed without scaling.
            return Wrap(CurveEntity.DivideEqually(divisions));
        }

        
        /// <summary>
        ///     Constructs an array of Curve objects by dividing the original Curve based 
        ///     on a distance. This will instead produce an equal number of elements
        ///     from the chord length of the curve.
        /// </summary>
        /// <param name="divisions">The number of divisions.</param>
        /// <returns name="Curve[]">Array of Curve objects.</returns>
        [IsObsolete("This method is deprecated. Use 'PointsAtEqualChordLength' and 'SplitByPoints' instead.")]
        [Obsolete("This method is deprecated. Use 'PointsAtEqualChordLength' and 'SplitByPoints' instead.")]
        public Curve[] DivideByDistance(int divisions = 10)
        {
            return Wrap(CurveEntity.DivideByDistance(divisions));
        }

        
        /// <summary>
        ///     Constructs an array of Curve objects by dividing the original Curve into
        ///     lengths starting at the parameter.
        /// </summary>
        /// <param name="length">The length of each division.</param>
        /// <param name="parameter">The start parameter.</param>
        /// <returns name="Curve[]">Array of Curve objects.</returns>
        [IsObsolete("This method is deprecated. Use 'PointsAtSegmentLengthFromPoint' and 'SplitByPoints' instead.")]
        [Obsolete("This method is deprecated. Use 'PointsAtSegmentLengthFromPoint' and 'SplitByPoints' instead.")]
        public Curve[] DivideByLengthFromParameter([Scaling(Scaling.ScalingDimensionEnum.Length)]double length = 1.0, double parameter = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(length);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // length is converted to internal units. The start parameter is unitless and passes
            // unchanged.
            length = length / DesignScriptEntity.scaleFactor;

            return Wrap(CurveEntity.DivideByLengthFromParameter(length, parameter));
        }

        
        /// <summary>
        ///     Constructs an array of Curve objects by dividing the original Curve into
        ///     segments of a set distance starting at a parameter.
        /// </summary>
        /// <param name="distance">The distance of each segment.</param>
        /// <param name="parameter">The start parameter.</param>
        /// <returns name="Curve[]">Array of Curve objects.</returns>
        [IsObsolete("This method is deprecated. Use 'PointsAtChordLengthFromPoint' and 'SplitByPoints' instead.")]
        [Obsolete("This method is deprecated. Use 'PointsAtChordLengthFromPoint' and 'SplitByPoints' instead.")]
        public Curve[] DivideByDistanceFromParameter([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0, double parameter = 0.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // distance is converted to internal units. The start parameter passes unchanged.
            distance = distance / DesignScriptEntity.scaleFactor;

            return Wrap(CurveEntity.DivideByDistanceFromParameter(distance, parameter));
        }

        /// <summary>
        ///     Trims the start of the Curve by a given parameter.
        /// </summary>
        /// <param name="startParameter">The start trim parameter.</param>
        /// <returns name="Curve">The trimmed curve.</returns>
        public Curve TrimByStartParameter(double startParameter = 0.0)
        {
            // Trim parameters are unitless and are forwarded without checks or scaling.
            return Wrap(CurveEntity.TrimByStartParameter(startParameter));
        }

        /// <returns name="Curve"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use TrimByStartParameter instead")]
        public Curve ParameterTrimStart(double startParameter = 0.0)
        {
            return Wrap(CurveEntity.ParameterTrimStart(startParameter));
        }

        /// <summary>
        ///     Trims the end of the curve by a given parameter.
        /// </summary>
        /// <param name="endParameter">The end trim parameter.</param>
        /// <returns name="Curve">The trimmed curve.</returns>
        public Curve TrimByEndParameter(double endParameter = 1.0)
        {
            return Wrap(CurveEntity.TrimByEndParameter(endParameter));
        }

        /// <returns name="Curve"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use TrimByEndParameter instead")]
        public Curve ParameterTrimEnd(double endParameter = 1.0)
        {
            return Wrap(CurveEntity.ParameterTrimEnd(endParameter));
        }

        /// <summary>
        ///     Trims the Curve by a range of parameters.
        /// </summary>
        /// <param name="startParameter">The start parameter of the trim.</param>
        /// <param name="endParameter">The end parameter of the trim.</param>
        /// <returns name="Curve">The trimmed curve.</returns>
        public Curve TrimByParameter(double startParameter = 0.0, double endParameter = 1.0)
        {
            // The start and end parameters are forwarded as given. Their order is not checked
            // here.
            return Wrap(CurveEntity.TrimByParameter(startParameter, endParameter));
        }

        /// <returns name="Curve"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use TrimByParameter instead")]
        public Curve ParameterTrim(double startParameter = 0.0, double endParameter = 1.0)
        {
            return Wrap(CurveEntity.ParameterTrim(startParameter, endParameter));
        }

        /// <summary>
        ///     Trims the Curve, but keeps the opposite end of the Curves.
        /// </summary>
        /// <param name="startParameter">The start parameter of the trim.</param>
        /// <param name="endParameter">The end parameter of the trim.</param>
        /// <returns name="Curve[]">The trimmed curves.</returns>
        public Curve[] TrimInteriorByParameter(double startParameter = 0.0, double endParameter = 1.0)
        {
            // The two parameters bound the discarded interior, and the host returns the outer
            // pieces.
            return Wrap(CurveEntity.TrimInteriorByParameter(startParameter, endParameter));
        }

        /// <returns name="Curve[]"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use TrimInteriorByParameter instead")]
        public Curve[] ParameterTrimInterior(double startParameter = 0.0, double endParameter = 1.0)
        {
            return Wrap(CurveEntity.ParameterTrimInterior(startParameter, endParameter));
        }
        
        /// <summary>
        ///     Trims the Curve by an array of parameter ranges and keeps all trims.
        /// </summary>
        /// <param name="parameters">Each range defines a trim segment.</param>
        /// <returns name="Curve[]">The new segments.</returns>
        [IsVisibleInDynamoLibrary(false)]
        [Obsolete("This method is deprecated and will be removed in a " +
            "future version of Dynamo. Use Curve.TrimSegmentsByParameter" +
            "(double[] parameters, bool discardEvenSegments) instead.")]
        public Curve[] TrimSegmentsByParameter(double[] parameters)
        {
            return Wrap(CurveEntity.TrimSegmentsByParameter(parameters));
        }

        /// <returns name="Curve[]"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use TrimSegmentsByParameter instead")]
        public Curve[] ParameterTrimSegments(double[] parameters)
        {
            return Wrap(CurveEntity.ParameterTrimSegments(parameters));
        }

        /// <summary>
        ///     Trims the Curve by an array of parameter ranges.
        /// </summary>
        /// <param name="parameters">
        ///     Each range defines a 'trim segment'. For example,
        ///     to trim a Curve to obtain the 
        ///     segments defined by parameters 0-0.25, 0.5-0.6 and 0.85-1.0, you would 
        ///     pass in the array of parameters 0, 0.25, 0.5, 0.6, 0.85, 1.
        /// </param>
        /// <param name="discardEvenSegments">
        /// 
        /// Determines the number of curve segments returned
        /// 
        /// For example, to trim a Curve to obtain the segments defined by
        /// parameters 0-0.25, 0.5-0.6 , and 0.85-1.0, you would pass in the array 
        /// of parameters. This method will return the odd and even segments of 
        /// the curve within the specified intervals. 
        /// 
        /// { 0.0, 0.25, 0.5, 0.6, 0.85, 1.0 }
        /// 
        /// The returned segments will consist of:
        /// [0.25-0.5], [0.85-1.0]
        /// [0.0-0.25], [0.5-0.6], [0.85-1.0]
        /// 
        /// </param>
        /// <returns name="Curve[]">The new segments.</returns>
        public Curve[] TrimSegmentsByParameter(double[] parameters, bool discardEvenSegments = true)
        {
            // The parameters array is forwarded as given. Its ordering and even length are not
            // validated here.
            return Wrap(CurveEntity.TrimSegmentsByParameter(parameters,discardEvenSegments));
        }

        /// <returns name="Curve[]"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use SplitByParameter(double[] parameters) instead")]
        public Curve[] SplitByParameter(double parameter = 0.5)
        {
            return Wrap(CurveEntity.SplitByParameter(parameter));
        }

        /// <returns name="Curve[]"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use SplitByParameter instead")]
        public Curve[] ParameterSplit(double parameter = 0.5)
        {
            return Wrap(CurveEntity.ParameterSplit(parameter));
        }

        /// <summary>
        ///     Splits the curve at the specified parameters.
        /// </summary>
        /// <param name="parameters">The split parameters.</param>
        /// <returns name="Curve[]">The split curves.</returns>
        public Curve[] SplitByParameter(double[] parameters)
        {
            // Split parameters are forwarded unchanged. The pieces come back in the order the host
            // returns them.
            return Wrap(CurveEntity.SplitByParameter(parameters));
        }

        /// <returns name="Curve[]"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use SplitByParameter instead")]
        public Curve[] ParameterSplit(double[] parameters)
        {
            return Wrap(CurveEntity.ParameterSplit(parameters));
        }

        /// <summary>
        ///     Splits the curve at the points specified.
        /// </summary>
        /// <param name="points">The points at which to split</param>
        /// <returns name="Curve[]">The split curves.</returns>
        public Curve[] SplitByPoints(IEnumerable<Point> points)
        {
            // The points are unwrapped into host entities before the split.
            return Wrap(CurveEntity.SplitByPoints(Point.Unwrap(points)));
        }

        /// <summary>
        ///     Joins an array of Curves together end to end.
        /// </summary>
        /// <param name="curves">The array of Curve objects.</param>
        /// <returns name="PolyCurve">The joined poly curve.</returns>
        public PolyCurve Join(IEnumerable<Curve> curves)
        {
            // Every curve in the sequence is unwrapped. A null element throws
            // NullReferenceException during the unwrap.
            return PolyCurve.Wrap(CurveEntity.Join(Curve.Unwrap(curves)));
        }

        /// <returns name="PolyCurve"></returns>
        [SupressImportIntoVM]
        [Obsolete("This method is deprecated, use Join(ICurveEntity[] curves) instead")]
        public PolyCurve Join(Curve curve)
        {
            return PolyCurve.Wrap(CurveEntity.Join(Curve.Unwrap(curve)));
        }

        /// <summary>
        ///     Extrude magnitude.
        /// </summary>
        /// <param name="distance">Distance to extrude with sign convention. The sign indicates 
        ///     the direction of extrusion along the normal vector of the underlying plane.</param>
        /// <returns name="Surface">Extruded Surface object.</returns>
        public Surface Extrude([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The sign of distance survives the division, so it still selects the extrusion side
            // along the normal.
            distance = distance / DesignScriptEntity.scaleFactor;

            return Surface.Wrap(CurveEntity.Extrude(distance));
        }

        /// <summary>
        ///     Extrude by vector.
        /// </summary>
        /// <param name="direction">Vector determining the direction of the extrusion 
        /// and the magnitude of the extrusion distance.</param>
        /// <returns name="Surface">Extruded surface object.</returns>
        public Surface Extrude([DefaultArgument("Vector.ByCoordinates(0, 0, 1)")]Vector direction)
        {
            // In this overload the vector's own length sets the extrusion distance, and the vector
            // is passed without scaleFactor conversion or an extents check.
            return Surface.Wrap(CurveEntity.Extrude(Vector.Unwrap(direction)));
        }

        /// <summary>
        ///     Extrude magnitude.
        /// </summary>
        /// <param name="direction">Vector determining the direction of the extrusion.</param>
        /// <param name="distance">Distance to extrude with sign convention. The sign indicates 
        ///     the direction of extrusion as defined by the input vector.</param>
        /// <returns name="Surface">Extruded Surface object.</returns>
        public Surface Extrude([DefaultArgument("Vector.ByCoordinates(0, 0, 1)")]Vector direction, [Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            distance = distance / DesignScriptEntity.scaleFactor;

            // Only distance is checked and scaled. The direction vector is passed unscaled,
            // because the distance carries the magnitude.
            return Surface.Wrap(CurveEntity.Extrude(Vector.Unwrap(direction), distance));
        }

        /// <summary>
        ///    Extrudes a Curve to form a solid. The extrusion distance is along the Geometry's normal Vector.
        /// </summary>
        /// <param name="distance">Extrusion distance with sign convention. The sign indicates 
        ///     the direction of extrusion along the normal vector of the underlying plane.</param>
        /// <returns name="Solid">Extruded Solid object.</returns>
        public Solid ExtrudeAsSolid([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The solid extrusion depth uses the same user-to-internal conversion as
            // Extrude(double).
            distance = distance / DesignScriptEntity.scaleFactor;

            return Solid.Wrap(CurveEntity.ExtrudeAsSolid(distance));
        }

        /// <summary>
        ///     Extrudes a curve into a solid along a vector.
        /// </summary>
        /// <param name="direction">Vector determining the direction of the extrusion 
        /// and the magnitude of the extrusion distance.</param>
        /// <returns name="Solid">Extruded solid object.</returns>
        public Solid ExtrudeAsSolid([DefaultArgument("Vector.ByCoordinates(0, 0, 1)")]Vector direction)
        {
            // As with Extrude(Vector), the direction's length sets the extrusion depth, and it is
            // not converted by scaleFactor.
            return Solid.Wrap(CurveEntity.ExtrudeAsSolid(Vector.Unwrap(direction)));
        }

        /// <summary>
        ///     Extrudes a Curve into a Solid along a Vector.
        /// </summary>
        /// <param name="direction">Vector determining the direction of the extrusion.</param>
        /// <param name="distance">Distance to extrude with sign convention. The sign indicates 
        ///     the direction of extrusion as defined by the input vector.</param>
        /// <returns name="Solid">Extruded solid object.</returns>
        public Solid ExtrudeAsSolid([DefaultArgument("Vector.ByCoordinates(0, 0, 1)")]Vector direction, [Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // Only distance is scaled. The direction vector passes unchanged.
            distance = distance / DesignScriptEntity.scaleFactor;

            return Solid.Wrap(CurveEntity.ExtrudeAsSolid(Vector.Unwrap(direction), distance));
        }

        /// <summary>
        ///     Constructs a Curve segment by extending the Curve at a specified parameter for the specified distance.
        /// </summary>
        /// <param name="distance">The extension distance.</param>
        /// <param name="pickSide">Determines which side to extend from.</param>
        /// <returns name="Curve">The extended curve.</returns>
        public Curve Extend([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance, Point pickSide)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            distance = distance / DesignScriptEntity.scaleFactor;

            // Only distance is scaled. pickSide is unwrapped as a point and passed through as
            // given.
            return Wrap(CurveEntity.Extend(distance, Point.Unwrap(pickSide)));
        }

        /// <summary>
        ///     Extends the Curve at the starting point for the specified distance.
        /// </summary>
        /// <param name="distance">The extension distance.</param>
        /// <returns name="Curve">The extended Curve.</returns>
        public Curve ExtendStart([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The extension at the start is converted to internal units. With a scaleFactor of 10,
            // a value of 2 becomes 0.2.
            distance = distance / DesignScriptEntity.scaleFactor;

            return Wrap(CurveEntity.ExtendStart(distance));
        }

        /// <summary>
        ///     Extends the Curve at the ending point for the specified distance.
        /// </summary>
        /// <param name="distance">The extension distance.</param>
        /// <returns name="Curve">The extended Curve.</returns>
        public Curve ExtendEnd([Scaling(Scaling.ScalingDimensionEnum.Length)]double distance = 1.0)
        {
            List<double> args = new List<double>();
            args.Add(distance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The extension at the end uses the same conversion as ExtendStart.
            distance = distance / DesignScriptEntity.scaleFactor;

            return Wrap(CurveEntity.ExtendEnd(distance));
        }

        /// <summary>
        ///     Approximate a curve using both arcs and lines.
        /// </summary>
        /// <returns name="Curve[]">Array of Curve objects.</returns>
        public Curve[] ApproximateWithArcAndLineSegments()
        {
            return Wrap(CurveEntity.ApproximateWithArcAndLineSegments());
        }

        /// <summary>
        ///     Converts a Curve to a NurbsCurve.
        /// </summary>
        /// <returns name="NurbsCurve">The converted curve.</returns>
        public NurbsCurve ToNurbsCurve()
        {
            return NurbsCurve.Wrap(CurveEntity.ToNurbsCurve());
        }

        /// <summary>
        ///     Constructs a planar or ruled surface given one, two, three or four boundary curves.
        /// </summary>
        /// <returns name="Surface">Surface patched across the Curve boundary.</returns>
        public Surface Patch()
        {
            return Surface.Wrap(CurveEntity.Patch());
        }

        /// <summary>
        ///     Constructs PolyCurves by projecting this Curve on a baseGeometry in
        ///     a specified direction.
        /// </summary>
        /// <param name="baseGeometry">The target geometry for projection.</param>
        /// <param name="projectionDirection">The direction to project the curve.</param>
        /// <returns name="Geometry[]">Resulting PolyCurve objects.</returns>
        public Geometry[] Project(Geometry baseGeometry, Vector projectionDirection)
        {
            // The base geometry is unwrapped generically. The results are wrapped as general
            // Geometry, not as PolyCurve.
            return Geometry.Wrap(CurveEntity.Project(Geometry.Unwrap(baseGeometry), Vector.Unwrap(projectionDirection)));
        }

        /// <summary>
        ///     Computes a Surface by sweeping a Curve through a path defining a 
        ///     curve.
        /// </summary>
        /// <param name="path">The sweep path which this Curve object sweeps along.</param>
        /// <returns name="Surface">Resulting surface.</returns>
        public Surface SweepAsSurface(Curve path)
        {
            // The path is unwrapped with Curve.Unwrap, so a null path throws
            // NullReferenceException before the sweep.
            return Surface.Wrap(CurveEntity.SweepAsSurface(Unwrap(path)));
        }

        /// <summary>
        ///     Computes a Solid by sweeping a Curve through a path defining a curve. 
        ///     Optionally the end of the Solid returned can be cut off by the path's 
        ///     ending plane.
        /// </summary>
        /// <param name="path">The sweep path which this Curve object sweeps along.</param>
        /// <returns name="Solid">Resulting Solid.</returns>
        [IsVisibleInDynamoLibrary(false)] 
        [Obsolete("This method is deprecated, use SweepAsSolid(ICurveEntity path, bool cutEndOff) instead")]
        public Solid SweepAsSolid(Curve path)
        {
            return Solid.Wrap(CurveEntity.SweepAsSolid(Unwrap(path)));
        }

        /// <summary>
        ///     Computes a Solid by sweeping a Curve through a path defining a curve. 
        ///     Optionally the end of the Solid returned can be cut off by the path's 
        ///     ending plane.
        /// </summary>
        /// <param name="path">The sweep path which this Curve object sweeps along.</param>
        /// <param name="cutEndOff">If this is true, the end of the solid will be flat, by cutting off with
        ///     the path's ending plane.</param>
        /// <returns name="Solid">Resulting Solid.</returns>
        public Solid SweepAsSolid(Curve path, bool cutEndOff = false)
        {
            // cutEndOff passes through to the host unchanged.
            return Solid.Wrap(CurveEntity.SweepAsSolid(Unwrap(path), cutEndOff));
        }

        /// <summary>
        ///     Simplifies the curve within the specified tolerance.
        /// </summary>
        /// <param name="tolerance">The tolerance used for simplification.</param>
        /// <returns name="Curve">The simplified curve.</returns>
        public Curve Simplify([Scaling(Scaling.ScalingDimensionEnum.Length)]double tolerance)
        {
            List<double> args = new List<double>();
            args.Add(tolerance);
            DesignScriptEntity.CheckArgsForAsmExtents(args);

            // The tolerance is a length, so it gets the same check and conversion as a distance.
            // With a scaleFactor of 10, a tolerance of 0.1 becomes 0.01 internally.
            tolerance = tolerance / DesignScriptEntity.scaleFactor;

            return Wrap(CurveEntity.Simplify(tolerance));
        }
    }
}
