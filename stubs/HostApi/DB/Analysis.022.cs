// Stand-in for the host API's route analysis and analysis visualization (Autodesk.Revit.DB.Analysis:
// PathOfTravel and its calculation service contract, RouteAnalysisSettings, SpatialFieldManager and the
// analysis results, AnalysisDisplayStyle and its settings). The host's paths of travel are calculated by
// the server an add-in adds to the path-of-travel service: PathOfTravel.Create and the distance map mode
// ask that server and keep what it returns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB.ExternalService;

namespace Autodesk.Revit.DB.ExternalService
{
    public partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static readonly ExternalServiceId PathOfTravelCalculationService = new ExternalServiceId(new Guid("5a0c1d3e-0001-4e0b-9d1a-000000000022"), "PathOfTravelCalculationService", false);
        }
    }
}

namespace Autodesk.Revit.DB.Analysis
{
    public enum PathOfTravelCalculationStatus
    {
        Succeeded = 0,
        Success = 0,
        Failed = 1,
        Cancelled = 2,
        SucceededButViewCropAffectedPath = 3,
        RequestedPointIsOutsideCropBox = 4,
        Failed_ViewGeometryTooBig = 5,
        Failed_ViewGeometryComplicated = 6,
        Failed_note3d = 7,
        WireFrameViewIsNotSupported = 8,
        AVFSetupFailed = 9,
        LightweightCalculation = 10,
    }

    public enum PathOfTravelCalculationRequestType
    {
        Undefined = 0,
        PairOfPoints = 1,
        Waypoints = 2,
        SetRevealObstacles = 3,
        RestoreRevealObstacles = 4,
        BeginCalculationUsingExportedGeometry = 5,
        EndCalculationUsingExportedGeometry = 6,
        SetDistanceMapMode = 7,
        RestoreDistanceMapMode = 8,
        FindStartPointInTheBiggestArea = 9,
        FindClosestEndPoint = 10,
    }

    public static partial class PathOfTravelCalculationServerIds
    {
        public static readonly Guid DefaultPathOfTravelCalculationGUID = new Guid("5a0c1d3e-0022-4e0b-9d1a-0000000000d1");
    }

    public interface IPathOfTravelCalculationServer : IExternalServer
    {
        void Calculate(PathOfTravelCalculationServiceData data);
    }

    /// <summary>One request to the path-of-travel server and the results it sets.</summary>
    public partial class PathOfTravelCalculationServiceData
    {
        private List<XYZ> m_startPoints = new List<XYZ>();
        private List<XYZ> m_endPoints = new List<XYZ>();
        private List<IList<XYZ>> m_paths = new List<IList<XYZ>>();
        private List<PathOfTravelCalculationStatus> m_status = new List<PathOfTravelCalculationStatus>();

        internal PathOfTravelCalculationServiceData(View view, PathOfTravelCalculationRequestType request)
        {
            View = view;
            Request = request;
        }

        public View View { get; }
        public PathOfTravelCalculationRequestType Request { get; }
        public bool TemporaryMode { get; set; }
        public int LineCount { get; set; }
        public double OutlineArea { get; set; }

        public IList<XYZ> GetStartPoints() => new List<XYZ>(m_startPoints);
        public IList<XYZ> GetEndPoints() => new List<XYZ>(m_endPoints);
        public void SetStartPoints(IList<XYZ> points) { m_startPoints = new List<XYZ>(points); }
        public void SetEndPoints(IList<XYZ> points) { m_endPoints = new List<XYZ>(points); }
        public IList<IList<XYZ>> GetPathOfTravelPoints() => m_paths.Select(p => (IList<XYZ>)new List<XYZ>(p)).ToList();
        public void SetPathOfTravelPoints(IList<IList<XYZ>> paths) { m_paths = paths.Select(p => (IList<XYZ>)new List<XYZ>(p)).ToList(); }
        public IList<PathOfTravelCalculationStatus> GetStatus() => new List<PathOfTravelCalculationStatus>(m_status);
        public void SetStatus(IList<PathOfTravelCalculationStatus> status) { m_status = new List<PathOfTravelCalculationStatus>(status); }

