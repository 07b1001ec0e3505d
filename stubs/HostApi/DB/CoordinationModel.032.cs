// Stand-in for the host API members that the coordination model UI add-in (part 032) uses besides
// those of part 074: transforms made from a translation or a rotation and their product (real
// maths), the position of a project location (the document's active one: stubs/HostApi/DB/SiteLink.006.cs;
// without a position set, the survey origin), schema access levels and vendor, entity values read by field, task dialog
// cancellation, the refresh of a document's open views, and whether a transaction group has started or ended.
using System;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Transform
    {

        /// <summary>A rotation by angle (radians) about an axis through the origin.</summary>
        public static Transform CreateRotation(XYZ axis, double angle)
        {
            XYZ u = axis.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            return new Transform
            {
                BasisX = new XYZ(t * u.X * u.X + c, t * u.X * u.Y + s * u.Z, t * u.X * u.Z - s * u.Y),
                BasisY = new XYZ(t * u.X * u.Y - s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z + s * u.X),
                BasisZ = new XYZ(t * u.X * u.Z + s * u.Y, t * u.Y * u.Z - s * u.X, t * u.Z * u.Z + c),
            };
        }
    }

    public partial class ProjectPosition
    {
        public ProjectPosition(double eastWest, double northSouth, double elevation, double angle)
        {
            EastWest = eastWest; NorthSouth = northSouth; Elevation = elevation; Angle = angle;
        }

        public double EastWest { get; set; }
        public double NorthSouth { get; set; }
        public double Elevation { get; set; }
        public double Angle { get; set; }
    }

    public partial class ProjectLocation
    {
        /// <summary>The shared coordinates of a project point: the location's position (parameter "Position"), else the survey origin.</summary>
        public ProjectPosition GetProjectPosition(XYZ point)
        {
            double[] p = (GetValue("Position") ?? "0,0,0,0").Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new ProjectPosition(p[0] + point.X, p[1] + point.Y, p[2] + point.Z, p[3]);
        }
    }

    public partial class TransactionGroup
    {
        public bool HasStarted() => m_status == TransactionStatus.Started;
        public bool HasEnded() => m_status == TransactionStatus.Committed || m_status == TransactionStatus.RolledBack;
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public = 1, Vendor = 2, Application = 3 }

    public partial class SchemaBuilder
    {
        private AccessLevel m_readAccess = AccessLevel.Public;
        private AccessLevel m_writeAccess = AccessLevel.Public;
        private string m_vendorId;

        public SchemaBuilder SetReadAccessLevel(AccessLevel level) { m_readAccess = level; return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) { m_writeAccess = level; return this; }
        public SchemaBuilder SetVendorId(string vendorId) { m_vendorId = vendorId; return this; }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog
    {
        /// <summary>Whether the dialog may be closed without a button (the stand-in answers it with a button either way).</summary>
        public bool AllowCancellation { get; set; } = true;
    }

    public partial class UIDocument
    {
        /// <summary>Redraws the open views of the document (the stand-in draws none; it tells the console).</summary>
        public void UpdateAllOpenViews() => Console.WriteLine("[Views] open views of " + Document.Title + " updated");
    }
}
