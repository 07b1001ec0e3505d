/*
 * Wraps a DirectShape element of one built-in category as an alignment. It reads the element's
 * stored data and answers geometric queries about it. An instance holds only the document and the
 * element id, and every property looks the element up again and checks it before reading
 * parameters. Each geometry query parses the JSON stored on the element through AlignmentSchema
 * into a scaled alignment object, which a using block disposes when the call ends. Creation and
 * update build 2D drafting-view and 3D perspective geometry on a DirectShapeType and register it
 * in the DirectShapeLibrary under the alignment GUID. They then write the schema data and the cell
 * values (name, description, displayed stations) onto the element.
 */
namespace Autodesk.Revit.DB.Infrastructure
{
  using Gardenia.AlignmentCLR;
  using System.Collections.Generic;
  using System.Linq;
  using Autodesk.Revit.Exceptions;

  /// <summary>
  /// The constructor is private, so instances come only from the Get overloads and CreateAlignment,
  /// which set Document and AlignmentId together.
  /// </summary>
  public class Alignment
  {
    /// <summary>
    /// Elements are recognised as alignments only by this category, both in the static IsValid
    /// check and when new elements are created.
    /// </summary>
    private const BuiltInCategory AlignmentCategory = (BuiltInCategory)(-2001012);
    /// <summary>
    /// The four parameter ids below are read by the Name, Description and displayed-station
    /// getters, while their values are written through AlignmentCell.
    /// </summary>
    private const BuiltInParameter NameParameter = (BuiltInParameter)(-1155214);
    private const BuiltInParameter DescriptionParameter = (BuiltInParameter)(-1155213);
    private const BuiltInParameter DisplayedStartStationParameter = (BuiltInParameter)(-1155212);
    private const BuiltInParameter DisplayedEndStationParameter = (BuiltInParameter)(-1155211);
    /// <summary>
    /// The 3D curves and points are attached for the perspective view type, and the 2D ones for the
    /// drafting view type.
    /// </summary>
    private const DirectShapeTargetViewType PerspectiveViewType = (DirectShapeTargetViewType)1;
    private const DirectShapeTargetViewType DraftingViewType = (DirectShapeTargetViewType)2;
    private const PresentationTypeInternal InformationalPresentationType = (PresentationTypeInternal)1;

    private Document Document { get; set; }

    private ElementId AlignmentId { get; set; } = ElementId.InvalidElementId;

    private Alignment()
    {
    }

    /// <summary>
    /// The element is resolved from the document on every access rather than cached; a null
    /// Document yields null.
    /// </summary>
    public Element Element { get => Document?.GetElement(AlignmentId); }

    /// <summary>
    /// Both the document support check and the element check must pass; every public property
    /// getter calls this first and throws InvalidOperationException when it fails.
    /// </summary>
    public bool IsValid()
    {
      if (!Utilities.IsSupportedDocument(Document)) return false;
      return IsValid(Element);
    }

    /// <summary>
    /// A null element fails the DirectShape type test and returns false, as does an element without
    /// a category.
    /// </summary>
    public static bool IsValid(Element element)
    {
      if (!(element is DirectShape)) return false;
      if (element.Category is null) return false;
      return element.Category.BuiltInCategory == AlignmentCategory;
    }

    /// <summary>
    /// Each element found by the filter is passed to Get(Element), which scans all alignment
    /// elements again by GUID, so n alignments cost n full scans; elements whose stored GUID is
    /// empty are skipped.
    /// </summary>
    public static ICollection<Alignment> GetAlignments(Document document)
    {
      var alignments = new List<Alignment>();

      var alignmentsCollector = Utilities.AlignmentFilter(document, null);
      var elements = alignmentsCollector.ToElements();
      foreach (var element in elements)
      {
        var alignment = Get(element);
        if (alignment is Alignment)
        {
          alignments.Add(alignment);
        }
      }

      return alignments;
    }

    public static ICollection<Alignment> GetAlignments(View view)
    {
      var alignments = new List<Alignment>();

      // Same procedure as the document overload, except the view's id is given to the filter where
      // that overload passes null.
      var alignmentsCollector = Utilities.AlignmentFilter(view.Document, view.Id);
      var elements = alignmentsCollector.ToElements();

      foreach (var element in elements)
      {
        var alignment = Get(element);
        if (alignment != null)
        {
          alignments.Add(alignment);
        }
      }

      return alignments;
    }


