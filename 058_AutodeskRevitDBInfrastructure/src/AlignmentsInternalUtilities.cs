/*
 * Provides shared helpers for civil alignment elements. Unpinner clears an element's Pinned flag
 * for the span of a using block and restores the old value on Dispose. The station, distance and
 * length queries each rebuild a scaled Alignment3d from the element's stored JSON and dispose it
 * afterwards, so nothing is cached between calls. Point and vector conversions go through the
 * active project location's total transform. Status codes from the alignment library are checked
 * by Succeeded, which writes errors and warnings to the journal.
 */
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.Exceptions;

using RB = Autodesk.Revit.DB.BuiltInParameter;
using ALN = Gardenia.AlignmentCLR;

namespace Autodesk.Revit.DB.Infrastructure
{
  // Wrapper used to set and reset the 'Pinned' property on Element objects used by Civil Alignments
  internal class Unpinner : System.IDisposable
  {
    /// <summary>
    /// Captured before unpinning, so an element that started pinned ends up pinned again.
    /// </summary>
    private readonly bool m_oldValue;
    private readonly Element m_element;

    public Unpinner(Element element)
    {
      m_oldValue = element.Pinned;
      m_element = element;

      // The unpin happens in the constructor. Wrapping the object in a using block makes the
      // restore run even if the edit in between throws.
      m_element.Pinned = false;
    }

    public void Dispose()
    {
      m_element.Pinned = m_oldValue;
    }
  }

  internal class Utilities
  {
    /// <summary>
    /// Returns the units type for stationing strings in a document.
    /// </summary>
    internal static ForgeTypeId GetStationingUnitsType(Document document)
    {
      if (document == null)
        throw new ArgumentNullException("document");

      Units units = document.GetUnits();
      // Missing units or format options produce null here, which leads to the
      // InvalidOperationException below instead of a NullReferenceException.
      ForgeTypeId unitsType = units?.GetFormatOptions(SpecTypeId.Stationing)?.GetUnitTypeId();
      if (unitsType == null)
        throw new InvalidOperationException("Can't get unit type");
      return unitsType;
    }

    /// <summary>
    /// Returns the point in Revit shared coordinates, without taking the project base point into account.
    /// </summary>
    internal static XYZ PointTransformedIntoRevitCoordinates(Document doc, ALN.Vec3d point)
    {
      // OfPoint applies the transform's translation. The vector variant below uses OfVector, which
      // only rotates.
      Transform toSharedTrf = doc.ActiveProjectLocation.GetTotalTransform();
      return toSharedTrf.OfPoint( new XYZ( point.X, point.Y, point.Z ) );
    }

    /// <summary>
    /// Returns the vector in Revit shared coordinates, without taking the project base point into account.
    /// </summary>
    internal static XYZ VecTransformedIntoRevitCoordinates(Document doc, ALN.Vec3d vec)
    {
      Transform toSharedTrf = doc.ActiveProjectLocation.GetTotalTransform();
      return toSharedTrf.OfVector( new XYZ( vec.X, vec.Y, vec.Z ) );
    }

    /// <summary>
    /// Transforms a point from Revit shared coordinates into GARDENIAColl coordinates.
    /// </summary>
    internal static XYZ PointTransformedIntoIWXCoordinates(Document doc, XYZ point)
    {
      // This is the inverse of the transform used above, so it undoes
      // PointTransformedIntoRevitCoordinates.
      Transform fromSharedTrf = doc.ActiveProjectLocation.GetTotalTransform().Inverse;
      return fromSharedTrf.OfPoint( point );
    }

    internal static double GetDistanceAtStation(Element alignment, double station)
    {
      string json = AlignmentSchema.GetJSON(alignment);
      using (ALN.Alignment3d al = RevitAlignmentData.GetScaledAlignment(json))
      {
        if (al == null)
          throw new InvalidOperationException("Internal error getting alignment.");
        return al.GetDistanceAtStation(station);
      }
    }

