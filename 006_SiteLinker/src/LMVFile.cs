/*
 * Reads a topography package through LMVPackage and fills the inherited SiteFile state with units,
 * triangulated surfaces, coordinate system and reference point. Load opens the package, then runs
 * ParseUnits, ParseSurfaces, ParseCoordinateSystem and GetSize in that order, and closes the
 * package even when a step throws. ParseSurfaces merges repeated vertices within each surface
 * through XYZComparer so that faces store indices into a shared point list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using LMVTKInterop;
using SiteLinker.ADP;

namespace SiteLinker
{
    /// <summary>
    /// Class used to retrieve necessary information of a topography file of LMV format.
    /// </summary>
    public abstract class LMVFile : SiteFile
    {
        /// <summary>
        /// Assigned on each Load call and closed before Load returns, so the parse steps can only
        /// read it while Load is running.
        /// </summary>
        private LMVPackage package;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="fullPath"></param>
        public LMVFile(string fullPath) : base(fullPath)
        {

        }

        /// <summary>
        /// Parse the topography file as legacy Surface
        /// </summary>
        protected void Load(string lmvPath)
        {
            package = new LMVPackage(lmvPath);
            // The finally block closes the package whether the open fails, a parse step throws
            // AbortSiteLinkException, or every step succeeds.
            try
            {
                if (!package.Open())
                {
                    // open package failed.
                    ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidSurface);
                    // The error is shown to the user first, then the exception ends the link.
                    throw new AbortSiteLinkException("No valid surface in file.");
                }

                ParseUnits();
                ParseSurfaces();
                ParseCoordinateSystem();
                GetSize();
            }
            finally
            {
                // close package
                package.Close();
            }
        }

        /// <summary>
        /// Set the units information of SiteLinker object base on the information from LMV file.
        /// </summary>
        private void ParseUnits()
        {
            // A blank unit leaves Units and HasValidUnits untouched.
            string sUnit = package.GetUnit();
            if(string.IsNullOrWhiteSpace(sUnit))
                return;

            // The unit is reported before the switch, so units that are not recognised are still
            // reported.
            ADPWorker.ReportUnit(sUnit);
            switch (sUnit)
            {
                case "ft":
                    Units.DisplayUnit = DisplayUnit.IMPERIAL;
                    Units.LinearUnit = LinearUnit.Foot;
                    break;
                case "us-ft":
                    Units.DisplayUnit = DisplayUnit.IMPERIAL;
                    Units.LinearUnit = LinearUnit.USSurveyFoot;
                    break;
                case "in":
                    Units.DisplayUnit = DisplayUnit.IMPERIAL;
                    Units.LinearUnit = LinearUnit.Inch;
                    break;
                case "mi":
                    Units.DisplayUnit = DisplayUnit.IMPERIAL;
                    Units.LinearUnit = LinearUnit.Mile;
                    break;
                case "yard":
                    Units.DisplayUnit = DisplayUnit.IMPERIAL;
                    Units.LinearUnit = LinearUnit.Yard;
                    break;
                case "mm":
                    Units.DisplayUnit = DisplayUnit.METRIC;
                    Units.LinearUnit = LinearUnit.Millimeter;
                    break;
                case "cm":
                    Units.DisplayUnit = DisplayUnit.METRIC;
                    Units.LinearUnit = LinearUnit.Centimeter;
                    break;
                case "m":
                    Units.DisplayUnit = DisplayUnit.METRIC;
                    Units.LinearUnit = LinearUnit.Meter;
                    break;
                case "km":
                    Units.DisplayUnit = DisplayUnit.METRIC;
                    Units.LinearUnit = LinearUnit.Kilometer;
                    break;
                // Units that are not recognised return here, so HasValidUnits is set only for the
                // nine listed codes.
                default:
                    return;
            }
            this.HasValidUnits = true;
        }

        /// <summary>
        /// Parse Landxml surface information in LMV and set surface information of SiteLinker object.
        /// </summary>
        private void ParseSurfaces()
        {
            // Each value is a list of instance ids that together make up one surface.
            var surfaceDict = package.GetSurfaceInfoList();
            if (surfaceDict.Count == 0)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidSurface);
                throw new AbortSiteLinkException("No valid surface in file.");
            }

            SiteFace sface = new SiteFace();
            foreach (var instance in surfaceDict.Values)
            {
                Dictionary<XYZ, int> points = new Dictionary<XYZ, int>(new XYZComparer());
                // Could get material assets from landxml, but material not in UI requirements now.
                var surfaceName = package.GetSurfaceName(instance[0]);
                SiteSurface surface = new SiteSurface(surfaceName);
                // for landxml as lmv, there could be a surface with more than one instance.
                List<List<double>> vertexList = new List<List<double>>();
                foreach (var instanceId in instance)
                {
                    // Vertices from every instance are appended into one list, so all instances
                    // are merged into a single surface.
                    vertexList.AddRange(package.GetVertexList(instanceId));
                }
                for (int i = 0; i < vertexList.Count; i++)
                {
                    var point = new XYZ(vertexList[i][0], vertexList[i][1], vertexList[i][2]);
                    // Points equal within IsAlmostEqualTo tolerance reuse the first id. For
                    // example, if vertices 0 and 3 are the same, they share id 0, and the new
                    // vertex after them gets id 1.
                    if (!points.TryGetValue(point,out int id))
                    {
                        id = points.Count;
                        points.Add(point, points.Count);
                    }

                    sface.Indices.Add(id);

                    // After every third vertex a face is closed: vertices 0, 1 and 2 form the
                    // first face and vertices 3, 4 and 5 form the second.
                    if (i % 3 == 2)
                    {
                        surface.Faces.Add(sface);
                        sface = new SiteFace();
                    }
                }

                // Points are copied in key order, and the face indices refer to the ids assigned
                // above.
                foreach (var v in points.Keys)
                {
                    surface.Points.Add(v);
                }

                // For surfaces containing points only, or all surfaces are cancelled, link should abort immediately.
                if ((surface.Points.Count > 2) && (surface.Faces.Count > 0))
                {
                    Surfaces.Add(surface);
                }
            }
            // This check runs only after every surface has been tried, so the link aborts only
            // when none passed the point and face filter.
            if (this.Surfaces.Count == 0)
            {
                ErrorHandlingUtils.GetInstance().ShowLinkError(ErrorType.NoValidSurface);
                throw new AbortSiteLinkException("No valid surface in file.");
            }
        }

        /// <summary>
        /// Set the coordinate system of Sitelinker object based on the information from LMV file.
        /// </summary>
        private void ParseCoordinateSystem()
        {
            LMVPackage.GeoReference info = package.GetGeoReference();
            this.CoordinateSysName = info.CoordinateSystem;
            // Only the name is read from the package, and CoordinateSystem is always reset to
            // empty.
            this.CoordinateSystem = string.Empty;
            HasValidCS = !string.IsNullOrWhiteSpace(CoordinateSysName);

            // Without a transformation string there is no reference point, and GetTransformation
            // is skipped.
            if(string.IsNullOrWhiteSpace(info.Transformation))
            {
                HasRefPoint = false;
                return;
            }

            HasRefPoint = true;
            GetTransformation(info.Transformation);

        }

        /// <summary>
        /// Lets the point dictionary treat nearly equal XYZ values as one key through
        /// IsAlmostEqualTo.
        /// </summary>
        private class XYZComparer : IEqualityComparer<XYZ>
        {
            public bool Equals(XYZ x, XYZ y)
            {
                return x.IsAlmostEqualTo(y);
            }


            public int GetHashCode(XYZ obj)
            {
                // The hash is the sum of the hashes of the X, Y and Z values.
                return obj.X.GetHashCode() + obj.Y.GetHashCode() + obj.Z.GetHashCode();
            }
        }

    }
}
