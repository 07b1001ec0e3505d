using Autodesk.Revit.Exceptions;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Infrastructure
{
  /// <summary>
  /// Wraps a spot dimension by document and id, so the element is looked up afresh on each access
  /// and may be gone later.
  /// </summary>
  public class AlignmentStationLabel
  {
    private ElementId Id { get; set; } = ElementId.InvalidElementId;
    private Document Document { get; set; }
    public Element Element => (Document?.GetElement(Id));

    private AlignmentStationLabel()
    {
    }

    ///<summary>
    /// Station for the AlignmentStationLabel
    ///</summary>
    /// <exception cref="InvalidOperationException">The element isn't a valid station label</exception>
    /// <exception cref="ArgumentException">Station not on the Alignment</exception>
    public double Station
    {
      get
      {
        if (!IsValid())
          throw new InvalidOperationException("Invalid alignment station label");
        return Element.get_Parameter(BuiltInParameter.STATION_VALUE).AsDouble();
      }
      set
      {
        if (!IsValid())
          throw new InvalidOperationException("Invalid alignment station label");

        var alignment = Alignment.Get(Document.GetElement(
            Utilities.GetAlignmentStationLabelHostId(Element as SpotDimension)));

        // Both ends use almost-equal comparisons, so a value within tolerance of the displayed
        // start or end station is accepted.
        if (!MathComparisonUtils.IsLessThanOrAlmostEqual(value, alignment.DisplayedEndStation) ||
            !MathComparisonUtils.IsGreaterThanOrAlmostEqual(value, alignment.DisplayedStartStation))
          throw new ArgumentException("Value out of range", "station");
        // Writes the built-in station parameter directly, so the caller needs an open transaction.
        Element.get_Parameter(BuiltInParameter.STATION_VALUE).Set(value);
      }
    }

    public ElementId AlignmentId
    {
      get
      {
        if (!IsValid())
          throw new InvalidOperationException("Invalid alignment station label");
        return Utilities.GetAlignmentStationLabelHostId(Element as SpotDimension);
      }
    }

    /// <summary>
    ///  Returns true if element is a valid alignment station label
    /// </summary>    
    public static bool IsValid(Element element)
    {
      // A label must be a spot dimension in one of the two alignment tag categories; other spot
      // dimensions are rejected.
      return element is SpotDimension
          && element.Category is Category
          && (element.Category.BuiltInCategory == BuiltInCategory.OST_SpotElevAlignmentTags
              || element.Category.BuiltInCategory == BuiltInCategory.OST_SpotSlopeAlignmentTags);
    }

    /// <summary>
    /// Returns true if the argument is a valid AlignmentStationLabelType
    /// </summary>    
    public static bool IsValidType(Element type) => AlignmentStationLabelTypes.IsValidAlignmentStationLabelType(type);

    /// <summary>
    /// Returns true if the type is recommended for alignment station label sets
    /// </summary>    
    public static bool IsRecommendedTypeForSet(Element type) =>
        AlignmentStationLabelTypes.IsValidAlignmentStationLabelSetsType(type);

    public static ElementId CreateRecommendedTypeForSet(Document document) =>
        AlignmentStationLabelTypes.CreateLabelSetType(document);

    /// <summary>
    /// Returns true if the object's internals are in a valid state
    /// </summary>
    public bool IsValid()
    {
      // Family documents and a null document count as invalid, so every guarded member throws
      // there.
      if (!Utilities.IsSupportedDocument(Document))
        return false;
      return IsValid(Element);
    }

    /// <summary>
    /// Take an Element object and build an alignment station label wrapper around it,
    /// to make it easier to query/manipulate.
    /// </summary>    
    public static AlignmentStationLabel Get(Element element)
    {
      if (!IsValid(element))
        throw new InvalidOperationException("Element invalid for AlignmentStationLabel.");
      return new AlignmentStationLabel { Document = element.Document, Id = element.Id };
    }

    /// <summary>
    /// Helper
    /// </summary>    
    private static ICollection<AlignmentStationLabel> GetAlignmentStationLabelsInternal(Alignment alignment, ElementId viewId)
    {
      var labels = new List<AlignmentStationLabel>();
      var collector = new FilteredElementCollector(alignment.Element.Document).OfClass(typeof(SpotDimension));
      foreach (SpotDimension spotDim in collector.ToElements())
      {
        // Only labels hosted on this alignment pass; a label with zero or several references has
        // an invalid host id and is skipped.
        if (IsValid(spotDim) && (Utilities.GetAlignmentStationLabelHostId(spotDim) == alignment.Element.Id))
        {
          // An invalid view id means no view filter, which is how the overload without a view
          // lists labels in all views.
          if (viewId == ElementId.InvalidElementId || spotDim.OwnerViewId == viewId)
          {
            AlignmentStationLabel label = AlignmentStationLabel.Get(spotDim);
            if (label != null)
              labels.Add(label);
          }
        }
      }
      return labels;
    }

    /// <summary>
    /// Finds all the alignment station labels that discuss a specific alignment
    /// </summary>    
    public static ICollection<AlignmentStationLabel> GetAlignmentStationLabels(Alignment alignment) =>
        GetAlignmentStationLabelsInternal(alignment, ElementId.InvalidElementId);

    /// <summary>
    /// Finds all the alignment station labels that discuss a specific alignment and are in the specified view
    /// </summary>    
    public static ICollection<AlignmentStationLabel> GetAlignmentStationLabels(Alignment alignment, ElementId viewId) =>
        GetAlignmentStationLabelsInternal(alignment, viewId);

    /// <summary>
    /// Create an alignment station label on the alignment at the specified station
    /// </summary>    
    public static AlignmentStationLabel Create(
        Alignment alignment,
        View view,
        AlignmentStationLabelOptions options)
    {
      if (alignment == null)
        throw new ArgumentNullException("alignment");
      if (view == null)
        throw new ArgumentNullException("view");
      if (options == null)
        throw new ArgumentNullException("options");
      if (!alignment.IsValid())
        throw new ArgumentException("Invalid alignment specified.", "alignment");

      Document doc = alignment.Element.Document;
      if (!doc.Equals(view.Document))
        throw new ArgumentException("View specified not from the same document as the alignment.", "view");

      // An invalid TypeId is allowed and keeps the type chosen at creation; only a set, unusable
      // type is rejected.
      if ((options.TypeId != ElementId.InvalidElementId) && (!AlignmentStationLabel.IsValidType(doc.GetElement(options.TypeId))))
        throw new ArgumentException("TypeId in options is invalid.", "options");

      var point = alignment.GetPointAtStation(options.Station);
      SpotDimension spotDimension = SpotDimension.CreateAlignmentStationLabel(
          alignment.Element,
          view,
          point,
          options.HasLeader,
          options.LeaderEnd ?? point,
          options.LeaderShoulder ?? point);

      // Creation can fail without throwing, so callers must handle a null result.
      if (spotDimension == null)
        return null;

      if (options.TypeId != ElementId.InvalidElementId)
        spotDimension.SpotDimensionType = doc.GetElement(options.TypeId) as SpotDimensionType;

      AlignmentStationLabel label = new AlignmentStationLabel { Document = spotDimension.Document, Id = spotDimension.Id };
      // Setting Station afterwards range-checks it against the displayed stations and throws
      // ArgumentException if outside.
      label.Station = options.Station; // Need to set the station value as it'll be wrong since the tag was created relative to old location
      return label;
    }

    /// <summary>
    /// Create an alignment station labelset over the alignment for the specified range
    /// </summary>    
    public static ICollection<AlignmentStationLabel> CreateSet(
        Alignment alignment,
        View view,
        AlignmentStationLabelSetOptions options)
    {
      if (alignment == null)
        throw new ArgumentNullException("alignment");
      if (view == null)
        throw new ArgumentNullException("view");
      if (options == null)
        throw new ArgumentNullException("options");

      if (!alignment.IsValid())
        throw new ArgumentException("Argument 'alignment' is invalid.", "alignment");

      Document doc = alignment.Element.Document;
      if (!doc.Equals(view.Document))
        throw new ArgumentException("View specified from a different document than the alignment.", "view");

      ElementId typeId = options.TypeId;
      // Unlike single creation, a set needs a valid type; the default InvalidElementId fails this
      // check.
      if (!AlignmentStationLabel.IsValidType(doc.GetElement(typeId)))
        throw new ArgumentException("TypeId in options is invalid.", "options");

      double interval = options.Interval ?? AlignmentStationLabelSetOptionDefaults.GetDefaultIntervalValue(doc);
      // Intervals below 1.0 are rejected, whatever the document default is.
      if (interval < 1.0)
        throw new ArgumentException("Interval in options is too small.", "interval");

      double offset = options.Offset ?? AlignmentStationLabelSetOptionDefaults.GetDefaultOffsetValue(doc);

      double startStation = options.StartStation ?? alignment.DisplayedStartStation;
      // A start before the displayed start station is clamped to it, e.g. start 50 on an alignment
      // starting at 100 becomes 100.
      startStation = MathComparisonUtils.IsGreaterThan(startStation, alignment.DisplayedStartStation) ? startStation : alignment.DisplayedStartStation;

      double endStation = options.EndStation ?? alignment.DisplayedEndStation;
      // An end past the displayed end station is clamped to it the same way.
      endStation = MathComparisonUtils.IsLessThan(endStation, alignment.DisplayedEndStation) ? endStation : alignment.DisplayedEndStation;

      // Reversed bounds throw only after clamping, so a range wholly outside the alignment can
      // also fail here.
      if (MathComparisonUtils.IsGreaterThan(startStation, endStation))
        throw new ArgumentException("StartStation and EndStation in options are invalid.", "startStation/endStation");

      ICollection<ElementId> labelSetIds = SpotDimension.CreateAlignmentStationLabelSet(
        alignment.Element,
        view,
        typeId,
        startStation,
        endStation,
        interval,
        offset);

      // Each returned id goes through Get, which throws if an element is not a valid label.
      var labelSet = new List<AlignmentStationLabel>();

      foreach (ElementId elementId in labelSetIds)
        labelSet.Add(AlignmentStationLabel.Get(doc.GetElement(elementId)));

      return labelSet;
    }
  }

  /// <summary>
  /// Options for creating an AlignmentStationLabel
  /// </summary>  
  public class AlignmentStationLabelOptions
  {
    /// <summary>
    /// Station is the only required option; others default to a leader, no explicit points and the
    /// creation default type.
    /// </summary>
    public AlignmentStationLabelOptions( double station )
    {
      this.Station = station;
    }

    /// <summary>
    /// Whether the alignment station label has a leader end and leader shoulder
    /// </summary>
    public bool HasLeader { get; set; } = true;

    /// <summary>
    /// End of the leader for the AlignmentStationLabel
    /// </summary>
    public XYZ LeaderEnd { get; set; } = null;

    /// <summary>
    /// Shoulder of the leader of the AlignmentStationLabel
    /// </summary>
    public XYZ LeaderShoulder { get; set; } = null;

    /// <summary>
    /// Type for the AlignmentStationLabel
    /// </summary>
    public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

    /// <summary>
    /// Station of the AlignmentStationLabel
    /// </summary>
    public double Station { get; set; }
  }

  /// <summary>
  /// Options for creating a set of AlignmentStationLabels
  /// </summary>  
  public class AlignmentStationLabelSetOptions
  {
    /// <summary>
    /// Whether the alignment station label has a leader end and leader shoulder
    /// </summary>
    public bool HasLeader { get; set; } = true;

    /// <summary>
    /// Station at which to start the set. Defaults to the alignment's displayed start station if null.
    /// </summary>
    public double? StartStation { get; set; } = null;

    /// <summary>
    /// Station at which to end the set. Defaults to the alignment's displayed end station if null.
    /// </summary>
    public double? EndStation { get; set; } = null;

    /// <summary>
    /// Distance between stations to add an alignment station label. If null, a default value for the Document is used.
    /// </summary>
    public double? Interval { get; set; } = null;

    /// <summary>
    /// Distance to offset the leader and shoulder. If null, a default value for the Document is used.
    /// </summary>
    public double? Offset { get; set; } = null;

    /// <summary>
    /// Type applied to all the AlignmentStationLabels in the set
    /// </summary>
    public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
  }
}
