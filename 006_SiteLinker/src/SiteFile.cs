using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.Revit.DB;

namespace SiteLinker
{
    /// <summary>
    /// Base class for classes which parse a topography file.
    /// </summary>
    public abstract class SiteFile
    {
        /// <summary>
        /// This value is in the same units as the extent limit below after conversion.
        /// </summary>
        private const double IMPORT_TOO_FAR_AWAY = 52800.83333333;

        /// <summary>
        /// The path of the topography file.
        /// </summary>
        public string FullPath { get; protected set; }
        /// <summary>
        /// The list of surfaces of the topography file.
        /// </summary>
        public List<SiteSurface> Surfaces { get; protected set; }

        /// <summary>
        /// The units of the topography file.
        /// </summary>
        public SiteUnits Units { get; protected set; }
        /// <summary>
        /// The file size of the topography file.
        /// </summary>
        public double Size { get; protected set; }

        /// <summary>
        /// False for TIN files or for any files which have been confirmed as having contained no meshes.
        /// If all surfaces are filtered out when generating SiteLinker::Surfaces, then this must be reset to false
        /// </summary>
        public bool HasPointsOnlySurfaces { get; protected set; }

        /// <summary>
        /// Whether contains valid unit information.
        /// </summary>
        public bool HasValidUnits { get; protected set; }

        /// <summary>
        /// Whether contains valid coordinate system information.
        /// </summary>
        public bool HasValidCS { get; protected set; }

        /// <summary>
        /// CoordinateSysName from file. Useful in tooltip.
        /// </summary>
        public string CoordinateSysName { get; protected set; }

        /// <summary>
        /// Not used in UI.
        /// </summary>
        public string CoordinateSystem{ get; protected set; }

        /// <summary>
        /// Whether this file contains reference point information.
        /// </summary>
        public bool HasRefPoint { get; protected set; }

        /// <summary>
        /// Whether these reference points matches requirements.
        /// </summary>
        public bool HasValidRefPoint { get; protected set; }

        /// <summary>
        /// Local Pint information in Transform.
        /// </summary>
        public XYZ LocalPoint { get; protected set; }

        /// <summary>
        /// Grid Point information in Transform.
        /// </summary>
        public XYZ GridPoint { get; protected set; }

        /// <summary>
        /// Rotation angle information in Transform.
        /// </summary>
        public double RotationAngle { get; protected set; }

        /// <summary>
        /// Scale information in Transform.
        /// </summary>
        public double Scale { get; protected set; }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="filename"></param>
        public SiteFile(string filename)
        {
            FullPath = filename;
            Surfaces = new List<SiteSurface>();
            Units = new SiteUnits();
            // NaN marks these as unset. GetTransformation checks it before setting
            // HasValidRefPoint.
            RotationAngle = double.NaN;
            Scale = double.NaN;
        }

        /// <summary>
        /// Load the target file and process the information needed.
        /// </summary>
        public abstract void Load();

        /// <summary>
        /// Record information of the topography file directly.
        /// </summary>
        protected virtual void GetSize()
        {
            // Any failure to read the local file becomes an abort.
            try
            {
                var fileinfo = new FileInfo(FullPath);
                this.Size = fileinfo.Length;
            }
            catch (System.Exception)
            {
                throw new AbortSiteLinkException("File to get file size.");
            }
        }

        //Transform
        //LocalPoint = ( 71842, -53610 );
        //GridPoint = ( 56000250, 67540001 , 156000450);
        //RotationAngle = 3.03;
        //Scale = 1

        public bool CheckBoundingBox()
        {
            // An empty list fails the check instead of throwing.
            if (Surfaces.Count == 0)
            {
                return false;
            }

            // The outline is seeded with a real point rather than the origin, so the origin does
            // not stretch the box. ParseSurfaces keeps only surfaces with at least 3 points.
            Outline o = new Outline(Surfaces[0].Points[0], Surfaces[0].Points[0]);

            foreach (SiteSurface surface in Surfaces)
            {
                foreach (XYZ point in surface.Points)
                {
                    o.AddPoint(point);
                }
            }

            double xLength = System.Math.Abs(o.MaximumPoint.X - o.MinimumPoint.X);
            double yLength = System.Math.Abs(o.MaximumPoint.Y - o.MinimumPoint.Y);
            double zLength = System.Math.Abs(o.MaximumPoint.Z - o.MinimumPoint.Z);

            double xLengthToRevit = Units.ConvertToRevitInternalUnits(xLength);
            double yLengthToRevit = Units.ConvertToRevitInternalUnits(yLength);
            double zLengthToRevit = Units.ConvertToRevitInternalUnits(zLength);

            // Each axis is checked separately in Revit internal units. One axis over the limit
            // fails the whole file.
            if ((xLengthToRevit > 105601.66666666) || (yLengthToRevit > 105601.66666666) || (zLengthToRevit > 105601.66666666))
            {
                return false;
            }

            return true;
        }

        protected void GetTransformation(string transformInfo)
        {
            var transformation = transformInfo.Split(new char[] { ':', ';' });
            // The text must split into exactly five parts, for example
            // "Transformation:LocalPoint=(1 2 3);GridPoint=(4 5 6);RotationAngle=0.5;Scale=1". A
            // trailing ';' adds a sixth part and aborts.
            if (transformation.Length != 5 || transformation[0] != "Transformation")
            {
                throw new AbortSiteLinkException("Invalid Transformation.");
            }

            for (int i = 1; i < transformation.Length; i++)
            {
                var param = transformation[i].Split('=');
                var key = param[0];
                switch (key)
                {
                    case "LocalPoint":
                        XYZ localpt = new XYZ();
                        // The parentheses are stripped before parsing. A failed parse aborts the
                        // link.
                        if (!param[1].Trim(new[] { '(', ')' }).TryParseSSV(out localpt))
                        {
                            throw new AbortSiteLinkException("Invalid local point.");
                        }

                        LocalPoint = localpt;
                        break;
                    case "GridPoint":
                        XYZ gridpt = new XYZ();
                        if (!param[1].Trim(new[] { '(', ')' }).TryParseSSV(out gridpt))
                        {
                            throw new AbortSiteLinkException("Invalid grid point.");
                        }

                        GridPoint = gridpt;
                        break;
                    case "RotationAngle":
                        // Invariant culture is used, so '.' is the decimal separator whatever the
                        // user's locale.
                        RotationAngle = double.Parse(param[1], CultureInfo.InvariantCulture);
                        break;
                    case "Scale":
                        Scale = double.Parse(param[1], CultureInfo.InvariantCulture);
                        break;
                    default:
                        // Any key outside the four known ones aborts the link.
                        throw new AbortSiteLinkException("Unknown property.");
                }
            }

            // A repeated key overwrites the earlier value, leaving another key unset. The flag is
            // then left false.
            if (LocalPoint != null && GridPoint != null && !double.IsNaN(RotationAngle) && !double.IsNaN(Scale))
            {
                HasValidRefPoint = true;
            }
        }
    }
}
