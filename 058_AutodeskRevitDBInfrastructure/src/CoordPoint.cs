namespace Autodesk.Revit.DB.Infrastructure
{
  /// <summary>
  /// A point in the alignment's coordinates, as the UI add-in passes the alignment's start from
  /// Utilities.GetAlignmentStart to Utilities.SetProjectPositionAndSurveyPoint (both work on XYZ).
  /// </summary>
  internal sealed class CoordPoint
  {
    internal CoordPoint(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    internal double X { get; }
    internal double Y { get; }
    internal double Z { get; }

    public static implicit operator CoordPoint(XYZ point) => point == null ? null : new CoordPoint(point.X, point.Y, point.Z);

    public static implicit operator XYZ(CoordPoint point) => point == null ? null : new XYZ(point.X, point.Y, point.Z);
  }
}