    internal static double GetStationAtDistance(Element alignment, double distance)
    {
      string json = AlignmentSchema.GetJSON(alignment);
      using (ALN.Alignment3d al = RevitAlignmentData.GetScaledAlignment(json))
      {
        if (al == null)
          throw new InvalidOperationException("Internal error getting alignment.");
        return al.GetStationAtDistance(distance);
      }
    }

    internal static double GetAlignmentStartStation(Element alignmentElement)
    {
      // The start station is the station at distance zero along the alignment.
      return GetStationAtDistance(alignmentElement, 0);
    }

    internal static double GetAlignmentEndStation(Element alignmentElement)
    {
      using (ALN.Alignment3d al = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(alignmentElement)))
      {
        if (al == null)
          throw new InvalidOperationException("Internal error getting alignment.");
        // The end station is the station at the full length, so it includes any station offset the
        // alignment carries.
        return al.GetStationAtDistance(al.Length);
      }
    }

    internal static double GetAlignmentLength(string json)
    {
      using (ALN.Alignment3d al = RevitAlignmentData.GetScaledAlignment(json))
      {
        if (al == null)
          throw new InvalidOperationException("Internal error getting alignment.");

        return al.Length;
      }
    }

    internal static XYZ GetAlignmentStart(string json)
    {
      using (ALN.Alignment3d al = RevitAlignmentData.GetScaledAlignment(json))
      {
        if (al == null)
          throw new InvalidOperationException("Internal error getting alignment.");

        ALN.Vec3d pt = new ALN.Vec3d();
        // pt is filled in place. A failing code throws, while a warning still returns the point
        // once it has been journaled.
        ALN.StatusCode sc = al.GetPointAtDistance(0, pt);
        if (!Succeeded(sc, "GetAlignmentStart"))
          throw new InvalidOperationException("Internal error getting alignment data.");

        return new XYZ(pt.X, pt.Y, pt.Z);
      }
    }

    internal static void SetProjectPositionAndSurveyPoint( Document document, XYZ position )
    {
      var pos = new XYZ( position.X, position.Y, position.Z );
      var trf = document.ActiveProjectLocation.GetTotalTransform();
      // The position is applied only while the transform is still identity. A document that
      // already has a shared location is left unchanged.
      if (trf.IsIdentity)
      {
        // An angle of zero places the survey position with no rotation.
        var projPos = document.Application.Create.NewProjectPosition( pos.X, pos.Y, pos.Z, 0 );
        if (projPos != null)
        {
          var sp = BasePoint.GetSurveyPoint( document );
          // Creating an alignment should unclip the survey point if it's clipped
          sp.Clipped = false;
          // Maps the internal origin to the given position.
          document.ActiveProjectLocation.SetProjectPosition( XYZ.Zero, projPos );
        }
      }
    }

    internal static bool IsSupportedDocument(Document document)
    {
      // Family documents are rejected along with null.
      return ((document != null) && document.IsFamilyDocument == false);
    }

    internal static ElementId GetAlignmentStationLabelHostId( SpotDimension label)
    {
      if (label == null)
        return ElementId.InvalidElementId;
      var refs = label.References;
      // A label must reference exactly one element, its host. Zero or several references yield
      // InvalidElementId.
      if (refs.Size != 1)
        return ElementId.InvalidElementId;

      return refs[0].ElementId;
    }

    internal static FilteredElementCollector AlignmentFilter(Document document, ElementId viewId = null)
    {
      // A null viewId searches the whole document. Otherwise only elements visible in that view
      // are collected.
      var collector = (viewId == null) ? new FilteredElementCollector(document) : new FilteredElementCollector(document, viewId);
      return collector.OfClass(typeof(DirectShape)).WherePasses(
          new ElementCategoryFilter(BuiltInCategory.OST_Alignments));
    }

    internal static bool Succeeded(ALN.StatusCode sc, string tag)
    {
      bool succeeded = ALN.Alignment3d.succeeded(sc);
      // Warnings are journaled but still count as success in the return value.
      if (!succeeded || ALN.Alignment3d.warning(sc))
        AlignmentsDBApplication.JournalComment(
            string.Format("CivilAlignments plugin: {0} in {1}, status code {2}",
                          succeeded ? "warning" : "error", tag, sc));
      return succeeded;
    }
  }
}