    public System.Guid GUID
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        // The stored GUID string is parsed by the Guid constructor, which throws FormatException
        // if it is not a valid GUID.
        return new System.Guid(AlignmentSchema.GetGUID(Element));
      }
    }

    public string Name
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        return Element.get_Parameter(NameParameter).AsString();
      }
    }

    public string Description
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        return Element.get_Parameter(DescriptionParameter).AsString();
      }
    }

    /// <summary>
    /// The full range of stations for the alignment.
    /// </summary>
    public double StartStation
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        // Unlike the displayed stations, which come from element parameters, the full station
        // range is computed by Utilities from the element.
        return Utilities.GetAlignmentStartStation(Element);
      }
    }

    /// <summary>
    /// The full range of stations for the alignment.
    /// </summary>
    public double EndStation
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        return Utilities.GetAlignmentEndStation(Element);
      }
    }

    /// <summary>
    /// The station range displayed in the GUI.
    /// </summary>
    public double DisplayedStartStation
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        return Element.get_Parameter(DisplayedStartStationParameter).AsDouble();
      }
    }

    public double DisplayedEndStation
    {
      get
      {
        if (!IsValid())
        {
          throw new InvalidOperationException("Invalid alignment");
        }
        return Element.get_Parameter(DisplayedEndStationParameter).AsDouble();
      }
    }

    /// <summary>
    /// Gets to the interior end points of the alignment's horizontal curves within the
    /// currently displayed station range. (DisplayedStartStation, DisplayedEndStation)
    /// </summary>
    public IList<HorizontalCurveEndpoint> GetDisplayedHorizontalCurveEndpoints()
    {
      // The displayed station range is converted to distances, the curve ends are queried in
      // distance space, and each end's distance is converted back to a station for the result.
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        var startDistUnitsScaled = alignment.GetDistanceAtStation(DisplayedStartStation);
        var endDistUnitsScaled = alignment.GetDistanceAtStation(DisplayedEndStation);
        var horizontalCurveEndsInfo = RevitAlignmentData.GetDisplayedHorizontalCurveEndsData(alignment, startDistUnitsScaled, endDistUnitsScaled);


        var horizontalCurveEndpoints = new List<HorizontalCurveEndpoint>();
        foreach (var horizontalCurveEnd in horizontalCurveEndsInfo)
        {
          var horizontalCurveEndpoint = new HorizontalCurveEndpoint();
          horizontalCurveEndpoint.Station = alignment.GetStationAtDistance(horizontalCurveEnd.Item1);
          // Item2 of each tuple is not used here. Item1 is the distance and Item3 and Item4 are the
          // curve types before and after the point.
          horizontalCurveEndpoint.PreviousCurveType = HorizontalCurveEndpoint.ToHorizontalCurveType(horizontalCurveEnd.Item3);
          horizontalCurveEndpoint.NextCurveType = HorizontalCurveEndpoint.ToHorizontalCurveType(horizontalCurveEnd.Item4);
          horizontalCurveEndpoints.Add(horizontalCurveEndpoint);
        }

        return horizontalCurveEndpoints;
      }
    }

    /// <summary>
    /// Gets an Alignment object corresponding to the alignment with the specified GUID.
    /// </summary>
    public static Alignment Get(Document document, System.Guid guid)
    {
      if (document is null)
      {
        throw new ArgumentNullException(nameof(document));
      }

      if (!Utilities.IsSupportedDocument(document))
      {
        throw new InvalidOperationException("unsupported document");
      }

      var alignmentsCollector = Utilities.AlignmentFilter(document, null);
      var elements = alignmentsCollector.ToElements();
      foreach (var element in elements)
      {
        var elementGuid = AlignmentSchema.GetGUID(element);
        // Guid.ToString() produces the lowercase, hyphenated form, so a stored string only matches
        // if it is written exactly that way.
        if (guid.ToString().CompareTo(elementGuid) == 0)
        {
          return new Alignment()
          {
            Document = document,
            AlignmentId = element.Id
          };
        }
      }

      return null;
    }

    /// <summary>
    /// Gets an Alignment object corresponding to the element.
    /// </summary>
    public static Alignment Get(Element alignmentElement)
    {
      if (!IsValid(alignmentElement))
      {
        throw new ArgumentException("Invalid alignment element.", nameof(alignmentElement));
      }

      var alignmentGuidStr = AlignmentSchema.GetGUID(alignmentElement);
      if (string.IsNullOrEmpty(alignmentGuidStr))
      {
        return null;
      }

      return Get(alignmentElement.Document, new System.Guid(alignmentGuidStr));
    }


    /// <summary>
    /// Check if the document alignment stationing units and the alignment geometry
    /// stationing units are still the same.
    /// </summary>
    internal static bool MatchesDocumentStationingUnits(Element alignmentElement)
    {
      // The units recorded when the geometry was last built are compared by name with the
      // document's current stationing units.
      var geometryStationingUnits = new ForgeTypeId(AlignmentSchema.GetGeometryStationingUnits(alignmentElement));
      var documentStationingUnits = Utilities.GetStationingUnitsType(alignmentElement.Document);
      return geometryStationingUnits.NameEquals(documentStationingUnits);
    }

    internal static Alignment CreateAlignment(Document document, AlignmentData alignmentData)
    {
      if (document is null)
      {
        throw new ArgumentNullException(nameof(document));
      }

      if (alignmentData is null)
      {
        throw new ArgumentNullException(nameof(alignmentData));
      }

      if (!Utilities.IsSupportedDocument(document))
      {
        throw new InvalidOperationException("unsupported document");
      }

      // A null result from element creation is passed on as a null Alignment rather than an
      // exception.
      var alignmentElement = CreateAlignmentElement(document, alignmentData);
      if (alignmentElement is null)
      {
        return null;
      }

      return new Alignment()
      {
        Document = document,
        AlignmentId = alignmentElement.Id
      };
    }

    /// <summary>
    /// Update the DirectShape element with new alignment data.
    /// </summary>
    internal static void UpdateAlignment(Document document, AlignmentData data)
    {
      if (document is null)
      {
        throw new ArgumentNullException(nameof(document));
      }

      if (data is null)
      {
        throw new ArgumentNullException(nameof(data));
      }

      if (!Utilities.IsSupportedDocument(document))
      {
        throw new InvalidOperationException("Unsupported document");
      }

      // The incoming data is converted into Revit geometry and values first; its GUID is also the
      // lookup key.
      var raData = new RevitAlignmentData(document, data);
      var alignment = Alignment.Get(document, new System.Guid(raData.GUID));
      if (alignment == null)
      {
        return;
      }

      var ds = alignment.Element as DirectShape;
      var directShapeType = document.GetElement(ds.GetTypeId()) as DirectShapeType;

      if (ds == null || directShapeType == null)
      {
        throw new InvalidOperationException("Invalid alignment");
      }

      // The stored state is rebuilt in the same form as the incoming data, with displayed stations
      // converted back to distances, so the two can be compared with Equals.
      var currentData = new AlignmentData()
      {
        JSON = AlignmentSchema.GetJSON(ds),
        DisplayedStartDistance = Utilities.GetDistanceAtStation(ds, alignment.DisplayedStartStation),
        DisplayedEndDistance = Utilities.GetDistanceAtStation(ds, alignment.DisplayedEndStation)
      };

      // Even identical data is rebuilt when the document's stationing units have changed since the
      // geometry was built.
      if (currentData.Equals(data) && MatchesDocumentStationingUnits(ds))
      {
        // The data are the same, no need to update
        return;
      }

      // SetShape replaces any earlier type geometry with the 2D drafting shape, and the 3D
      // geometry is then appended to it.
      var shapeBuilder = new ViewShapeBuilder(DraftingViewType);
      foreach (var curve in raData.TypeCurves2d)
      {
        shapeBuilder.AddCurve(curve);
      }
      foreach (var point in raData.Points2d)
      {
        shapeBuilder.AddPoint(point);
      }
      directShapeType.SetShape(shapeBuilder);
      // The 3D points and curves go in together as one list, points first. They are appended for
      // the perspective view after the drafting-view shape built above.
      directShapeType.AppendShape(new List<GeometryObject>(raData.Points3d).Concat(raData.TypeCurves3d).ToList(), PerspectiveViewType);
      var guid = raData.GUID;
      var library = DirectShapeLibrary.GetDirectShapeLibrary(document);
      // The definition is registered only if the library has none for this GUID, so repeated
      // updates do not add it twice.
      ElementId typeId = library.FindDefinitionType(guid);
      if (typeId == ElementId.InvalidElementId)
      {
        library.AddDefinitionType(guid, directShapeType.Id);
      }
      // The instance geometry is created from the library definition registered under the GUID,
      // placed by the data's instance transform.
      var shapes = DirectShape.CreateGeometryInstance(document, guid, raData.InstanceTrf);

      ds.SetShape(shapes);
      // The units, JSON and GUID are written before the displayed stations, which are converted
      // from distances through ds; this follows the same order as CreateAlignmentElement.
      AlignmentSchema.SetGeometryStationingUnits(ds, Utilities.GetStationingUnitsType(document).TypeId);
      AlignmentSchema.SetJSON(ds, raData.JSON);
      AlignmentSchema.SetGUID(ds, raData.GUID);
      AlignmentCell.SetName(ds, raData.Name);
      AlignmentCell.SetDescription(ds, raData.Description);
      AlignmentCell.SetDisplayedStartStation(ds, Utilities.GetStationAtDistance(ds, raData.DisplayedStartDistance));
      AlignmentCell.SetDisplayedEndStation(ds, Utilities.GetStationAtDistance(ds, raData.DisplayedEndDistance));
    }

    /// <summary>
    /// Creates a new DirectShapeType with 3D and 2D geometry, registers it under the data's GUID,
    /// and creates a locked-down DirectShape instance of it. The new element then receives schema
    /// data and a cell carrying name, description and displayed stations.
    /// </summary>
    private static DirectShape CreateAlignmentElement(Document doc, AlignmentData alignmentData)
    {
      var data = new RevitAlignmentData(doc, alignmentData);

      var name = Properties.Resources.AlignmentTypeName;
      var options = new DirectShapeTypeOptions();
      // With duplicate names disallowed, the type name from the resources cannot be reused as is
      // by a second alignment type.
      options.AllowDuplicateNames = false;

      var directShapeType = DirectShapeType.Create(doc, name, new ElementId(AlignmentCategory), options);
      // The 3D curves and points are appended for the perspective view, and the 2D curves and
      // points for the drafting view.
      directShapeType.AppendShape(new List<GeometryObject>(data.TypeCurves3d), PerspectiveViewType);
      directShapeType.AppendShape(new List<GeometryObject>(data.Points3d), PerspectiveViewType);
      directShapeType.AppendShape(new List<GeometryObject>(data.TypeCurves2d), DraftingViewType);
      directShapeType.AppendShape(new List<GeometryObject>(data.Points2d), DraftingViewType);

      var guid = data.GUID;
      var library = DirectShapeLibrary.GetDirectShapeLibrary(doc);
      library.AddDefinitionType(guid, directShapeType.Id);
      var ds = DirectShape.CreateElementInstance(doc, directShapeType.Id, new ElementId(AlignmentCategory), guid, data.InstanceTrf);
      ds.ApplicationId = Properties.Resources.DefaultAlignmentApplicationId;
      ds.ApplicationDataId = Properties.Resources.DefaultAlignmentApplicationDataId;
      var dsOptions = ds.GetOptions();
      // The instance cannot change type, be copied, locked or moved, but tags can follow it along
      // curves.
      dsOptions.AllowsChangeTypeId = false;
      dsOptions.AllowsCopy = false;
      dsOptions.AllowsLock = false;
      dsOptions.AllowsMove = false;
      dsOptions.PresentationType = InformationalPresentationType;
      dsOptions.AllowsTagAlongCurve = true;
      ds.SetOptions(dsOptions);
      AlignmentSchema.SetGeometryStationingUnits(ds, Utilities.GetStationingUnitsType(doc).TypeId);
      AlignmentSchema.SetJSON(ds, data.JSON);
      AlignmentSchema.SetGUID(ds, data.GUID);
      // The cell is attached before any of its values are set.
      AlignmentCell.AttachCell(ds);
      AlignmentCell.SetName(ds, data.Name);
      AlignmentCell.SetDescription(ds, data.Description);
      AlignmentCell.SetDisplayedStartStation(ds, Utilities.GetStationAtDistance(ds, data.DisplayedStartDistance));
      AlignmentCell.SetDisplayedEndStation(ds, Utilities.GetStationAtDistance(ds, data.DisplayedEndDistance));
      return ds;
    }

    /// <summary>
    /// Gets the closest station along the alignment to the specified point.  If the distance could not be determined
    /// because of some error, an exception is thrown.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <returns>The station closest to the point.</returns>
    public double GetClosestStation(XYZ point)
    {
      // Only the station output of the point query is used; a non-success status becomes
      // InvalidOperationException.
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        var status = AlignmentServer.ValuesByPoint(
          alignment,
          Document,
          point,
          out double dist,
          out _,
          out double station);

        if (status != AlignmentServiceStatus.Success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        return station;
      }
    }

    /// <summary>
    /// Gets the closest point along the alignment to the specified point.  If the point could not be determined
    /// because of some error, an exception is thrown.
    /// </summary>
    /// <param name="point">The point.</param>
    /// <returns>The point on the alignment closest to the input point.</returns>
    public XYZ GetClosestPoint(XYZ point)
    {
      // Same query as GetClosestStation, but the closest-point output is returned instead of the
      // station.
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        var status = AlignmentServer.ValuesByPoint(
          alignment,
          Document,
          point,
          out double dist,
          out XYZ closestPoint,
          out double station);

        if (status != AlignmentServiceStatus.Success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        return closestPoint;
      }
    }

    /// <summary>
    /// Gets the point along the alignment at the specified station.  If the point could not be determined
    /// because of some error, an exception is thrown.
    /// </summary>
    /// <param name="station">The station along the alignment.</param>
    /// <returns>The point on the alignment closest to the input station.</returns>
    public XYZ GetPointAtStation(double station)
    {
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        // Stations are bounds-checked against the displayed range rather than the full range; for
        // a displayed range of 100 to 500, a station of 50 or 600 throws ArgumentException.
        if (MathComparisonUtils.IsGreaterThan(station, DisplayedEndStation) || MathComparisonUtils.IsLessThan(station, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(station));
        }

        var status = AlignmentServer.ValuesByStation(
          alignment,
          Document,
          station,
          out XYZ point,
          out double elevation);

        if (status != AlignmentServiceStatus.Success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        return point;
      }
    }

    /// <summary>
    /// Gets the distance along the alignment between the two specified stations.
    /// If the distance could not be determined because of some error, an exception is thrown.
    /// </summary>
    /// <param name="fromStation">The start of the distance segment.</param>
    /// <param name="toStation">The end of the distance segment.</param>
    /// <returns>The distance along the alignment between the two stations.</returns>
    public double GetDistance(double fromStation, double toStation)
    {
      // Both stations must lie within the displayed range. The result is the second query's
      // elevation output minus the first's, so swapping the two stations flips its sign.
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        if (MathComparisonUtils.IsGreaterThan(fromStation, DisplayedEndStation) || MathComparisonUtils.IsLessThan(fromStation, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(fromStation));
        }

        if (MathComparisonUtils.IsGreaterThan(toStation, DisplayedEndStation) || MathComparisonUtils.IsLessThan(toStation, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(toStation));
        }

        var status = AlignmentServer.ValuesByStation(
          alignment,
          Document,
          fromStation,
          out XYZ point,
          out double elevation);
        if (status != AlignmentServiceStatus.Success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        status = AlignmentServer.ValuesByStation(
          alignment,
          Document,
          toStation,
          out XYZ point2,
          out double elevation2);
        if (status != AlignmentServiceStatus.Success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        return elevation2 - elevation;
      }
    }

    /// <summary>
    /// Returns false instead of throwing for query failures, while a missing vertical component
    /// throws. On success, vCurve holds the vertical curve at the station and param its parameter
    /// there.
    /// </summary>
    private bool GetVerticalParam(Alignment3d alignment, double station, ref VCurve vCurve, ref double param)
    {
      if (alignment.Vertical is null)
      {
        throw new InvalidOperationException("Internal error getting alignment data.");
      }

      // The station query yields the 3D position and, in its last output, the value used below as
      // the distance along the alignment.
      var status = AlignmentServer.ValuesByStation(alignment, Document, station, out XYZ position, out double dist);
      if (status != AlignmentServiceStatus.Success)
      {
        return false;
      }

      // GetCurveAtDistance fills in the caller's vCurve with the vertical curve found at that
      // distance.
      var code = alignment.Vertical.GetCurveAtDistance(dist, vCurve);
      if (!Utilities.Succeeded(code, nameof(GetVerticalParam)))
      {
        return false;
      }

      // The profile point is formed from the distance along the alignment and the elevation, which
      // is the Z of the position.
      var p = new Vec2d
      {
        X = dist,
        Y = position.Z
      };
      var success = vCurve.GetParamAtPoint(p, ref param);
      // A parameter outside 0 to 1 means the point does not lie on the curve found, and counts as
      // a failure.
      if (!success || param < 0 || param > 1)
      {
        return false;
      }

      return true;
    }

    public XYZ GetVCurveTangentAtStation(double station)
    {
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        if (MathComparisonUtils.IsGreaterThan(station, DisplayedEndStation) || MathComparisonUtils.IsLessThan(station, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(station));
        }

        var vCurve = new VCurve();
        // The -1 starting value is only a placeholder, because GetVerticalParam either overwrites
        // it or reports failure.
        double param = -1;
        var success = GetVerticalParam(alignment, station, ref vCurve, ref param);
        if (!success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        var newTangent = new Vec2d();
        success = vCurve.GetTangent(param, newTangent);
        if (!success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        // The tangent is in profile space (distance, elevation) and is packed into X and Y with Z
        // set to 0, so it is not a plan-view direction.
        return new XYZ(newTangent.X, newTangent.Y, 0);
      }
    }

    public XYZ GetVCurveNormalAtStation(double station)
    {
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        if (MathComparisonUtils.IsGreaterThan(station, DisplayedEndStation) || MathComparisonUtils.IsLessThan(station, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(station));
        }

        var vCurve = new VCurve();
        double param = -1;
        var success = GetVerticalParam(alignment, station, ref vCurve, ref param);
        if (!success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        var newNormal = new Vec2d();
        success = vCurve.GetNormal(param, newNormal);
        if (!success)
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        // Like the tangent, the normal is a profile-space vector placed in X and Y with Z 0.
        return new XYZ(newNormal.X, newNormal.Y, 0);
      }
    }

    public XYZ GetHCurveTangentAtStation(double station)
    {
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        if (MathComparisonUtils.IsGreaterThan(station, DisplayedEndStation) || MathComparisonUtils.IsLessThan(station, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(station));
        }

        // The station is converted to a distance because the point query works in distance along
        // the alignment.
        var dist = alignment.GetDistanceAtStation(station);

        var newPosition = new Vec3d();
        var newTangent = new Vec3d();
        var code = alignment.GetPointAtDistance(dist, newPosition, newTangent);
        if (!Utilities.Succeeded(code, nameof(GetHCurveTangentAtStation)))
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }

        // The vertical component of the 3D tangent is dropped and the rest normalised, which gives
        // the plan-view direction.
        var t = new XYZ(newTangent.X, newTangent.Y, 0);
        return t.Normalize();
      }
    }

    public XYZ GetHCurveNormalAtStation(double station)
    {
      using (var alignment = RevitAlignmentData.GetScaledAlignment(AlignmentSchema.GetJSON(Element)))
      {
        if (MathComparisonUtils.IsGreaterThan(station, DisplayedEndStation) || MathComparisonUtils.IsLessThan(station, DisplayedStartStation))
        {
          throw new ArgumentException("Argument is out of bounds.", nameof(station));
        }

        var dist = alignment.GetDistanceAtStation(station);

        var newPosition = new Vec3d();
        var newTangent = new Vec3d();
        var code = alignment.GetPointAtDistance(dist, newPosition, newTangent);
        if (!Utilities.Succeeded(code, nameof(GetHCurveNormalAtStation)))
        {
          throw new InvalidOperationException("Internal error getting alignment data.");
        }
        // The normal is the perpendicular of the full 3D tangent, then flattened to X and Y and
        // normalised in the same way.
        var newNormal = Alignment3d.GetPerpendicular(newTangent);
        var n = new XYZ(newNormal.X, newNormal.Y, 0);
        return n.Normalize();
      }
    }

  }
}