        /// <summary>Hands the request to the service's server; without a server the request fails.</summary>
        internal void Run()
        {
            ExternalService.ExternalService service = ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.PathOfTravelCalculationService);
            IPathOfTravelCalculationServer server = service?.GetServer(PathOfTravelCalculationServerIds.DefaultPathOfTravelCalculationGUID) as IPathOfTravelCalculationServer
                ?? service?.Servers.OfType<IPathOfTravelCalculationServer>().FirstOrDefault();
            if (server == null)
            {
                m_status = new List<PathOfTravelCalculationStatus> { PathOfTravelCalculationStatus.Failed };
                return;
            }
            server.Calculate(this);
        }
    }

    /// <summary>A path of travel: a polyline drawn in a plan view (its own view-specific element).</summary>
    public partial class PathOfTravel : Element
    {
        internal PathOfTravel(Document document, ElementId id, Category category) : base(document, id, category) { }

        private List<XYZ> m_points = new List<XYZ>();

        public XYZ PathStart => m_points.FirstOrDefault();
        public XYZ PathEnd => m_points.LastOrDefault();
        public PathOfTravelCalculationStatus Status { get; private set; }

        public IList<Curve> GetCurves()
        {
            List<Curve> curves = new List<Curve>();
            for (int i = 0; i + 1 < m_points.Count; i++) curves.Add(Line.CreateBound(m_points[i], m_points[i + 1]));
            return curves;
        }

        /// <summary>Asks the server for a path between two points of a plan view; null when it finds none.</summary>
        public static PathOfTravel Create(View derivedViewPlan, XYZ pathStart, XYZ pathEnd)
        {
            if (!(derivedViewPlan is ViewPlan)) throw new Exceptions.ArgumentException("The view is not a plan view.");
            derivedViewPlan.Document.EnsureModifiable();
            PathOfTravelCalculationServiceData data = new PathOfTravelCalculationServiceData(derivedViewPlan, PathOfTravelCalculationRequestType.PairOfPoints);
            data.SetStartPoints(new List<XYZ> { pathStart });
            data.SetEndPoints(new List<XYZ> { pathEnd });
            data.Run();
            IList<PathOfTravelCalculationStatus> status = data.GetStatus();
            IList<IList<XYZ>> paths = data.GetPathOfTravelPoints();
            if (status.Count == 0 || paths.Count == 0 || paths[0].Count < 2) return null;
            if (status[0] != PathOfTravelCalculationStatus.Succeeded && status[0] != PathOfTravelCalculationStatus.SucceededButViewCropAffectedPath) return null;
            PathOfTravel path = derivedViewPlan.Document.CreateElement(BuiltInCategory.OST_PathOfTravelLines, "Path of Travel",
                (d, id, c) => new PathOfTravel(d, id, c));
            path.m_points = new List<XYZ>(paths[0]);
            path.Status = status[0];
            path.Values["Owner View"] = derivedViewPlan.Id.Value.ToString(CultureInfo.InvariantCulture);
            path.LevelId = derivedViewPlan.LevelId;
            path.Location = new LocationCurve(Line.CreateBound(path.PathStart, path.PathEnd));
            if (status[0] == PathOfTravelCalculationStatus.SucceededButViewCropAffectedPath)
                derivedViewPlan.Document.PostFailure(new FailureMessage(BuiltInFailures.PathOfTravelFailures.ResultAffectedByCrop).SetDescription("The path of travel is affected by the view crop."));
            return path;
        }

        /// <summary>The room of the view's level whose box holds the point; null when none does.</summary>
        public static Architecture.Room GetRoomForPoint(XYZ point, View view)
            => view.Document.AllElements.OfType<Architecture.Room>().FirstOrDefault(r => r.Extent != null
                && (view.LevelId == ElementId.InvalidElementId || r.LevelId == view.LevelId)
                && point.X >= r.Extent.Min.X && point.X <= r.Extent.Max.X && point.Y >= r.Extent.Min.Y && point.Y <= r.Extent.Max.Y);

        /// <summary>Whether the view shows the distance map: the server reports the view's mode.</summary>
        public static bool IsInDistanceMapModeForRooms(View view)
        {
            PathOfTravelCalculationServiceData data = new PathOfTravelCalculationServiceData(view, PathOfTravelCalculationRequestType.SetDistanceMapMode);
            data.Run();
            return data.TemporaryMode;
        }

        /// <summary>Switches the view's distance map on (to the destinations) or off through the server.</summary>
        public static PathOfTravelCalculationStatus SetDistanceMapModeForRooms(View view, bool newState, IList<XYZ> destinations)
        {
            view.Document.EnsureModifiable();
            PathOfTravelCalculationServiceData data = new PathOfTravelCalculationServiceData(view, PathOfTravelCalculationRequestType.RestoreDistanceMapMode);
            data.TemporaryMode = newState;
            data.SetEndPoints(destinations ?? new List<XYZ>());
            data.Run();
            IList<PathOfTravelCalculationStatus> status = data.GetStatus();
            return status.Count == 0 ? PathOfTravelCalculationStatus.Failed : status[0];
        }
    }

    /// <summary>The document's route analysis settings (one element per document, made on first use).</summary>
    public partial class RouteAnalysisSettings : Element
    {
        internal RouteAnalysisSettings(Document document, ElementId id, Category category) : base(document, id, category) { }

        private double Read(string name, double fallback) => double.TryParse(GetValue(name), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : fallback;
        private void Write(string name, double value) => SetValue(name, value.ToString("R", CultureInfo.InvariantCulture));

        private static ICollection<ElementId> Ids(string text)
            => (text ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new ElementId(long.Parse(s, CultureInfo.InvariantCulture))).ToList();

        public static RouteAnalysisSettings GetRouteAnalysisSettings(Document document)
        {
            RouteAnalysisSettings settings = document.AllElements.OfType<RouteAnalysisSettings>().FirstOrDefault();
            if (settings != null) return settings;
            // The host keeps one from the document's creation on; the stand-in makes it when first asked.
            return document.CreateElement(BuiltInCategory.OST_RouteAnalysisSettings, "Route Analysis Settings", (d, id, c) => new RouteAnalysisSettings(d, id, c), false);
        }

        /// <summary>Bottom of the analysis zone above the view's level, feet (parameter "Analysis Zone Bottom Offset").</summary>
        public double AnalysisZoneBottomOffset { get => Read("Analysis Zone Bottom Offset", 0.5); set => Write("Analysis Zone Bottom Offset", value); }
        /// <summary>Top of the analysis zone above the view's level, feet (parameter "Analysis Zone Top Offset").</summary>
        public double AnalysisZoneTopOffset { get => Read("Analysis Zone Top Offset", 7.0); set => Write("Analysis Zone Top Offset", value); }
        public bool EnableIgnoredCategoryIds { get => GetValue("Enable Ignored Categories") == "1"; set => SetValue("Enable Ignored Categories", value ? "1" : "0"); }
        public bool IgnoreImports { get => GetValue("Ignore Imports") == "1"; set => SetValue("Ignore Imports", value ? "1" : "0"); }
        /// <summary>The shortest path length that is kept, feet (parameter "Minimum Length").</summary>
        public double MinimumLength { get => Read("Minimum Length", 1.0); set => Write("Minimum Length", value); }

        public ICollection<ElementId> GetIgnoredCategoryIds() => Ids(GetValue("Ignored Categories"));
        public void SetIgnoredCategoryIds(ICollection<ElementId> ids) => SetValue("Ignored Categories", string.Join(",", ids.Select(i => i.Value.ToString(CultureInfo.InvariantCulture))));
        /// <summary>Categories the host never treats as obstacles (parameter "Excluded Categories").</summary>
        public ICollection<ElementId> GetExcludedCategoryIds() => Ids(GetValue("Excluded Categories"));
        /// <summary>Whether a view of more than the point limit is still calculated (parameter "Allow Large Geometry").</summary>
        public bool IsLargeGeometryAllowed() => GetValue("Allow Large Geometry") == "1";

        /// <summary>Two points are too close for a path when their plan distance is within the tolerance.</summary>
        public static bool PathPointsAreTooClose(XYZ first, XYZ second, Document document, double tolerance)
            => new XYZ(first.X - second.X, first.Y - second.Y, 0).GetLength() <= tolerance;
    }

    public partial class ValueAtPoint
    {
        public ValueAtPoint(IList<double> values) { Values = new List<double>(values); }
        public IList<double> Values { get; }
    }

    public partial class VectorAtPoint
    {
        public VectorAtPoint(IList<XYZ> vectors) { Vectors = new List<XYZ>(vectors); }
        public IList<XYZ> Vectors { get; }
    }

    public abstract partial class FieldDomainPoints { internal abstract IList<XYZ> Points { get; } }

    public partial class FieldDomainPointsByXYZ : FieldDomainPoints
    {
        private readonly List<XYZ> m_points;
        public FieldDomainPointsByXYZ(IList<XYZ> points) { m_points = new List<XYZ>(points); }
        internal override IList<XYZ> Points => m_points;
    }

    public partial class FieldValues
    {
        public FieldValues(IList<ValueAtPoint> values) { Values = values.Cast<object>().ToList(); }
        public FieldValues(IList<VectorAtPoint> values) { Values = values.Cast<object>().ToList(); }
        internal IList<object> Values { get; }
    }

    public partial class AnalysisResultSchema
    {
        private List<string> m_units = new List<string>();
        private List<double> m_multipliers = new List<double>();
        public AnalysisResultSchema(string name, string description) { Name = name; Description = description; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The names and multipliers are kept even when the two lists differ in length. Revit
        /// instead requires one multiplier for each unit name and throws when the counts differ.
        /// </summary>
        public void SetUnits(IList<string> names, IList<double> multipliers) { m_units = new List<string>(names); m_multipliers = new List<double>(multipliers); }
        public IList<string> GetUnitNames() => new List<string>(m_units);
    }

    /// <summary>The analysis results shown in a view: registered result schemas and the primitives' points and values.</summary>
    public partial class SpatialFieldManager : Element
    {
        internal SpatialFieldManager(Document document, ElementId id, Category category) : base(document, id, category) { }

        private readonly Dictionary<int, AnalysisResultSchema> m_results = new Dictionary<int, AnalysisResultSchema>();
        private readonly Dictionary<int, KeyValuePair<IList<XYZ>, IList<object>>> m_primitives = new Dictionary<int, KeyValuePair<IList<XYZ>, IList<object>>>();
        private int m_nextPrimitive;
        private List<string> m_measurementNames = new List<string>();

        public int NumberOfMeasurements { get; private set; }
        public XYZ LegendPosition { get; set; }
        public bool AllowInteractiveSettings { get; set; } = true;

        public static SpatialFieldManager GetSpatialFieldManager(View view)
            => view.Document.AllElements.OfType<SpatialFieldManager>().FirstOrDefault(m => m.OwnerViewId == view.Id);

        /// <summary>
        /// numberOfMeasurements is stored without a check, so zero or a negative count is accepted
        /// here. Revit rejects a count below one with an exception.
        /// </summary>
        public static SpatialFieldManager CreateSpatialFieldManager(View view, int numberOfMeasurements)
        {
            if (GetSpatialFieldManager(view) != null) throw new Exceptions.InvalidOperationException("The view has a spatial field manager already.");
            SpatialFieldManager sfm = view.Document.CreateElement(BuiltInCategory.OST_AnalysisResults, "Spatial Field Manager", (d, id, c) => new SpatialFieldManager(d, id, c));
            sfm.Values["Owner View"] = view.Id.Value.ToString(CultureInfo.InvariantCulture);
            sfm.NumberOfMeasurements = numberOfMeasurements;
            return sfm;
        }

        public void Clear() { m_primitives.Clear(); }
        /// <summary>
        /// The names are kept whatever their number. Revit throws when the count of names differs
        /// from NumberOfMeasurements.
        /// </summary>
        public void SetMeasurementNames(IList<string> names) { m_measurementNames = new List<string>(names); }

        public int RegisterResult(AnalysisResultSchema schema)
        {
            // A schema gets the next index after the highest one in use, so with keys 0 and 1 it
            // gets 2. This happens even when a schema of the same name is already registered.
            // Revit refuses a schema whose name is not unique in the manager.
            int index = m_results.Count == 0 ? 0 : m_results.Keys.Max() + 1;
            m_results[index] = schema;
            return index;
        }

        public IList<int> GetRegisteredResults() => m_results.Keys.ToList();
        public AnalysisResultSchema GetResultSchema(int resultIndex) => m_results.TryGetValue(resultIndex, out AnalysisResultSchema s) ? s : null;

        public int AddSpatialFieldPrimitive()
        {
            int id = m_nextPrimitive++;
            m_primitives[id] = new KeyValuePair<IList<XYZ>, IList<object>>(new List<XYZ>(), new List<object>());
            return id;
        }

        public void UpdateSpatialFieldPrimitive(int idx, FieldDomainPoints fieldDomainPoints, FieldValues fieldValues, int resultIndex)
        {
            if (!m_primitives.ContainsKey(idx)) throw new Exceptions.ArgumentException("No primitive " + idx + ".");
            if (!m_results.ContainsKey(resultIndex)) throw new Exceptions.ArgumentException("No result " + resultIndex + " is registered.");
            // Only the number of points is matched against the number of values. Revit also throws
            // when a value at a point does not carry NumberOfMeasurements entries.
            if (fieldDomainPoints.Points.Count != fieldValues.Values.Count) throw new Exceptions.ArgumentException("The points and values differ in number.");
            m_primitives[idx] = new KeyValuePair<IList<XYZ>, IList<object>>(new List<XYZ>(fieldDomainPoints.Points), new List<object>(fieldValues.Values));
        }

        /// <summary>The points shown, of every primitive.</summary>
        internal IList<XYZ> ShownPoints => m_primitives.Values.SelectMany(p => p.Key).ToList();
    }

    public enum AnalysisDisplayStyleColorSettingsType { GradientColor = 0, SolidColorRanges = 1 }
    public enum AnalysisDisplayStyleMarkerType { Square = 0, Circle = 1, Triangle = 2 }
    public enum AnalysisDisplayStyleMarkerTextLabelType { ShowNone = 0, ShowAll = 1 }
    public enum AnalysisDisplayStyleVectorOrientation { Linear = 0, Orientation90 = 1 }
    public enum AnalysisDisplayStyleVectorArrowheadScale { NoScaling = 0, Large = 1 }
    public enum AnalysisDisplayStyleVectorTextType { ShowNone = 0, ShowAll = 1 }

    public partial class AnalysisDisplayColorEntry
    {
        public AnalysisDisplayColorEntry(Color color, double value) { Color = color; Value = value; }
        public Color Color { get; }
        public double Value { get; }
    }

    public partial class AnalysisDisplayColorSettings
    {
        private List<AnalysisDisplayColorEntry> m_intermediate = new List<AnalysisDisplayColorEntry>();
        public Color MaxColor { get; set; }
        public Color MinColor { get; set; }
        public AnalysisDisplayStyleColorSettingsType ColorSettingsType { get; set; }
        public void SetIntermediateColors(IList<AnalysisDisplayColorEntry> map) { m_intermediate = new List<AnalysisDisplayColorEntry>(map); }
        public IList<AnalysisDisplayColorEntry> GetIntermediateColors() => new List<AnalysisDisplayColorEntry>(m_intermediate);
    }

    public partial class AnalysisDisplayMarkersAndTextSettings
    {
        public double MarkerSize { get; set; }
        public AnalysisDisplayStyleMarkerType MarkerType { get; set; }
        public AnalysisDisplayStyleMarkerTextLabelType TextLabelType { get; set; }
    }

    public partial class AnalysisDisplayVectorSettings
    {
        public AnalysisDisplayStyleVectorOrientation VectorOrientation { get; set; }
        public AnalysisDisplayStyleVectorArrowheadScale ArrowheadScale { get; set; }
        public int ArrowLineWeight { get; set; }
        public AnalysisDisplayStyleVectorTextType VectorTextType { get; set; }
    }

    public partial class AnalysisDisplayLegendSettings
    {
        public bool ShowLegend { get; set; }
    }

    /// <summary>A named display style for analysis results, an element of the document.</summary>
    public partial class AnalysisDisplayStyle : Element
    {
        internal AnalysisDisplayStyle(Document document, ElementId id, Category category) : base(document, id, category) { }

        private AnalysisDisplayColorSettings m_colors;
        internal object Style { get; private set; }

        /// <summary>
        /// legendSettings is ignored in this stub, as it is in the vector overload below. Revit
        /// keeps it as the style's legend settings.
        /// </summary>
        public static AnalysisDisplayStyle CreateAnalysisDisplayStyle(Document document, string name, AnalysisDisplayMarkersAndTextSettings markersAndTextSettings, AnalysisDisplayColorSettings colorSettings, AnalysisDisplayLegendSettings legendSettings)
            => Make(document, name, markersAndTextSettings, colorSettings);

        public static AnalysisDisplayStyle CreateAnalysisDisplayStyle(Document document, string name, AnalysisDisplayVectorSettings vectorSettings, AnalysisDisplayColorSettings colorSettings, AnalysisDisplayLegendSettings legendSettings)
            => Make(document, name, vectorSettings, colorSettings);

        private static AnalysisDisplayStyle Make(Document document, string name, object style, AnalysisDisplayColorSettings colors)
        {
            if (document.AllElements.OfType<AnalysisDisplayStyle>().Any(s => s.Name == name))
                throw new Exceptions.ArgumentException("A display style named " + name + " exists already.");
            AnalysisDisplayStyle ads = document.CreateElement(BuiltInCategory.OST_AnalysisDisplayStyle, name, (d, id, c) => new AnalysisDisplayStyle(d, id, c));
            ads.Style = style;
            ads.m_colors = colors;
            return ads;
        }

        public AnalysisDisplayColorSettings GetColorSettings() => m_colors;
        public void SetColorSettings(AnalysisDisplayColorSettings colorSettings) { Document.EnsureModifiable(); m_colors = colorSettings; }
    }
}

namespace Autodesk.Revit.DB
{
    public static partial class BuiltInFailures
    {
        public static partial class PathOfTravelFailures
        {
            public static readonly FailureDefinitionId ResultAffectedByCrop = new FailureDefinitionId(new Guid("7c2e3f50-0022-4e0b-9d1a-000000000001"));
        }
    }
}
