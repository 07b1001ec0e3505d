// Stands in for the IFC2X3 early-binding schema library (the entity, defined, enumeration and select
// classes of the IFC2X3 schema that the steel connections IFC converters read). Generated from the
// published IFC2X3 schema: only the classes the converters name, their supertypes, and the attributes
// they read; enumerations carry their schema values.
using System.Collections.Generic;
using EbInstanceModel;

namespace IFC2X3
{
    public partial class Ifc2DCompositeCurve : IfcCompositeCurve { }
    public partial class IfcActor : IfcObject
    {
        public IfcActorSelect TheActor { get; set; }
    }
    public partial class IfcActorRole : P21Instance
    {
        public IfcRoleEnum Role { get; set; }
        public IfcLabel UserDefinedRole { get; set; }
        public IfcText Description { get; set; }
    }
    public partial class IfcActorSelect : SelectType { public IfcActorSelect() { } public IfcActorSelect(object value) : base(value) { } }
    public partial class IfcAddress : P21Instance
    {
        public IfcAddressTypeEnum Purpose { get; set; }
        public IfcText Description { get; set; }
        public IfcLabel UserDefinedPurpose { get; set; }
    }
    public sealed partial class IfcAddressTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcAddressTypeEnum(string name) { ename = name; }
        public static readonly IfcAddressTypeEnum OFFICE = new IfcAddressTypeEnum("OFFICE");
        public static readonly IfcAddressTypeEnum SITE = new IfcAddressTypeEnum("SITE");
        public static readonly IfcAddressTypeEnum HOME = new IfcAddressTypeEnum("HOME");
        public static readonly IfcAddressTypeEnum DISTRIBUTIONPOINT = new IfcAddressTypeEnum("DISTRIBUTIONPOINT");
        public static readonly IfcAddressTypeEnum USERDEFINED = new IfcAddressTypeEnum("USERDEFINED");
        public override string ToString() => ename;
    }
    public sealed partial class IfcAheadOrBehind : BaseType
    {
        private readonly string ename;
        private IfcAheadOrBehind(string name) { ename = name; }
        public static readonly IfcAheadOrBehind AHEAD = new IfcAheadOrBehind("AHEAD");
        public static readonly IfcAheadOrBehind BEHIND = new IfcAheadOrBehind("BEHIND");
        public override string ToString() => ename;
    }
    public partial class IfcAngularDimension : IfcDimensionCurveDirectedCallout { }
    public partial class IfcAnnotation : IfcProduct { }
    public partial class IfcAnnotationCurveOccurrence : IfcAnnotationOccurrence { }
    public partial class IfcAnnotationFillArea : IfcGeometricRepresentationItem
    {
        public IfcCurve OuterBoundary { get; set; }
        public List<IfcCurve> InnerBoundaries { get; set; }
    }
    public partial class IfcAnnotationFillAreaOccurrence : IfcAnnotationOccurrence
    {
        public IfcPoint FillStyleTarget { get; set; }
        public IfcGlobalOrLocalEnum GlobalOrLocal { get; set; }
    }
    public partial class IfcAnnotationOccurrence : IfcStyledItem { }
    public partial class IfcAnnotationSurface : IfcGeometricRepresentationItem
    {
        public IfcGeometricRepresentationItem Item { get; set; }
        public IfcTextureCoordinate TextureCoordinates { get; set; }
    }
    public partial class IfcAnnotationSurfaceOccurrence : IfcAnnotationOccurrence { }
    public partial class IfcAnnotationSymbolOccurrence : IfcAnnotationOccurrence { }
    public partial class IfcAnnotationTextOccurrence : IfcAnnotationOccurrence { }
    public partial class IfcAppliedValue : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public IfcAppliedValueSelect AppliedValue { get; set; }
        public IfcMeasureWithUnit UnitBasis { get; set; }
        public IfcDateTimeSelect ApplicableDate { get; set; }
        public IfcDateTimeSelect FixedUntilDate { get; set; }
    }
    public partial class IfcAppliedValueSelect : SelectType { public IfcAppliedValueSelect() { } public IfcAppliedValueSelect(object value) : base(value) { } }
    public partial class IfcApproval : P21Instance
    {
        public IfcText Description { get; set; }
        public IfcDateTimeSelect ApprovalDateTime { get; set; }
        public IfcLabel ApprovalStatus { get; set; }
        public IfcLabel ApprovalLevel { get; set; }
        public IfcText ApprovalQualifier { get; set; }
        public IfcLabel Name { get; set; }
        public IfcIdentifier Identifier { get; set; }
    }
    public partial class IfcArbitraryClosedProfileDef : IfcProfileDef
    {
        public IfcCurve OuterCurve { get; set; }
    }
    public partial class IfcArbitraryOpenProfileDef : IfcProfileDef
    {
        public IfcBoundedCurve Curve { get; set; }
    }
    public partial class IfcArbitraryProfileDefWithVoids : IfcArbitraryClosedProfileDef
    {
        public List<IfcCurve> InnerCurves { get; set; }
    }
    public partial class IfcAreaMeasure : REAL { public IfcAreaMeasure() { } public IfcAreaMeasure(double value) : base(value) { } }
    public sealed partial class IfcAssemblyPlaceEnum : BaseType
    {
        private readonly string ename;
        private IfcAssemblyPlaceEnum(string name) { ename = name; }
        public static readonly IfcAssemblyPlaceEnum SITE = new IfcAssemblyPlaceEnum("SITE");
        public static readonly IfcAssemblyPlaceEnum FACTORY = new IfcAssemblyPlaceEnum("FACTORY");
        public static readonly IfcAssemblyPlaceEnum NOTDEFINED = new IfcAssemblyPlaceEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcAsymmetricIShapeProfileDef : IfcIShapeProfileDef
    {
        public IfcPositiveLengthMeasure TopFlangeWidth { get; set; }
        public IfcPositiveLengthMeasure TopFlangeThickness { get; set; }
        public IfcPositiveLengthMeasure TopFlangeFilletRadius { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInY { get; set; }
    }
    public partial class IfcAxis1Placement : IfcPlacement
    {
        public IfcDirection Axis { get; set; }
    }
    public partial class IfcAxis2Placement : SelectType { public IfcAxis2Placement() { } public IfcAxis2Placement(object value) : base(value) { } }
    public partial class IfcAxis2Placement2D : IfcPlacement
    {
        public IfcDirection RefDirection { get; set; }
    }
    public partial class IfcAxis2Placement3D : IfcPlacement
    {
        public IfcDirection Axis { get; set; }
        public IfcDirection RefDirection { get; set; }
    }
    public partial class IfcBSplineCurve : IfcBoundedCurve
    {
        public INTEGER Degree { get; set; }
        public List<IfcCartesianPoint> ControlPointsList { get; set; }
        public IfcBSplineCurveForm CurveForm { get; set; }
        public LOGICAL ClosedCurve { get; set; }
        public LOGICAL SelfIntersect { get; set; }
    }
    public sealed partial class IfcBSplineCurveForm : BaseType
    {
        private readonly string ename;
        private IfcBSplineCurveForm(string name) { ename = name; }
        public static readonly IfcBSplineCurveForm POLYLINE_FORM = new IfcBSplineCurveForm("POLYLINE_FORM");
        public static readonly IfcBSplineCurveForm CIRCULAR_ARC = new IfcBSplineCurveForm("CIRCULAR_ARC");
        public static readonly IfcBSplineCurveForm ELLIPTIC_ARC = new IfcBSplineCurveForm("ELLIPTIC_ARC");
        public static readonly IfcBSplineCurveForm PARABOLIC_ARC = new IfcBSplineCurveForm("PARABOLIC_ARC");
        public static readonly IfcBSplineCurveForm HYPERBOLIC_ARC = new IfcBSplineCurveForm("HYPERBOLIC_ARC");
        public static readonly IfcBSplineCurveForm UNSPECIFIED = new IfcBSplineCurveForm("UNSPECIFIED");
        public override string ToString() => ename;
    }
    public partial class IfcBeam : IfcBuildingElement { }
    public sealed partial class IfcBenchmarkEnum : BaseType
    {
        private readonly string ename;
        private IfcBenchmarkEnum(string name) { ename = name; }
        public static readonly IfcBenchmarkEnum GREATERTHAN = new IfcBenchmarkEnum("GREATERTHAN");
        public static readonly IfcBenchmarkEnum GREATERTHANOREQUALTO = new IfcBenchmarkEnum("GREATERTHANOREQUALTO");
        public static readonly IfcBenchmarkEnum LESSTHAN = new IfcBenchmarkEnum("LESSTHAN");
        public static readonly IfcBenchmarkEnum LESSTHANOREQUALTO = new IfcBenchmarkEnum("LESSTHANOREQUALTO");
        public static readonly IfcBenchmarkEnum EQUALTO = new IfcBenchmarkEnum("EQUALTO");
        public static readonly IfcBenchmarkEnum NOTEQUALTO = new IfcBenchmarkEnum("NOTEQUALTO");
        public override string ToString() => ename;
    }
    public partial class IfcBezierCurve : IfcBSplineCurve { }
    public partial class IfcBlobTexture : IfcSurfaceTexture
    {
        public IfcIdentifier RasterFormat { get; set; }
        public BOOLEAN RasterCode { get; set; }
    }
    public partial class IfcBlock : IfcCsgPrimitive3D
    {
        public IfcPositiveLengthMeasure XLength { get; set; }
        public IfcPositiveLengthMeasure YLength { get; set; }
        public IfcPositiveLengthMeasure ZLength { get; set; }
    }
    public partial class IfcBoolean : BOOLEAN { public IfcBoolean() { } public IfcBoolean(bool value) : base(value) { } }
    public partial class IfcBooleanClippingResult : IfcBooleanResult { }
    public partial class IfcBooleanOperand : SelectType { public IfcBooleanOperand() { } public IfcBooleanOperand(object value) : base(value) { } }
    public sealed partial class IfcBooleanOperator : BaseType
    {
        private readonly string ename;
        private IfcBooleanOperator(string name) { ename = name; }
        public static readonly IfcBooleanOperator UNION = new IfcBooleanOperator("UNION");
        public static readonly IfcBooleanOperator INTERSECTION = new IfcBooleanOperator("INTERSECTION");
        public static readonly IfcBooleanOperator DIFFERENCE = new IfcBooleanOperator("DIFFERENCE");
        public override string ToString() => ename;
    }
    public partial class IfcBooleanResult : IfcGeometricRepresentationItem
    {
        public IfcBooleanOperator Operator { get; set; }
        public IfcBooleanOperand FirstOperand { get; set; }
        public IfcBooleanOperand SecondOperand { get; set; }
    }
    public partial class IfcBoundaryCondition : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcBoundaryEdgeCondition : IfcBoundaryCondition
    {
        public IfcModulusOfLinearSubgradeReactionMeasure LinearStiffnessByLengthX { get; set; }
        public IfcModulusOfLinearSubgradeReactionMeasure LinearStiffnessByLengthY { get; set; }
        public IfcModulusOfLinearSubgradeReactionMeasure LinearStiffnessByLengthZ { get; set; }
        public IfcModulusOfRotationalSubgradeReactionMeasure RotationalStiffnessByLengthX { get; set; }
        public IfcModulusOfRotationalSubgradeReactionMeasure RotationalStiffnessByLengthY { get; set; }
        public IfcModulusOfRotationalSubgradeReactionMeasure RotationalStiffnessByLengthZ { get; set; }
    }
    public partial class IfcBoundaryFaceCondition : IfcBoundaryCondition
    {
        public IfcModulusOfSubgradeReactionMeasure LinearStiffnessByAreaX { get; set; }
        public IfcModulusOfSubgradeReactionMeasure LinearStiffnessByAreaY { get; set; }
        public IfcModulusOfSubgradeReactionMeasure LinearStiffnessByAreaZ { get; set; }
    }
    public partial class IfcBoundaryNodeCondition : IfcBoundaryCondition
    {
        public IfcLinearStiffnessMeasure LinearStiffnessX { get; set; }
        public IfcLinearStiffnessMeasure LinearStiffnessY { get; set; }
        public IfcLinearStiffnessMeasure LinearStiffnessZ { get; set; }
        public IfcRotationalStiffnessMeasure RotationalStiffnessX { get; set; }
        public IfcRotationalStiffnessMeasure RotationalStiffnessY { get; set; }
        public IfcRotationalStiffnessMeasure RotationalStiffnessZ { get; set; }
    }
    public partial class IfcBoundaryNodeConditionWarping : IfcBoundaryNodeCondition
    {
        public IfcWarpingMomentMeasure WarpingStiffness { get; set; }
    }
    public partial class IfcBoundedCurve : IfcCurve { }
    public partial class IfcBoundedSurface : IfcSurface { }
    public partial class IfcBoundingBox : IfcGeometricRepresentationItem
    {
        public IfcCartesianPoint Corner { get; set; }
        public IfcPositiveLengthMeasure XDim { get; set; }
        public IfcPositiveLengthMeasure YDim { get; set; }
        public IfcPositiveLengthMeasure ZDim { get; set; }
    }
    public partial class IfcBoxAlignment : STRING { public IfcBoxAlignment() { } public IfcBoxAlignment(string value) : base(value) { } }
    public partial class IfcBoxedHalfSpace : IfcHalfSpaceSolid
    {
        public IfcBoundingBox Enclosure { get; set; }
    }
    public partial class IfcBuilding : IfcSpatialStructureElement { }
    public partial class IfcBuildingElement : IfcElement { }
    public partial class IfcBuildingElementComponent : IfcBuildingElement { }
    public partial class IfcBuildingElementPart : IfcBuildingElementComponent { }
    public partial class IfcBuildingElementProxy : IfcBuildingElement
    {
        public IfcElementCompositionEnum CompositionType { get; set; }
    }
    public partial class IfcCShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }
        public IfcPositiveLengthMeasure Width { get; set; }
        public IfcPositiveLengthMeasure WallThickness { get; set; }
        public IfcPositiveLengthMeasure Girth { get; set; }
        public IfcPositiveLengthMeasure InternalFilletRadius { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInX { get; set; }
    }
    public partial class IfcCalendarDate : P21Instance
    {
        public IfcDayInMonthNumber DayComponent { get; set; }
        public IfcMonthInYearNumber MonthComponent { get; set; }
        public IfcYearNumber YearComponent { get; set; }
    }
    public partial class IfcCartesianPoint : IfcPoint
    {
        public List<IfcLengthMeasure> Coordinates { get; set; }
    }
    public partial class IfcCartesianTransformationOperator : IfcGeometricRepresentationItem
    {
        public IfcDirection Axis1 { get; set; }
        public IfcDirection Axis2 { get; set; }
        public IfcCartesianPoint LocalOrigin { get; set; }
        public REAL Scale { get; set; }
    }
    public partial class IfcCartesianTransformationOperator2D : IfcCartesianTransformationOperator { }
    public partial class IfcCartesianTransformationOperator2DnonUniform : IfcCartesianTransformationOperator2D
    {
        public REAL Scale2 { get; set; }
    }
    public partial class IfcCartesianTransformationOperator3D : IfcCartesianTransformationOperator
    {
        public IfcDirection Axis3 { get; set; }
    }
    public partial class IfcCartesianTransformationOperator3DnonUniform : IfcCartesianTransformationOperator3D
    {
        public REAL Scale2 { get; set; }
        public REAL Scale3 { get; set; }
    }
    public partial class IfcCenterLineProfileDef : IfcArbitraryOpenProfileDef
    {
        public IfcPositiveLengthMeasure Thickness { get; set; }
    }
    public partial class IfcChamferEdgeFeature : IfcEdgeFeature
    {
        public IfcPositiveLengthMeasure Width { get; set; }
        public IfcPositiveLengthMeasure Height { get; set; }
    }
    public partial class IfcCharacterStyleSelect : SelectType { public IfcCharacterStyleSelect() { } public IfcCharacterStyleSelect(object value) : base(value) { } }
    public partial class IfcCircle : IfcConic
    {
        public IfcPositiveLengthMeasure Radius { get; set; }
    }
    public partial class IfcCircleHollowProfileDef : IfcCircleProfileDef
    {
        public IfcPositiveLengthMeasure WallThickness { get; set; }
    }
    public partial class IfcCircleProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Radius { get; set; }
    }
    public partial class IfcClassification : P21Instance
    {
        public IfcLabel Source { get; set; }
        public IfcLabel Edition { get; set; }
        public IfcCalendarDate EditionDate { get; set; }
        public IfcLabel Name { get; set; }
        /// <summary>
        /// In the IFC2X3 schema, Contains is an inverse attribute: the set of items whose ItemOf
        /// names this classification. Here it is a plain list that nothing keeps in step with
        /// ItemOf, so setting an item's ItemOf does not add that item here.
        /// </summary>
        public List<IfcClassificationItem> Contains { get; set; }
    }
    public partial class IfcClassificationItem : P21Instance
    {
        public IfcClassificationNotationFacet Notation { get; set; }
        public IfcClassification ItemOf { get; set; }
        public IfcLabel Title { get; set; }
    }
    public partial class IfcClassificationItemRelationship : P21Instance
    {
        public IfcClassificationItem RelatingItem { get; set; }
        public List<IfcClassificationItem> RelatedItems { get; set; }
    }
    public partial class IfcClassificationNotation : P21Instance
    {
        public List<IfcClassificationNotationFacet> NotationFacets { get; set; }
    }
    public partial class IfcClassificationNotationFacet : P21Instance
    {
        public IfcLabel NotationValue { get; set; }
    }
    public partial class IfcClassificationNotationSelect : SelectType { public IfcClassificationNotationSelect() { } public IfcClassificationNotationSelect(object value) : base(value) { } }
    public partial class IfcClassificationReference : IfcExternalReference
    {
        public IfcClassification ReferencedSource { get; set; }
    }
    public partial class IfcClosedShell : IfcConnectedFaceSet { }
    public partial class IfcColour : SelectType { public IfcColour() { } public IfcColour(object value) : base(value) { } }
    public partial class IfcColourOrFactor : SelectType { public IfcColourOrFactor() { } public IfcColourOrFactor(object value) : base(value) { } }
    public partial class IfcColourRgb : IfcColourSpecification
    {
        public IfcNormalisedRatioMeasure Red { get; set; }
        public IfcNormalisedRatioMeasure Green { get; set; }
        public IfcNormalisedRatioMeasure Blue { get; set; }
    }
    public partial class IfcColourSpecification : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcColumn : IfcBuildingElement { }
    public partial class IfcComplexProperty : IfcProperty
    {
        public IfcIdentifier UsageName { get; set; }
        public List<IfcProperty> HasProperties { get; set; }
    }
    public partial class IfcCompositeCurve : IfcBoundedCurve
    {
        public List<IfcCompositeCurveSegment> Segments { get; set; }
        public LOGICAL SelfIntersect { get; set; }
    }
    public partial class IfcCompositeCurveSegment : IfcGeometricRepresentationItem
    {
        public IfcTransitionCode Transition { get; set; }
        public BOOLEAN SameSense { get; set; }
        public IfcCurve ParentCurve { get; set; }
    }
    public partial class IfcCompositeProfileDef : IfcProfileDef
    {
        public List<IfcProfileDef> Profiles { get; set; }
        public IfcLabel Label { get; set; }
    }
    public partial class IfcCondition : IfcGroup { }
    public partial class IfcConic : IfcCurve
    {
        public IfcAxis2Placement Position { get; set; }
    }
    public partial class IfcConnectedFaceSet : IfcTopologicalRepresentationItem
    {
        public List<IfcFace> CfsFaces { get; set; }
    }
    public partial class IfcConnectionCurveGeometry : IfcConnectionGeometry
    {
        public IfcCurveOrEdgeCurve CurveOnRelatingElement { get; set; }
        public IfcCurveOrEdgeCurve CurveOnRelatedElement { get; set; }
    }
    public partial class IfcConnectionGeometry : P21Instance { }
    public partial class IfcConnectionPointEccentricity : IfcConnectionPointGeometry
    {
        public IfcLengthMeasure EccentricityInX { get; set; }
        public IfcLengthMeasure EccentricityInY { get; set; }
        public IfcLengthMeasure EccentricityInZ { get; set; }
    }
    public partial class IfcConnectionPointGeometry : IfcConnectionGeometry
    {
        public IfcPointOrVertexPoint PointOnRelatingElement { get; set; }
        public IfcPointOrVertexPoint PointOnRelatedElement { get; set; }
    }
    public partial class IfcConnectionPortGeometry : IfcConnectionGeometry
    {
        public IfcAxis2Placement LocationAtRelatingElement { get; set; }
        public IfcAxis2Placement LocationAtRelatedElement { get; set; }
        public IfcProfileDef ProfileOfPort { get; set; }
    }
    public partial class IfcConnectionSurfaceGeometry : IfcConnectionGeometry
    {
        public IfcSurfaceOrFaceSurface SurfaceOnRelatingElement { get; set; }
        public IfcSurfaceOrFaceSurface SurfaceOnRelatedElement { get; set; }
    }
    public sealed partial class IfcConnectionTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcConnectionTypeEnum(string name) { ename = name; }
        public static readonly IfcConnectionTypeEnum ATPATH = new IfcConnectionTypeEnum("ATPATH");
        public static readonly IfcConnectionTypeEnum ATSTART = new IfcConnectionTypeEnum("ATSTART");
        public static readonly IfcConnectionTypeEnum ATEND = new IfcConnectionTypeEnum("ATEND");
        public static readonly IfcConnectionTypeEnum NOTDEFINED = new IfcConnectionTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcConstraint : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public IfcConstraintEnum ConstraintGrade { get; set; }
        public IfcLabel ConstraintSource { get; set; }
        public IfcActorSelect CreatingActor { get; set; }
        public IfcDateTimeSelect CreationTime { get; set; }
        public IfcLabel UserDefinedGrade { get; set; }
    }
    public sealed partial class IfcConstraintEnum : BaseType
    {
        private readonly string ename;
        private IfcConstraintEnum(string name) { ename = name; }
        public static readonly IfcConstraintEnum HARD = new IfcConstraintEnum("HARD");
        public static readonly IfcConstraintEnum SOFT = new IfcConstraintEnum("SOFT");
        public static readonly IfcConstraintEnum ADVISORY = new IfcConstraintEnum("ADVISORY");
        public static readonly IfcConstraintEnum USERDEFINED = new IfcConstraintEnum("USERDEFINED");
        public static readonly IfcConstraintEnum NOTDEFINED = new IfcConstraintEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcContextDependentUnit : IfcNamedUnit
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcControl : IfcObject { }
    public partial class IfcConversionBasedUnit : IfcNamedUnit
    {
        public IfcLabel Name { get; set; }
        public IfcMeasureWithUnit ConversionFactor { get; set; }
    }
    public partial class IfcCoordinatedUniversalTimeOffset : P21Instance
    {
        public IfcHourInDay HourOffset { get; set; }
        public IfcMinuteInHour MinuteOffset { get; set; }
        public IfcAheadOrBehind Sense { get; set; }
    }
    public partial class IfcCostValue : IfcAppliedValue
    {
        public IfcLabel CostType { get; set; }
        public IfcText Condition { get; set; }
    }
    public partial class IfcCountMeasure : REAL { public IfcCountMeasure() { } public IfcCountMeasure(double value) : base(value) { } }
    public partial class IfcCovering : IfcBuildingElement
    {
        public IfcCoveringTypeEnum PredefinedType { get; set; }
    }
    public sealed partial class IfcCoveringTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcCoveringTypeEnum(string name) { ename = name; }
        public static readonly IfcCoveringTypeEnum CEILING = new IfcCoveringTypeEnum("CEILING");
        public static readonly IfcCoveringTypeEnum FLOORING = new IfcCoveringTypeEnum("FLOORING");
        public static readonly IfcCoveringTypeEnum CLADDING = new IfcCoveringTypeEnum("CLADDING");
        public static readonly IfcCoveringTypeEnum ROOFING = new IfcCoveringTypeEnum("ROOFING");
        public static readonly IfcCoveringTypeEnum INSULATION = new IfcCoveringTypeEnum("INSULATION");
        public static readonly IfcCoveringTypeEnum MEMBRANE = new IfcCoveringTypeEnum("MEMBRANE");
        public static readonly IfcCoveringTypeEnum SLEEVING = new IfcCoveringTypeEnum("SLEEVING");
        public static readonly IfcCoveringTypeEnum WRAPPING = new IfcCoveringTypeEnum("WRAPPING");
        public static readonly IfcCoveringTypeEnum USERDEFINED = new IfcCoveringTypeEnum("USERDEFINED");
        public static readonly IfcCoveringTypeEnum NOTDEFINED = new IfcCoveringTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcCraneRailAShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure OverallHeight { get; set; }
        public IfcPositiveLengthMeasure BaseWidth2 { get; set; }
        public IfcPositiveLengthMeasure Radius { get; set; }
        public IfcPositiveLengthMeasure HeadWidth { get; set; }
        public IfcPositiveLengthMeasure HeadDepth2 { get; set; }
        public IfcPositiveLengthMeasure HeadDepth3 { get; set; }
        public IfcPositiveLengthMeasure WebThickness { get; set; }
        public IfcPositiveLengthMeasure BaseWidth4 { get; set; }
        public IfcPositiveLengthMeasure BaseDepth1 { get; set; }
        public IfcPositiveLengthMeasure BaseDepth2 { get; set; }
        public IfcPositiveLengthMeasure BaseDepth3 { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInY { get; set; }
    }
    public partial class IfcCraneRailFShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure OverallHeight { get; set; }
        public IfcPositiveLengthMeasure HeadWidth { get; set; }
        public IfcPositiveLengthMeasure Radius { get; set; }
        public IfcPositiveLengthMeasure HeadDepth2 { get; set; }
        public IfcPositiveLengthMeasure HeadDepth3 { get; set; }
        public IfcPositiveLengthMeasure WebThickness { get; set; }
        public IfcPositiveLengthMeasure BaseDepth1 { get; set; }
        public IfcPositiveLengthMeasure BaseDepth2 { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInY { get; set; }
    }
    public partial class IfcCsgPrimitive3D : IfcGeometricRepresentationItem
    {
        public IfcAxis2Placement3D Position { get; set; }
    }
    public partial class IfcCsgSelect : SelectType { public IfcCsgSelect() { } public IfcCsgSelect(object value) : base(value) { } }
    public partial class IfcCsgSolid : IfcSolidModel
    {
        public IfcCsgSelect TreeRootExpression { get; set; }
    }
    public sealed partial class IfcCurrencyEnum : BaseType
    {
        private readonly string ename;
        private IfcCurrencyEnum(string name) { ename = name; }
        public static readonly IfcCurrencyEnum AED = new IfcCurrencyEnum("AED");
        public static readonly IfcCurrencyEnum AES = new IfcCurrencyEnum("AES");
        public static readonly IfcCurrencyEnum ATS = new IfcCurrencyEnum("ATS");
        public static readonly IfcCurrencyEnum AUD = new IfcCurrencyEnum("AUD");
        public static readonly IfcCurrencyEnum BBD = new IfcCurrencyEnum("BBD");
        public static readonly IfcCurrencyEnum BEG = new IfcCurrencyEnum("BEG");
        public static readonly IfcCurrencyEnum BGL = new IfcCurrencyEnum("BGL");
        public static readonly IfcCurrencyEnum BHD = new IfcCurrencyEnum("BHD");
        public static readonly IfcCurrencyEnum BMD = new IfcCurrencyEnum("BMD");
        public static readonly IfcCurrencyEnum BND = new IfcCurrencyEnum("BND");
        public static readonly IfcCurrencyEnum BRL = new IfcCurrencyEnum("BRL");
        public static readonly IfcCurrencyEnum BSD = new IfcCurrencyEnum("BSD");
        public static readonly IfcCurrencyEnum BWP = new IfcCurrencyEnum("BWP");
        public static readonly IfcCurrencyEnum BZD = new IfcCurrencyEnum("BZD");
        public static readonly IfcCurrencyEnum CAD = new IfcCurrencyEnum("CAD");
        public static readonly IfcCurrencyEnum CBD = new IfcCurrencyEnum("CBD");
        public static readonly IfcCurrencyEnum CHF = new IfcCurrencyEnum("CHF");
        public static readonly IfcCurrencyEnum CLP = new IfcCurrencyEnum("CLP");
        public static readonly IfcCurrencyEnum CNY = new IfcCurrencyEnum("CNY");
        public static readonly IfcCurrencyEnum CYS = new IfcCurrencyEnum("CYS");
        public static readonly IfcCurrencyEnum CZK = new IfcCurrencyEnum("CZK");
        public static readonly IfcCurrencyEnum DDP = new IfcCurrencyEnum("DDP");
        public static readonly IfcCurrencyEnum DEM = new IfcCurrencyEnum("DEM");
        public static readonly IfcCurrencyEnum DKK = new IfcCurrencyEnum("DKK");
        public static readonly IfcCurrencyEnum EGL = new IfcCurrencyEnum("EGL");
        public static readonly IfcCurrencyEnum EST = new IfcCurrencyEnum("EST");
        public static readonly IfcCurrencyEnum EUR = new IfcCurrencyEnum("EUR");
        public static readonly IfcCurrencyEnum FAK = new IfcCurrencyEnum("FAK");
        public static readonly IfcCurrencyEnum FIM = new IfcCurrencyEnum("FIM");
        public static readonly IfcCurrencyEnum FJD = new IfcCurrencyEnum("FJD");
        public static readonly IfcCurrencyEnum FKP = new IfcCurrencyEnum("FKP");
        public static readonly IfcCurrencyEnum FRF = new IfcCurrencyEnum("FRF");
        public static readonly IfcCurrencyEnum GBP = new IfcCurrencyEnum("GBP");
        public static readonly IfcCurrencyEnum GIP = new IfcCurrencyEnum("GIP");
        public static readonly IfcCurrencyEnum GMD = new IfcCurrencyEnum("GMD");
        public static readonly IfcCurrencyEnum GRX = new IfcCurrencyEnum("GRX");
        public static readonly IfcCurrencyEnum HKD = new IfcCurrencyEnum("HKD");
        public static readonly IfcCurrencyEnum HUF = new IfcCurrencyEnum("HUF");
        public static readonly IfcCurrencyEnum ICK = new IfcCurrencyEnum("ICK");
        public static readonly IfcCurrencyEnum IDR = new IfcCurrencyEnum("IDR");
        public static readonly IfcCurrencyEnum ILS = new IfcCurrencyEnum("ILS");
        public static readonly IfcCurrencyEnum INR = new IfcCurrencyEnum("INR");
        public static readonly IfcCurrencyEnum IRP = new IfcCurrencyEnum("IRP");
        public static readonly IfcCurrencyEnum ITL = new IfcCurrencyEnum("ITL");
        public static readonly IfcCurrencyEnum JMD = new IfcCurrencyEnum("JMD");
        public static readonly IfcCurrencyEnum JOD = new IfcCurrencyEnum("JOD");
        public static readonly IfcCurrencyEnum JPY = new IfcCurrencyEnum("JPY");
        public static readonly IfcCurrencyEnum KES = new IfcCurrencyEnum("KES");
        public static readonly IfcCurrencyEnum KRW = new IfcCurrencyEnum("KRW");
        public static readonly IfcCurrencyEnum KWD = new IfcCurrencyEnum("KWD");
        public static readonly IfcCurrencyEnum KYD = new IfcCurrencyEnum("KYD");
        public static readonly IfcCurrencyEnum LKR = new IfcCurrencyEnum("LKR");
        public static readonly IfcCurrencyEnum LUF = new IfcCurrencyEnum("LUF");
        public static readonly IfcCurrencyEnum MTL = new IfcCurrencyEnum("MTL");
        public static readonly IfcCurrencyEnum MUR = new IfcCurrencyEnum("MUR");
        public static readonly IfcCurrencyEnum MXN = new IfcCurrencyEnum("MXN");
        public static readonly IfcCurrencyEnum MYR = new IfcCurrencyEnum("MYR");
        public static readonly IfcCurrencyEnum NLG = new IfcCurrencyEnum("NLG");
        public static readonly IfcCurrencyEnum NZD = new IfcCurrencyEnum("NZD");
        public static readonly IfcCurrencyEnum OMR = new IfcCurrencyEnum("OMR");
        public static readonly IfcCurrencyEnum PGK = new IfcCurrencyEnum("PGK");
        public static readonly IfcCurrencyEnum PHP = new IfcCurrencyEnum("PHP");
        public static readonly IfcCurrencyEnum PKR = new IfcCurrencyEnum("PKR");
        public static readonly IfcCurrencyEnum PLN = new IfcCurrencyEnum("PLN");
        public static readonly IfcCurrencyEnum PTN = new IfcCurrencyEnum("PTN");
        public static readonly IfcCurrencyEnum QAR = new IfcCurrencyEnum("QAR");
        public static readonly IfcCurrencyEnum RUR = new IfcCurrencyEnum("RUR");
        public static readonly IfcCurrencyEnum SAR = new IfcCurrencyEnum("SAR");
        public static readonly IfcCurrencyEnum SCR = new IfcCurrencyEnum("SCR");
        public static readonly IfcCurrencyEnum SEK = new IfcCurrencyEnum("SEK");
        public static readonly IfcCurrencyEnum SGD = new IfcCurrencyEnum("SGD");
        public static readonly IfcCurrencyEnum SKP = new IfcCurrencyEnum("SKP");
        public static readonly IfcCurrencyEnum THB = new IfcCurrencyEnum("THB");
        public static readonly IfcCurrencyEnum TRL = new IfcCurrencyEnum("TRL");
        public static readonly IfcCurrencyEnum TTD = new IfcCurrencyEnum("TTD");
        public static readonly IfcCurrencyEnum TWD = new IfcCurrencyEnum("TWD");
        public static readonly IfcCurrencyEnum USD = new IfcCurrencyEnum("USD");
        public static readonly IfcCurrencyEnum VEB = new IfcCurrencyEnum("VEB");
        public static readonly IfcCurrencyEnum VND = new IfcCurrencyEnum("VND");
        public static readonly IfcCurrencyEnum XEU = new IfcCurrencyEnum("XEU");
        public static readonly IfcCurrencyEnum ZAR = new IfcCurrencyEnum("ZAR");
        public static readonly IfcCurrencyEnum ZWD = new IfcCurrencyEnum("ZWD");
        public static readonly IfcCurrencyEnum NOK = new IfcCurrencyEnum("NOK");
        public override string ToString() => ename;
    }
    public partial class IfcCurtainWall : IfcBuildingElement { }
    public partial class IfcCurvatureMeasure : REAL { public IfcCurvatureMeasure() { } public IfcCurvatureMeasure(double value) : base(value) { } }
    public partial class IfcCurve : IfcGeometricRepresentationItem { }
    public partial class IfcCurveBoundedPlane : IfcBoundedSurface
    {
        public IfcPlane BasisSurface { get; set; }
        public IfcCurve OuterBoundary { get; set; }
        public List<IfcCurve> InnerBoundaries { get; set; }
    }
    public partial class IfcCurveFontOrScaledCurveFontSelect : SelectType { public IfcCurveFontOrScaledCurveFontSelect() { } public IfcCurveFontOrScaledCurveFontSelect(object value) : base(value) { } }
    public partial class IfcCurveOrEdgeCurve : SelectType { public IfcCurveOrEdgeCurve() { } public IfcCurveOrEdgeCurve(object value) : base(value) { } }
    public partial class IfcCurveStyle : IfcPresentationStyle
    {
        public IfcCurveFontOrScaledCurveFontSelect CurveFont { get; set; }
        public IfcSizeSelect CurveWidth { get; set; }
        public IfcColour CurveColour { get; set; }
    }
    public partial class IfcCurveStyleFont : P21Instance
    {
        public IfcLabel Name { get; set; }
        public List<IfcCurveStyleFontPattern> PatternList { get; set; }
    }
    public partial class IfcCurveStyleFontAndScaling : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcCurveStyleFontSelect CurveFont { get; set; }
        public IfcPositiveRatioMeasure CurveFontScaling { get; set; }
    }
    public partial class IfcCurveStyleFontPattern : P21Instance
    {
        public IfcLengthMeasure VisibleSegmentLength { get; set; }
        public IfcPositiveLengthMeasure InvisibleSegmentLength { get; set; }
    }
    public partial class IfcCurveStyleFontSelect : SelectType { public IfcCurveStyleFontSelect() { } public IfcCurveStyleFontSelect(object value) : base(value) { } }
    public sealed partial class IfcDataOriginEnum : BaseType
    {
        private readonly string ename;
        private IfcDataOriginEnum(string name) { ename = name; }
        public static readonly IfcDataOriginEnum MEASURED = new IfcDataOriginEnum("MEASURED");
        public static readonly IfcDataOriginEnum PREDICTED = new IfcDataOriginEnum("PREDICTED");
        public static readonly IfcDataOriginEnum SIMULATED = new IfcDataOriginEnum("SIMULATED");
        public static readonly IfcDataOriginEnum USERDEFINED = new IfcDataOriginEnum("USERDEFINED");
        public static readonly IfcDataOriginEnum NOTDEFINED = new IfcDataOriginEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcDateAndTime : P21Instance
    {
        public IfcCalendarDate DateComponent { get; set; }
        public IfcLocalTime TimeComponent { get; set; }
    }
    public partial class IfcDateTimeSelect : SelectType { public IfcDateTimeSelect() { } public IfcDateTimeSelect(object value) : base(value) { } }
    public partial class IfcDayInMonthNumber : INTEGER { public IfcDayInMonthNumber() { } public IfcDayInMonthNumber(int value) : base(value) { } }
    public partial class IfcDaylightSavingHour : INTEGER { public IfcDaylightSavingHour() { } public IfcDaylightSavingHour(int value) : base(value) { } }
    public partial class IfcDefinedSymbol : IfcGeometricRepresentationItem
    {
        public IfcDefinedSymbolSelect Definition { get; set; }
        public IfcCartesianTransformationOperator2D Target { get; set; }
    }
    public partial class IfcDefinedSymbolSelect : SelectType { public IfcDefinedSymbolSelect() { } public IfcDefinedSymbolSelect(object value) : base(value) { } }
    public partial class IfcDerivedProfileDef : IfcProfileDef
    {
        public IfcProfileDef ParentProfile { get; set; }
        public IfcCartesianTransformationOperator2D Operator { get; set; }
        public IfcLabel Label { get; set; }
    }
    public partial class IfcDerivedUnit : P21Instance
    {
        public List<IfcDerivedUnitElement> Elements { get; set; }
        public IfcDerivedUnitEnum UnitType { get; set; }
        public IfcLabel UserDefinedType { get; set; }
    }
    public partial class IfcDerivedUnitElement : P21Instance
    {
        public IfcNamedUnit Unit { get; set; }
        public INTEGER Exponent { get; set; }
    }
    public sealed partial class IfcDerivedUnitEnum : BaseType
    {
        private readonly string ename;
        private IfcDerivedUnitEnum(string name) { ename = name; }
        public static readonly IfcDerivedUnitEnum ANGULARVELOCITYUNIT = new IfcDerivedUnitEnum("ANGULARVELOCITYUNIT");
        public static readonly IfcDerivedUnitEnum COMPOUNDPLANEANGLEUNIT = new IfcDerivedUnitEnum("COMPOUNDPLANEANGLEUNIT");
        public static readonly IfcDerivedUnitEnum DYNAMICVISCOSITYUNIT = new IfcDerivedUnitEnum("DYNAMICVISCOSITYUNIT");
        public static readonly IfcDerivedUnitEnum HEATFLUXDENSITYUNIT = new IfcDerivedUnitEnum("HEATFLUXDENSITYUNIT");
        public static readonly IfcDerivedUnitEnum INTEGERCOUNTRATEUNIT = new IfcDerivedUnitEnum("INTEGERCOUNTRATEUNIT");
        public static readonly IfcDerivedUnitEnum ISOTHERMALMOISTURECAPACITYUNIT = new IfcDerivedUnitEnum("ISOTHERMALMOISTURECAPACITYUNIT");
        public static readonly IfcDerivedUnitEnum KINEMATICVISCOSITYUNIT = new IfcDerivedUnitEnum("KINEMATICVISCOSITYUNIT");
        public static readonly IfcDerivedUnitEnum LINEARVELOCITYUNIT = new IfcDerivedUnitEnum("LINEARVELOCITYUNIT");
        public static readonly IfcDerivedUnitEnum MASSDENSITYUNIT = new IfcDerivedUnitEnum("MASSDENSITYUNIT");
        public static readonly IfcDerivedUnitEnum MASSFLOWRATEUNIT = new IfcDerivedUnitEnum("MASSFLOWRATEUNIT");
        public static readonly IfcDerivedUnitEnum MOISTUREDIFFUSIVITYUNIT = new IfcDerivedUnitEnum("MOISTUREDIFFUSIVITYUNIT");
        public static readonly IfcDerivedUnitEnum MOLECULARWEIGHTUNIT = new IfcDerivedUnitEnum("MOLECULARWEIGHTUNIT");
        public static readonly IfcDerivedUnitEnum SPECIFICHEATCAPACITYUNIT = new IfcDerivedUnitEnum("SPECIFICHEATCAPACITYUNIT");
        public static readonly IfcDerivedUnitEnum THERMALADMITTANCEUNIT = new IfcDerivedUnitEnum("THERMALADMITTANCEUNIT");
        public static readonly IfcDerivedUnitEnum THERMALCONDUCTANCEUNIT = new IfcDerivedUnitEnum("THERMALCONDUCTANCEUNIT");
        public static readonly IfcDerivedUnitEnum THERMALRESISTANCEUNIT = new IfcDerivedUnitEnum("THERMALRESISTANCEUNIT");
        public static readonly IfcDerivedUnitEnum THERMALTRANSMITTANCEUNIT = new IfcDerivedUnitEnum("THERMALTRANSMITTANCEUNIT");
        public static readonly IfcDerivedUnitEnum VAPORPERMEABILITYUNIT = new IfcDerivedUnitEnum("VAPORPERMEABILITYUNIT");
        public static readonly IfcDerivedUnitEnum VOLUMETRICFLOWRATEUNIT = new IfcDerivedUnitEnum("VOLUMETRICFLOWRATEUNIT");
        public static readonly IfcDerivedUnitEnum ROTATIONALFREQUENCYUNIT = new IfcDerivedUnitEnum("ROTATIONALFREQUENCYUNIT");
        public static readonly IfcDerivedUnitEnum TORQUEUNIT = new IfcDerivedUnitEnum("TORQUEUNIT");
        public static readonly IfcDerivedUnitEnum MOMENTOFINERTIAUNIT = new IfcDerivedUnitEnum("MOMENTOFINERTIAUNIT");
        public static readonly IfcDerivedUnitEnum LINEARMOMENTUNIT = new IfcDerivedUnitEnum("LINEARMOMENTUNIT");
        public static readonly IfcDerivedUnitEnum LINEARFORCEUNIT = new IfcDerivedUnitEnum("LINEARFORCEUNIT");
        public static readonly IfcDerivedUnitEnum PLANARFORCEUNIT = new IfcDerivedUnitEnum("PLANARFORCEUNIT");
        public static readonly IfcDerivedUnitEnum MODULUSOFELASTICITYUNIT = new IfcDerivedUnitEnum("MODULUSOFELASTICITYUNIT");
        public static readonly IfcDerivedUnitEnum SHEARMODULUSUNIT = new IfcDerivedUnitEnum("SHEARMODULUSUNIT");
        public static readonly IfcDerivedUnitEnum LINEARSTIFFNESSUNIT = new IfcDerivedUnitEnum("LINEARSTIFFNESSUNIT");
        public static readonly IfcDerivedUnitEnum ROTATIONALSTIFFNESSUNIT = new IfcDerivedUnitEnum("ROTATIONALSTIFFNESSUNIT");
        public static readonly IfcDerivedUnitEnum MODULUSOFSUBGRADEREACTIONUNIT = new IfcDerivedUnitEnum("MODULUSOFSUBGRADEREACTIONUNIT");
        public static readonly IfcDerivedUnitEnum ACCELERATIONUNIT = new IfcDerivedUnitEnum("ACCELERATIONUNIT");
        public static readonly IfcDerivedUnitEnum CURVATUREUNIT = new IfcDerivedUnitEnum("CURVATUREUNIT");
        public static readonly IfcDerivedUnitEnum HEATINGVALUEUNIT = new IfcDerivedUnitEnum("HEATINGVALUEUNIT");
        public static readonly IfcDerivedUnitEnum IONCONCENTRATIONUNIT = new IfcDerivedUnitEnum("IONCONCENTRATIONUNIT");
        public static readonly IfcDerivedUnitEnum LUMINOUSINTENSITYDISTRIBUTIONUNIT = new IfcDerivedUnitEnum("LUMINOUSINTENSITYDISTRIBUTIONUNIT");
        public static readonly IfcDerivedUnitEnum MASSPERLENGTHUNIT = new IfcDerivedUnitEnum("MASSPERLENGTHUNIT");
        public static readonly IfcDerivedUnitEnum MODULUSOFLINEARSUBGRADEREACTIONUNIT = new IfcDerivedUnitEnum("MODULUSOFLINEARSUBGRADEREACTIONUNIT");
        public static readonly IfcDerivedUnitEnum MODULUSOFROTATIONALSUBGRADEREACTIONUNIT = new IfcDerivedUnitEnum("MODULUSOFROTATIONALSUBGRADEREACTIONUNIT");
        public static readonly IfcDerivedUnitEnum PHUNIT = new IfcDerivedUnitEnum("PHUNIT");
        public static readonly IfcDerivedUnitEnum ROTATIONALMASSUNIT = new IfcDerivedUnitEnum("ROTATIONALMASSUNIT");
        public static readonly IfcDerivedUnitEnum SECTIONAREAINTEGRALUNIT = new IfcDerivedUnitEnum("SECTIONAREAINTEGRALUNIT");
        public static readonly IfcDerivedUnitEnum SECTIONMODULUSUNIT = new IfcDerivedUnitEnum("SECTIONMODULUSUNIT");
        public static readonly IfcDerivedUnitEnum SOUNDPOWERUNIT = new IfcDerivedUnitEnum("SOUNDPOWERUNIT");
        public static readonly IfcDerivedUnitEnum SOUNDPRESSUREUNIT = new IfcDerivedUnitEnum("SOUNDPRESSUREUNIT");
        public static readonly IfcDerivedUnitEnum TEMPERATUREGRADIENTUNIT = new IfcDerivedUnitEnum("TEMPERATUREGRADIENTUNIT");
        public static readonly IfcDerivedUnitEnum THERMALEXPANSIONCOEFFICIENTUNIT = new IfcDerivedUnitEnum("THERMALEXPANSIONCOEFFICIENTUNIT");
        public static readonly IfcDerivedUnitEnum WARPINGCONSTANTUNIT = new IfcDerivedUnitEnum("WARPINGCONSTANTUNIT");
        public static readonly IfcDerivedUnitEnum WARPINGMOMENTUNIT = new IfcDerivedUnitEnum("WARPINGMOMENTUNIT");
        public static readonly IfcDerivedUnitEnum USERDEFINED = new IfcDerivedUnitEnum("USERDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcDiameterDimension : IfcDimensionCurveDirectedCallout { }
    public partial class IfcDimensionCount : INTEGER { public IfcDimensionCount() { } public IfcDimensionCount(int value) : base(value) { } }
    public partial class IfcDimensionCurve : IfcAnnotationCurveOccurrence { }
    public partial class IfcDimensionCurveDirectedCallout : IfcDraughtingCallout { }
    public partial class IfcDimensionalExponents : P21Instance
    {
        public INTEGER LengthExponent { get; set; }
        public INTEGER MassExponent { get; set; }
        public INTEGER TimeExponent { get; set; }
        public INTEGER ElectricCurrentExponent { get; set; }
        public INTEGER ThermodynamicTemperatureExponent { get; set; }
        public INTEGER AmountOfSubstanceExponent { get; set; }
        public INTEGER LuminousIntensityExponent { get; set; }
    }
    public partial class IfcDirection : IfcGeometricRepresentationItem
    {
        public List<REAL> DirectionRatios { get; set; }
    }
    public sealed partial class IfcDirectionSenseEnum : BaseType
    {
        private readonly string ename;
        private IfcDirectionSenseEnum(string name) { ename = name; }
        public static readonly IfcDirectionSenseEnum POSITIVE = new IfcDirectionSenseEnum("POSITIVE");
        public static readonly IfcDirectionSenseEnum NEGATIVE = new IfcDirectionSenseEnum("NEGATIVE");
        public override string ToString() => ename;
    }
    public partial class IfcDiscreteAccessory : IfcElementComponent { }
    public partial class IfcDistributionChamberElement : IfcDistributionFlowElement { }
    public partial class IfcDistributionControlElement : IfcDistributionElement
    {
        public IfcIdentifier ControlElementId { get; set; }
    }
    public partial class IfcDistributionElement : IfcElement { }
    public partial class IfcDistributionFlowElement : IfcDistributionElement { }
    public partial class IfcDistributionPort : IfcPort
    {
        public IfcFlowDirectionEnum FlowDirection { get; set; }
    }
    public sealed partial class IfcDocumentConfidentialityEnum : BaseType
    {
        private readonly string ename;
        private IfcDocumentConfidentialityEnum(string name) { ename = name; }
        public static readonly IfcDocumentConfidentialityEnum PUBLIC = new IfcDocumentConfidentialityEnum("PUBLIC");
        public static readonly IfcDocumentConfidentialityEnum RESTRICTED = new IfcDocumentConfidentialityEnum("RESTRICTED");
        public static readonly IfcDocumentConfidentialityEnum CONFIDENTIAL = new IfcDocumentConfidentialityEnum("CONFIDENTIAL");
        public static readonly IfcDocumentConfidentialityEnum PERSONAL = new IfcDocumentConfidentialityEnum("PERSONAL");
        public static readonly IfcDocumentConfidentialityEnum USERDEFINED = new IfcDocumentConfidentialityEnum("USERDEFINED");
        public static readonly IfcDocumentConfidentialityEnum NOTDEFINED = new IfcDocumentConfidentialityEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcDocumentElectronicFormat : P21Instance
    {
        public IfcLabel FileExtension { get; set; }
        public IfcLabel MimeContentType { get; set; }
        public IfcLabel MimeSubtype { get; set; }
    }
    public partial class IfcDocumentInformation : P21Instance
    {
        public IfcIdentifier DocumentId { get; set; }
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public List<IfcDocumentReference> DocumentReferences { get; set; }
        public IfcText Purpose { get; set; }
        public IfcText IntendedUse { get; set; }
        public IfcText Scope { get; set; }
        public IfcLabel Revision { get; set; }
        public IfcActorSelect DocumentOwner { get; set; }
        public IfcDateAndTime CreationTime { get; set; }
        public IfcDateAndTime LastRevisionTime { get; set; }
        public IfcDocumentElectronicFormat ElectronicFormat { get; set; }
        public IfcCalendarDate ValidFrom { get; set; }
        public IfcCalendarDate ValidUntil { get; set; }
        public IfcDocumentConfidentialityEnum Confidentiality { get; set; }
        public IfcDocumentStatusEnum Status { get; set; }
    }
    public partial class IfcDocumentReference : IfcExternalReference { }
    public partial class IfcDocumentSelect : SelectType { public IfcDocumentSelect() { } public IfcDocumentSelect(object value) : base(value) { } }
    public sealed partial class IfcDocumentStatusEnum : BaseType
    {
        private readonly string ename;
        private IfcDocumentStatusEnum(string name) { ename = name; }
        public static readonly IfcDocumentStatusEnum DRAFT = new IfcDocumentStatusEnum("DRAFT");
        public static readonly IfcDocumentStatusEnum FINALDRAFT = new IfcDocumentStatusEnum("FINALDRAFT");
        public static readonly IfcDocumentStatusEnum FINAL = new IfcDocumentStatusEnum("FINAL");
        public static readonly IfcDocumentStatusEnum REVISION = new IfcDocumentStatusEnum("REVISION");
        public static readonly IfcDocumentStatusEnum NOTDEFINED = new IfcDocumentStatusEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcDoor : IfcBuildingElement
    {
        public IfcPositiveLengthMeasure OverallHeight { get; set; }
        public IfcPositiveLengthMeasure OverallWidth { get; set; }
    }
    public partial class IfcDraughtingCallout : IfcGeometricRepresentationItem
    {
        public List<IfcDraughtingCalloutElement> Contents { get; set; }
    }
    public partial class IfcDraughtingCalloutElement : SelectType { public IfcDraughtingCalloutElement() { } public IfcDraughtingCalloutElement(object value) : base(value) { } }
    public partial class IfcDraughtingPreDefinedColour : IfcPreDefinedColour { }
    public partial class IfcDraughtingPreDefinedCurveFont : IfcPreDefinedCurveFont { }
    public partial class IfcDraughtingPreDefinedTextFont : IfcPreDefinedTextFont { }
    public partial class IfcEdge : IfcTopologicalRepresentationItem
    {
        public IfcVertex EdgeStart { get; set; }
        public IfcVertex EdgeEnd { get; set; }
    }
    public partial class IfcEdgeCurve : IfcEdge
    {
        public IfcCurve EdgeGeometry { get; set; }
        public BOOLEAN SameSense { get; set; }
    }
    public partial class IfcEdgeFeature : IfcFeatureElementSubtraction
    {
        public IfcPositiveLengthMeasure FeatureLength { get; set; }
    }
    public partial class IfcEdgeLoop : IfcLoop
    {
        public List<IfcOrientedEdge> EdgeList { get; set; }
    }
    public partial class IfcElectricalElement : IfcElement { }
    public partial class IfcElement : IfcProduct
    {
        public IfcIdentifier Tag { get; set; }
    }
    public partial class IfcElementAssembly : IfcElement
    {
        public IfcAssemblyPlaceEnum AssemblyPlace { get; set; }
        public IfcElementAssemblyTypeEnum PredefinedType { get; set; }
    }
    public sealed partial class IfcElementAssemblyTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcElementAssemblyTypeEnum(string name) { ename = name; }
        public static readonly IfcElementAssemblyTypeEnum ACCESSORY_ASSEMBLY = new IfcElementAssemblyTypeEnum("ACCESSORY_ASSEMBLY");
        public static readonly IfcElementAssemblyTypeEnum ARCH = new IfcElementAssemblyTypeEnum("ARCH");
        public static readonly IfcElementAssemblyTypeEnum BEAM_GRID = new IfcElementAssemblyTypeEnum("BEAM_GRID");
        public static readonly IfcElementAssemblyTypeEnum BRACED_FRAME = new IfcElementAssemblyTypeEnum("BRACED_FRAME");
        public static readonly IfcElementAssemblyTypeEnum GIRDER = new IfcElementAssemblyTypeEnum("GIRDER");
        public static readonly IfcElementAssemblyTypeEnum REINFORCEMENT_UNIT = new IfcElementAssemblyTypeEnum("REINFORCEMENT_UNIT");
        public static readonly IfcElementAssemblyTypeEnum RIGID_FRAME = new IfcElementAssemblyTypeEnum("RIGID_FRAME");
        public static readonly IfcElementAssemblyTypeEnum SLAB_FIELD = new IfcElementAssemblyTypeEnum("SLAB_FIELD");
        public static readonly IfcElementAssemblyTypeEnum TRUSS = new IfcElementAssemblyTypeEnum("TRUSS");
        public static readonly IfcElementAssemblyTypeEnum USERDEFINED = new IfcElementAssemblyTypeEnum("USERDEFINED");
        public static readonly IfcElementAssemblyTypeEnum NOTDEFINED = new IfcElementAssemblyTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcElementComponent : IfcElement { }
    public sealed partial class IfcElementCompositionEnum : BaseType
    {
        private readonly string ename;
        private IfcElementCompositionEnum(string name) { ename = name; }
        public static readonly IfcElementCompositionEnum COMPLEX = new IfcElementCompositionEnum("COMPLEX");
        public static readonly IfcElementCompositionEnum ELEMENT = new IfcElementCompositionEnum("ELEMENT");
        public static readonly IfcElementCompositionEnum PARTIAL = new IfcElementCompositionEnum("PARTIAL");
        public override string ToString() => ename;
    }
    public partial class IfcElementQuantity : IfcPropertySetDefinition
    {
        public IfcLabel MethodOfMeasurement { get; set; }
        public List<IfcPhysicalQuantity> Quantities { get; set; }
    }
    public partial class IfcElementarySurface : IfcSurface
    {
        public IfcAxis2Placement3D Position { get; set; }
    }
    public partial class IfcEllipse : IfcConic
    {
        public IfcPositiveLengthMeasure SemiAxis1 { get; set; }
        public IfcPositiveLengthMeasure SemiAxis2 { get; set; }
    }
    public partial class IfcEllipseProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure SemiAxis1 { get; set; }
        public IfcPositiveLengthMeasure SemiAxis2 { get; set; }
    }
    public partial class IfcEnergyConversionDevice : IfcDistributionFlowElement { }
    public sealed partial class IfcEnvironmentalImpactCategoryEnum : BaseType
    {
        private readonly string ename;
        private IfcEnvironmentalImpactCategoryEnum(string name) { ename = name; }
        public static readonly IfcEnvironmentalImpactCategoryEnum COMBINEDVALUE = new IfcEnvironmentalImpactCategoryEnum("COMBINEDVALUE");
        public static readonly IfcEnvironmentalImpactCategoryEnum DISPOSAL = new IfcEnvironmentalImpactCategoryEnum("DISPOSAL");
        public static readonly IfcEnvironmentalImpactCategoryEnum EXTRACTION = new IfcEnvironmentalImpactCategoryEnum("EXTRACTION");
        public static readonly IfcEnvironmentalImpactCategoryEnum INSTALLATION = new IfcEnvironmentalImpactCategoryEnum("INSTALLATION");
        public static readonly IfcEnvironmentalImpactCategoryEnum MANUFACTURE = new IfcEnvironmentalImpactCategoryEnum("MANUFACTURE");
        public static readonly IfcEnvironmentalImpactCategoryEnum TRANSPORTATION = new IfcEnvironmentalImpactCategoryEnum("TRANSPORTATION");
        public static readonly IfcEnvironmentalImpactCategoryEnum USERDEFINED = new IfcEnvironmentalImpactCategoryEnum("USERDEFINED");
        public static readonly IfcEnvironmentalImpactCategoryEnum NOTDEFINED = new IfcEnvironmentalImpactCategoryEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcEnvironmentalImpactValue : IfcAppliedValue
    {
        public IfcLabel ImpactType { get; set; }
        public IfcEnvironmentalImpactCategoryEnum Category { get; set; }
        public IfcLabel UserDefinedCategory { get; set; }
    }
    public partial class IfcEquipmentElement : IfcElement { }
    public partial class IfcExternalReference : P21Instance
    {
        public IfcLabel Location { get; set; }
        public IfcIdentifier ItemReference { get; set; }
        public IfcLabel Name { get; set; }
    }
    public partial class IfcExternallyDefinedHatchStyle : IfcExternalReference { }
    public partial class IfcExternallyDefinedSurfaceStyle : IfcExternalReference { }
    public partial class IfcExternallyDefinedSymbol : IfcExternalReference { }
    public partial class IfcExternallyDefinedTextFont : IfcExternalReference { }
    public partial class IfcExtrudedAreaSolid : IfcSweptAreaSolid
    {
        public IfcDirection ExtrudedDirection { get; set; }
        public IfcPositiveLengthMeasure Depth { get; set; }
    }
    public partial class IfcFace : IfcTopologicalRepresentationItem
    {
        public List<IfcFaceBound> Bounds { get; set; }
    }
    public partial class IfcFaceBasedSurfaceModel : IfcGeometricRepresentationItem
    {
        public List<IfcConnectedFaceSet> FbsmFaces { get; set; }
    }
    public partial class IfcFaceBound : IfcTopologicalRepresentationItem
    {
        public IfcLoop Bound { get; set; }
        public BOOLEAN Orientation { get; set; }
    }
    public partial class IfcFaceOuterBound : IfcFaceBound { }
    public partial class IfcFaceSurface : IfcFace
    {
        public IfcSurface FaceSurface { get; set; }
        public BOOLEAN SameSense { get; set; }
    }
    public partial class IfcFacetedBrep : IfcManifoldSolidBrep { }
    public partial class IfcFacetedBrepWithVoids : IfcManifoldSolidBrep
    {
        public List<IfcClosedShell> Voids { get; set; }
    }
    public partial class IfcFailureConnectionCondition : IfcStructuralConnectionCondition
    {
        public IfcForceMeasure TensionFailureX { get; set; }
        public IfcForceMeasure TensionFailureY { get; set; }
        public IfcForceMeasure TensionFailureZ { get; set; }
        public IfcForceMeasure CompressionFailureX { get; set; }
        public IfcForceMeasure CompressionFailureY { get; set; }
        public IfcForceMeasure CompressionFailureZ { get; set; }
    }
    public partial class IfcFastener : IfcElementComponent { }
    public partial class IfcFeatureElement : IfcElement { }
    public partial class IfcFeatureElementAddition : IfcFeatureElement { }
    public partial class IfcFeatureElementSubtraction : IfcFeatureElement { }
    public partial class IfcFillAreaStyle : IfcPresentationStyle
    {
        public List<IfcFillStyleSelect> FillStyles { get; set; }
    }
    public partial class IfcFillAreaStyleHatching : IfcGeometricRepresentationItem
    {
        public IfcCurveStyle HatchLineAppearance { get; set; }
        public IfcHatchLineDistanceSelect StartOfNextHatchLine { get; set; }
        public IfcCartesianPoint PointOfReferenceHatchLine { get; set; }
        public IfcCartesianPoint PatternStart { get; set; }
        public IfcPlaneAngleMeasure HatchLineAngle { get; set; }
    }
    public partial class IfcFillAreaStyleTileShapeSelect : SelectType { public IfcFillAreaStyleTileShapeSelect() { } public IfcFillAreaStyleTileShapeSelect(object value) : base(value) { } }
    public partial class IfcFillAreaStyleTileSymbolWithStyle : IfcGeometricRepresentationItem
    {
        public IfcAnnotationSymbolOccurrence Symbol { get; set; }
    }
    public partial class IfcFillAreaStyleTiles : IfcGeometricRepresentationItem
    {
        public IfcOneDirectionRepeatFactor TilingPattern { get; set; }
        public List<IfcFillAreaStyleTileShapeSelect> Tiles { get; set; }
        public IfcPositiveRatioMeasure TilingScale { get; set; }
    }
    public partial class IfcFillStyleSelect : SelectType { public IfcFillStyleSelect() { } public IfcFillStyleSelect(object value) : base(value) { } }
    public partial class IfcFlowController : IfcDistributionFlowElement { }
    public sealed partial class IfcFlowDirectionEnum : BaseType
    {
        private readonly string ename;
        private IfcFlowDirectionEnum(string name) { ename = name; }
        public static readonly IfcFlowDirectionEnum SOURCE = new IfcFlowDirectionEnum("SOURCE");
        public static readonly IfcFlowDirectionEnum SINK = new IfcFlowDirectionEnum("SINK");
        public static readonly IfcFlowDirectionEnum SOURCEANDSINK = new IfcFlowDirectionEnum("SOURCEANDSINK");
        public static readonly IfcFlowDirectionEnum NOTDEFINED = new IfcFlowDirectionEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcFlowFitting : IfcDistributionFlowElement { }
    public partial class IfcFlowMovingDevice : IfcDistributionFlowElement { }
    public partial class IfcFlowSegment : IfcDistributionFlowElement { }
    public partial class IfcFlowStorageDevice : IfcDistributionFlowElement { }
    public partial class IfcFlowTerminal : IfcDistributionFlowElement { }
    public partial class IfcFlowTreatmentDevice : IfcDistributionFlowElement { }
    public partial class IfcFontStyle : STRING { public IfcFontStyle() { } public IfcFontStyle(string value) : base(value) { } }
    public partial class IfcFontVariant : STRING { public IfcFontVariant() { } public IfcFontVariant(string value) : base(value) { } }
    public partial class IfcFontWeight : STRING { public IfcFontWeight() { } public IfcFontWeight(string value) : base(value) { } }
    public partial class IfcFooting : IfcBuildingElement
    {
        public IfcFootingTypeEnum PredefinedType { get; set; }
    }
    public sealed partial class IfcFootingTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcFootingTypeEnum(string name) { ename = name; }
        public static readonly IfcFootingTypeEnum FOOTING_BEAM = new IfcFootingTypeEnum("FOOTING_BEAM");
        public static readonly IfcFootingTypeEnum PAD_FOOTING = new IfcFootingTypeEnum("PAD_FOOTING");
        public static readonly IfcFootingTypeEnum PILE_CAP = new IfcFootingTypeEnum("PILE_CAP");
        public static readonly IfcFootingTypeEnum STRIP_FOOTING = new IfcFootingTypeEnum("STRIP_FOOTING");
        public static readonly IfcFootingTypeEnum USERDEFINED = new IfcFootingTypeEnum("USERDEFINED");
        public static readonly IfcFootingTypeEnum NOTDEFINED = new IfcFootingTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcForceMeasure : REAL { public IfcForceMeasure() { } public IfcForceMeasure(double value) : base(value) { } }
    public partial class IfcFurnishingElement : IfcElement { }
    public partial class IfcGeneralProfileProperties : IfcProfileProperties
    {
        public IfcMassPerLengthMeasure PhysicalWeight { get; set; }
        public IfcPositiveLengthMeasure Perimeter { get; set; }
        public IfcPositiveLengthMeasure MinimumPlateThickness { get; set; }
        public IfcPositiveLengthMeasure MaximumPlateThickness { get; set; }
        public IfcAreaMeasure CrossSectionArea { get; set; }
    }
    public partial class IfcGeometricCurveSet : IfcGeometricSet { }
    public sealed partial class IfcGeometricProjectionEnum : BaseType
    {
        private readonly string ename;
        private IfcGeometricProjectionEnum(string name) { ename = name; }
        public static readonly IfcGeometricProjectionEnum GRAPH_VIEW = new IfcGeometricProjectionEnum("GRAPH_VIEW");
        public static readonly IfcGeometricProjectionEnum SKETCH_VIEW = new IfcGeometricProjectionEnum("SKETCH_VIEW");
        public static readonly IfcGeometricProjectionEnum MODEL_VIEW = new IfcGeometricProjectionEnum("MODEL_VIEW");
        public static readonly IfcGeometricProjectionEnum PLAN_VIEW = new IfcGeometricProjectionEnum("PLAN_VIEW");
        public static readonly IfcGeometricProjectionEnum REFLECTED_PLAN_VIEW = new IfcGeometricProjectionEnum("REFLECTED_PLAN_VIEW");
        public static readonly IfcGeometricProjectionEnum SECTION_VIEW = new IfcGeometricProjectionEnum("SECTION_VIEW");
        public static readonly IfcGeometricProjectionEnum ELEVATION_VIEW = new IfcGeometricProjectionEnum("ELEVATION_VIEW");
        public static readonly IfcGeometricProjectionEnum USERDEFINED = new IfcGeometricProjectionEnum("USERDEFINED");
        public static readonly IfcGeometricProjectionEnum NOTDEFINED = new IfcGeometricProjectionEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcGeometricRepresentationContext : IfcRepresentationContext
    {
        public IfcDimensionCount CoordinateSpaceDimension { get; set; }
        public REAL Precision { get; set; }
        public IfcAxis2Placement WorldCoordinateSystem { get; set; }
        public IfcDirection TrueNorth { get; set; }
    }
    public partial class IfcGeometricRepresentationItem : IfcRepresentationItem { }
    public partial class IfcGeometricRepresentationSubContext : IfcGeometricRepresentationContext
    {
        /// <summary>
        /// In the IFC2X3 schema, a sub-context derives WorldCoordinateSystem,
        /// CoordinateSpaceDimension, TrueNorth and Precision from ParentContext, and a file writes
        /// them as *. This stub keeps them as the plain settable properties it inherits, and
        /// nothing copies them from ParentContext.
        /// </summary>
        public IfcGeometricRepresentationContext ParentContext { get; set; }
        public IfcPositiveRatioMeasure TargetScale { get; set; }
        public IfcGeometricProjectionEnum TargetView { get; set; }
        public IfcLabel UserDefinedTargetView { get; set; }
    }
    public partial class IfcGeometricSet : IfcGeometricRepresentationItem
    {
        public List<IfcGeometricSetSelect> Elements { get; set; }
    }
    public partial class IfcGeometricSetSelect : SelectType { public IfcGeometricSetSelect() { } public IfcGeometricSetSelect(object value) : base(value) { } }
    public sealed partial class IfcGlobalOrLocalEnum : BaseType
    {
        private readonly string ename;
        private IfcGlobalOrLocalEnum(string name) { ename = name; }
        public static readonly IfcGlobalOrLocalEnum GLOBAL_COORDS = new IfcGlobalOrLocalEnum("GLOBAL_COORDS");
        public static readonly IfcGlobalOrLocalEnum LOCAL_COORDS = new IfcGlobalOrLocalEnum("LOCAL_COORDS");
        public override string ToString() => ename;
    }
    public partial class IfcGloballyUniqueId : STRING { public IfcGloballyUniqueId() { } public IfcGloballyUniqueId(string value) : base(value) { } }
    public partial class IfcGridAxis : P21Instance
    {
        public IfcLabel AxisTag { get; set; }
        public IfcCurve AxisCurve { get; set; }
        public IfcBoolean SameSense { get; set; }
    }
    public partial class IfcGridPlacement : IfcObjectPlacement
    {
        public IfcVirtualGridIntersection PlacementLocation { get; set; }
        public IfcVirtualGridIntersection PlacementRefDirection { get; set; }
    }
    public partial class IfcGroup : IfcObject { }
    public partial class IfcHalfSpaceSolid : IfcGeometricRepresentationItem
    {
        public IfcSurface BaseSurface { get; set; }
        public BOOLEAN AgreementFlag { get; set; }
    }
    public partial class IfcHatchLineDistanceSelect : SelectType { public IfcHatchLineDistanceSelect() { } public IfcHatchLineDistanceSelect(object value) : base(value) { } }
    public partial class IfcHourInDay : INTEGER { public IfcHourInDay() { } public IfcHourInDay(int value) : base(value) { } }
    public partial class IfcIShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure OverallWidth { get; set; }
        public IfcPositiveLengthMeasure OverallDepth { get; set; }
        public IfcPositiveLengthMeasure WebThickness { get; set; }
        public IfcPositiveLengthMeasure FlangeThickness { get; set; }
        public IfcPositiveLengthMeasure FilletRadius { get; set; }
    }
    public partial class IfcIdentifier : STRING { public IfcIdentifier() { } public IfcIdentifier(string value) : base(value) { } }
    public partial class IfcImageTexture : IfcSurfaceTexture
    {
        public IfcIdentifier UrlReference { get; set; }
    }
    public partial class IfcInteger : INTEGER { public IfcInteger() { } public IfcInteger(int value) : base(value) { } }
    public partial class IfcIrregularTimeSeries : IfcTimeSeries
    {
        public List<IfcIrregularTimeSeriesValue> Values { get; set; }
    }
    public partial class IfcIrregularTimeSeriesValue : P21Instance
    {
        public IfcDateTimeSelect TimeStamp { get; set; }
        public List<IfcValue> ListValues { get; set; }
    }
    public partial class IfcLShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }
        public IfcPositiveLengthMeasure Width { get; set; }
        public IfcPositiveLengthMeasure Thickness { get; set; }
        public IfcPositiveLengthMeasure FilletRadius { get; set; }
        public IfcPositiveLengthMeasure EdgeRadius { get; set; }
        public IfcPlaneAngleMeasure LegSlope { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInX { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInY { get; set; }
    }
    public partial class IfcLabel : STRING { public IfcLabel() { } public IfcLabel(string value) : base(value) { } }
    public sealed partial class IfcLayerSetDirectionEnum : BaseType
    {
        private readonly string ename;
        private IfcLayerSetDirectionEnum(string name) { ename = name; }
        public static readonly IfcLayerSetDirectionEnum AXIS1 = new IfcLayerSetDirectionEnum("AXIS1");
        public static readonly IfcLayerSetDirectionEnum AXIS2 = new IfcLayerSetDirectionEnum("AXIS2");
        public static readonly IfcLayerSetDirectionEnum AXIS3 = new IfcLayerSetDirectionEnum("AXIS3");
        public override string ToString() => ename;
    }
    public partial class IfcLengthMeasure : REAL { public IfcLengthMeasure() { } public IfcLengthMeasure(double value) : base(value) { } }
    public partial class IfcLibraryInformation : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcLabel Version { get; set; }
        public IfcOrganization Publisher { get; set; }
        public IfcCalendarDate VersionDate { get; set; }
        public List<IfcLibraryReference> LibraryReference { get; set; }
    }
    public partial class IfcLibraryReference : IfcExternalReference { }
    public partial class IfcLibrarySelect : SelectType { public IfcLibrarySelect() { } public IfcLibrarySelect(object value) : base(value) { } }
    public partial class IfcLine : IfcCurve
    {
        public IfcCartesianPoint Pnt { get; set; }
        public IfcVector Dir { get; set; }
    }
    public partial class IfcLinearDimension : IfcDimensionCurveDirectedCallout { }
    public partial class IfcLinearForceMeasure : REAL { public IfcLinearForceMeasure() { } public IfcLinearForceMeasure(double value) : base(value) { } }
    public partial class IfcLinearMomentMeasure : REAL { public IfcLinearMomentMeasure() { } public IfcLinearMomentMeasure(double value) : base(value) { } }
    public partial class IfcLinearStiffnessMeasure : REAL { public IfcLinearStiffnessMeasure() { } public IfcLinearStiffnessMeasure(double value) : base(value) { } }
    public partial class IfcLocalPlacement : IfcObjectPlacement
    {
        public IfcObjectPlacement PlacementRelTo { get; set; }
        public IfcAxis2Placement RelativePlacement { get; set; }
    }
    public partial class IfcLocalTime : P21Instance
    {
        public IfcHourInDay HourComponent { get; set; }
        public IfcMinuteInHour MinuteComponent { get; set; }
        public IfcSecondInMinute SecondComponent { get; set; }
        public IfcCoordinatedUniversalTimeOffset Zone { get; set; }
        public IfcDaylightSavingHour DaylightSavingOffset { get; set; }
    }
    public partial class IfcLogical : LOGICAL { public IfcLogical() { } public IfcLogical(int value) : base(value) { } }
    public partial class IfcLoop : IfcTopologicalRepresentationItem { }
    public partial class IfcManifoldSolidBrep : IfcSolidModel
    {
        public IfcClosedShell Outer { get; set; }
    }
    public partial class IfcMappedItem : IfcRepresentationItem
    {
        public IfcRepresentationMap MappingSource { get; set; }
        public IfcCartesianTransformationOperator MappingTarget { get; set; }
    }
    public partial class IfcMassMeasure : REAL { public IfcMassMeasure() { } public IfcMassMeasure(double value) : base(value) { } }
    public partial class IfcMassPerLengthMeasure : REAL { public IfcMassPerLengthMeasure() { } public IfcMassPerLengthMeasure(double value) : base(value) { } }
    public partial class IfcMaterial : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcMaterialDefinitionRepresentation : IfcProductRepresentation
    {
        public IfcMaterial RepresentedMaterial { get; set; }
    }
    public partial class IfcMaterialLayer : P21Instance
    {
        public IfcMaterial Material { get; set; }
        public IfcPositiveLengthMeasure LayerThickness { get; set; }
        public IfcLogical IsVentilated { get; set; }
    }
    public partial class IfcMaterialLayerSet : P21Instance
    {
        public List<IfcMaterialLayer> MaterialLayers { get; set; }
        public IfcLabel LayerSetName { get; set; }
    }
    public partial class IfcMaterialLayerSetUsage : P21Instance
    {
        public IfcMaterialLayerSet ForLayerSet { get; set; }
        public IfcLayerSetDirectionEnum LayerSetDirection { get; set; }
        public IfcDirectionSenseEnum DirectionSense { get; set; }
        public IfcLengthMeasure OffsetFromReferenceLine { get; set; }
    }
    public partial class IfcMaterialList : P21Instance
    {
        public List<IfcMaterial> Materials { get; set; }
    }
    public partial class IfcMaterialSelect : SelectType { public IfcMaterialSelect() { } public IfcMaterialSelect(object value) : base(value) { } }
    public partial class IfcMeasureWithUnit : P21Instance
    {
        public IfcValue ValueComponent { get; set; }
        public IfcUnit UnitComponent { get; set; }
    }
    public partial class IfcMechanicalFastener : IfcFastener
    {
        public IfcPositiveLengthMeasure NominalDiameter { get; set; }
        public IfcPositiveLengthMeasure NominalLength { get; set; }
    }
    public partial class IfcMember : IfcBuildingElement { }
    public partial class IfcMetric : IfcConstraint
    {
        public IfcBenchmarkEnum Benchmark { get; set; }
        public IfcLabel ValueSource { get; set; }
        public IfcMetricValueSelect DataValue { get; set; }
    }
    public partial class IfcMetricValueSelect : SelectType { public IfcMetricValueSelect() { } public IfcMetricValueSelect(object value) : base(value) { } }
    public partial class IfcMinuteInHour : INTEGER { public IfcMinuteInHour() { } public IfcMinuteInHour(int value) : base(value) { } }
    public partial class IfcModulusOfLinearSubgradeReactionMeasure : REAL { public IfcModulusOfLinearSubgradeReactionMeasure() { } public IfcModulusOfLinearSubgradeReactionMeasure(double value) : base(value) { } }
    public partial class IfcModulusOfRotationalSubgradeReactionMeasure : REAL { public IfcModulusOfRotationalSubgradeReactionMeasure() { } public IfcModulusOfRotationalSubgradeReactionMeasure(double value) : base(value) { } }
    public partial class IfcModulusOfSubgradeReactionMeasure : REAL { public IfcModulusOfSubgradeReactionMeasure() { } public IfcModulusOfSubgradeReactionMeasure(double value) : base(value) { } }
    public partial class IfcMomentOfInertiaMeasure : REAL { public IfcMomentOfInertiaMeasure() { } public IfcMomentOfInertiaMeasure(double value) : base(value) { } }
    public partial class IfcMonetaryUnit : P21Instance
    {
        public IfcCurrencyEnum Currency { get; set; }
    }
    public partial class IfcMonthInYearNumber : INTEGER { public IfcMonthInYearNumber() { } public IfcMonthInYearNumber(int value) : base(value) { } }
    public partial class IfcNamedUnit : P21Instance
    {
        public IfcDimensionalExponents Dimensions { get; set; }
        public IfcUnitEnum UnitType { get; set; }
    }
    public partial class IfcNormalisedRatioMeasure : REAL { public IfcNormalisedRatioMeasure() { } public IfcNormalisedRatioMeasure(double value) : base(value) { } }
    public sealed partial class IfcNullStyle : BaseType
    {
        private readonly string ename;
        private IfcNullStyle(string name) { ename = name; }
        public static readonly IfcNullStyle NULL = new IfcNullStyle("NULL");
        public override string ToString() => ename;
    }
    public partial class IfcObject : IfcObjectDefinition
    {
        public IfcLabel ObjectType { get; set; }
    }
    public partial class IfcObjectDefinition : IfcRoot { }
    public partial class IfcObjectPlacement : P21Instance { }
    public partial class IfcObjectReferenceSelect : SelectType { public IfcObjectReferenceSelect() { } public IfcObjectReferenceSelect(object value) : base(value) { } }
    public sealed partial class IfcObjectTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcObjectTypeEnum(string name) { ename = name; }
        public static readonly IfcObjectTypeEnum PRODUCT = new IfcObjectTypeEnum("PRODUCT");
        public static readonly IfcObjectTypeEnum PROCESS = new IfcObjectTypeEnum("PROCESS");
        public static readonly IfcObjectTypeEnum CONTROL = new IfcObjectTypeEnum("CONTROL");
        public static readonly IfcObjectTypeEnum RESOURCE = new IfcObjectTypeEnum("RESOURCE");
        public static readonly IfcObjectTypeEnum ACTOR = new IfcObjectTypeEnum("ACTOR");
        public static readonly IfcObjectTypeEnum GROUP = new IfcObjectTypeEnum("GROUP");
        public static readonly IfcObjectTypeEnum PROJECT = new IfcObjectTypeEnum("PROJECT");
        public static readonly IfcObjectTypeEnum NOTDEFINED = new IfcObjectTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcObjective : IfcConstraint
    {
        public IfcMetric BenchmarkValues { get; set; }
        public IfcMetric ResultValues { get; set; }
        public IfcObjectiveEnum ObjectiveQualifier { get; set; }
        public IfcLabel UserDefinedQualifier { get; set; }
    }
    public sealed partial class IfcObjectiveEnum : BaseType
    {
        private readonly string ename;
        private IfcObjectiveEnum(string name) { ename = name; }
        public static readonly IfcObjectiveEnum CODECOMPLIANCE = new IfcObjectiveEnum("CODECOMPLIANCE");
        public static readonly IfcObjectiveEnum DESIGNINTENT = new IfcObjectiveEnum("DESIGNINTENT");
        public static readonly IfcObjectiveEnum HEALTHANDSAFETY = new IfcObjectiveEnum("HEALTHANDSAFETY");
        public static readonly IfcObjectiveEnum REQUIREMENT = new IfcObjectiveEnum("REQUIREMENT");
        public static readonly IfcObjectiveEnum SPECIFICATION = new IfcObjectiveEnum("SPECIFICATION");
        public static readonly IfcObjectiveEnum TRIGGERCONDITION = new IfcObjectiveEnum("TRIGGERCONDITION");
        public static readonly IfcObjectiveEnum USERDEFINED = new IfcObjectiveEnum("USERDEFINED");
        public static readonly IfcObjectiveEnum NOTDEFINED = new IfcObjectiveEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcOccupant : IfcActor
    {
        public IfcOccupantTypeEnum PredefinedType { get; set; }
    }
    public sealed partial class IfcOccupantTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcOccupantTypeEnum(string name) { ename = name; }
        public static readonly IfcOccupantTypeEnum ASSIGNEE = new IfcOccupantTypeEnum("ASSIGNEE");
        public static readonly IfcOccupantTypeEnum ASSIGNOR = new IfcOccupantTypeEnum("ASSIGNOR");
        public static readonly IfcOccupantTypeEnum LESSEE = new IfcOccupantTypeEnum("LESSEE");
        public static readonly IfcOccupantTypeEnum LESSOR = new IfcOccupantTypeEnum("LESSOR");
        public static readonly IfcOccupantTypeEnum LETTINGAGENT = new IfcOccupantTypeEnum("LETTINGAGENT");
        public static readonly IfcOccupantTypeEnum OWNER = new IfcOccupantTypeEnum("OWNER");
        public static readonly IfcOccupantTypeEnum TENANT = new IfcOccupantTypeEnum("TENANT");
        public static readonly IfcOccupantTypeEnum USERDEFINED = new IfcOccupantTypeEnum("USERDEFINED");
        public static readonly IfcOccupantTypeEnum NOTDEFINED = new IfcOccupantTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcOffsetCurve2D : IfcCurve
    {
        public IfcCurve BasisCurve { get; set; }
        public IfcLengthMeasure Distance { get; set; }
        public LOGICAL SelfIntersect { get; set; }
    }
    public partial class IfcOffsetCurve3D : IfcCurve
    {
        public IfcCurve BasisCurve { get; set; }
        public IfcLengthMeasure Distance { get; set; }
        public LOGICAL SelfIntersect { get; set; }
        public IfcDirection RefDirection { get; set; }
    }
    public partial class IfcOneDirectionRepeatFactor : IfcGeometricRepresentationItem
    {
        public IfcVector RepeatFactor { get; set; }
    }
    public partial class IfcOpenShell : IfcConnectedFaceSet { }
    public partial class IfcOpeningElement : IfcFeatureElementSubtraction { }
    public partial class IfcOrganization : P21Instance
    {
        public IfcIdentifier Id { get; set; }
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public List<IfcActorRole> Roles { get; set; }
        public List<IfcAddress> Addresses { get; set; }
    }
    public partial class IfcOrientationSelect : SelectType { public IfcOrientationSelect() { } public IfcOrientationSelect(object value) : base(value) { } }
    public partial class IfcOrientedEdge : IfcEdge
    {
        /// <summary>
        /// In the IFC2X3 schema, an oriented edge derives its EdgeStart and EdgeEnd from
        /// EdgeElement and Orientation, swapped when Orientation is false. This stub keeps them as
        /// plain inherited properties that nothing fills from EdgeElement.
        /// </summary>
        public IfcEdge EdgeElement { get; set; }
        public BOOLEAN Orientation { get; set; }
    }
    public partial class IfcParameterValue : REAL { public IfcParameterValue() { } public IfcParameterValue(double value) : base(value) { } }
    public partial class IfcParameterizedProfileDef : IfcProfileDef
    {
        public IfcAxis2Placement2D Position { get; set; }
    }
    public partial class IfcPath : IfcTopologicalRepresentationItem
    {
        public List<IfcOrientedEdge> EdgeList { get; set; }
    }
    public partial class IfcPerson : P21Instance
    {
        public IfcIdentifier Id { get; set; }
        public IfcLabel FamilyName { get; set; }
        public IfcLabel GivenName { get; set; }
        public List<IfcLabel> MiddleNames { get; set; }
        public List<IfcLabel> PrefixTitles { get; set; }
        public List<IfcLabel> SuffixTitles { get; set; }
        public List<IfcActorRole> Roles { get; set; }
        public List<IfcAddress> Addresses { get; set; }
    }
    public partial class IfcPersonAndOrganization : P21Instance
    {
        public IfcPerson ThePerson { get; set; }
        public IfcOrganization TheOrganization { get; set; }
        public List<IfcActorRole> Roles { get; set; }
    }
    public partial class IfcPhysicalComplexQuantity : IfcPhysicalQuantity
    {
        public List<IfcPhysicalQuantity> HasQuantities { get; set; }
        public IfcLabel Discrimination { get; set; }
        public IfcLabel Quality { get; set; }
        public IfcLabel Usage { get; set; }
    }
    public partial class IfcPhysicalQuantity : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
    }
    public partial class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity
    {
        public IfcNamedUnit Unit { get; set; }
    }
    public partial class IfcPile : IfcBuildingElement
    {
        public IfcPileTypeEnum PredefinedType { get; set; }
        public IfcPileConstructionEnum ConstructionType { get; set; }
    }
    public sealed partial class IfcPileConstructionEnum : BaseType
    {
        private readonly string ename;
        private IfcPileConstructionEnum(string name) { ename = name; }
        public static readonly IfcPileConstructionEnum CAST_IN_PLACE = new IfcPileConstructionEnum("CAST_IN_PLACE");
        public static readonly IfcPileConstructionEnum COMPOSITE = new IfcPileConstructionEnum("COMPOSITE");
        public static readonly IfcPileConstructionEnum PRECAST_CONCRETE = new IfcPileConstructionEnum("PRECAST_CONCRETE");
        public static readonly IfcPileConstructionEnum PREFAB_STEEL = new IfcPileConstructionEnum("PREFAB_STEEL");
        public static readonly IfcPileConstructionEnum USERDEFINED = new IfcPileConstructionEnum("USERDEFINED");
        public static readonly IfcPileConstructionEnum NOTDEFINED = new IfcPileConstructionEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public sealed partial class IfcPileTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcPileTypeEnum(string name) { ename = name; }
        public static readonly IfcPileTypeEnum COHESION = new IfcPileTypeEnum("COHESION");
        public static readonly IfcPileTypeEnum FRICTION = new IfcPileTypeEnum("FRICTION");
        public static readonly IfcPileTypeEnum SUPPORT = new IfcPileTypeEnum("SUPPORT");
        public static readonly IfcPileTypeEnum USERDEFINED = new IfcPileTypeEnum("USERDEFINED");
        public static readonly IfcPileTypeEnum NOTDEFINED = new IfcPileTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcPixelTexture : IfcSurfaceTexture
    {
        public IfcInteger Width { get; set; }
        public IfcInteger Height { get; set; }
        public IfcInteger ColourComponents { get; set; }
        public List<STRING> Pixel { get; set; }
    }
    public partial class IfcPlacement : IfcGeometricRepresentationItem
    {
        public IfcCartesianPoint Location { get; set; }
    }
    public partial class IfcPlanarBox : IfcPlanarExtent
    {
        public IfcAxis2Placement Placement { get; set; }
    }
    public partial class IfcPlanarExtent : IfcGeometricRepresentationItem
    {
        public IfcLengthMeasure SizeInX { get; set; }
        public IfcLengthMeasure SizeInY { get; set; }
    }
    public partial class IfcPlanarForceMeasure : REAL { public IfcPlanarForceMeasure() { } public IfcPlanarForceMeasure(double value) : base(value) { } }
    public partial class IfcPlane : IfcElementarySurface { }
    public partial class IfcPlaneAngleMeasure : REAL { public IfcPlaneAngleMeasure() { } public IfcPlaneAngleMeasure(double value) : base(value) { } }
    public partial class IfcPlate : IfcBuildingElement { }
    public partial class IfcPoint : IfcGeometricRepresentationItem { }
    public partial class IfcPointOnCurve : IfcPoint
    {
        public IfcCurve BasisCurve { get; set; }
        public IfcParameterValue PointParameter { get; set; }
    }
    public partial class IfcPointOnSurface : IfcPoint
    {
        public IfcSurface BasisSurface { get; set; }
        public IfcParameterValue PointParameterU { get; set; }
        public IfcParameterValue PointParameterV { get; set; }
    }
    public partial class IfcPointOrVertexPoint : SelectType { public IfcPointOrVertexPoint() { } public IfcPointOrVertexPoint(object value) : base(value) { } }
    public partial class IfcPolyLoop : IfcLoop
    {
        public List<IfcCartesianPoint> Polygon { get; set; }
    }
    public partial class IfcPolygonalBoundedHalfSpace : IfcHalfSpaceSolid
    {
        public IfcAxis2Placement3D Position { get; set; }
        public IfcBoundedCurve PolygonalBoundary { get; set; }
    }
    public partial class IfcPolyline : IfcBoundedCurve
    {
        public List<IfcCartesianPoint> Points { get; set; }
    }
    public partial class IfcPort : IfcProduct { }
    public partial class IfcPositiveLengthMeasure : REAL { public IfcPositiveLengthMeasure() { } public IfcPositiveLengthMeasure(double value) : base(value) { } }
    public partial class IfcPositiveRatioMeasure : REAL { public IfcPositiveRatioMeasure() { } public IfcPositiveRatioMeasure(double value) : base(value) { } }
    public partial class IfcPostalAddress : IfcAddress
    {
        public IfcLabel InternalLocation { get; set; }
        public List<IfcLabel> AddressLines { get; set; }
        public IfcLabel PostalBox { get; set; }
        public IfcLabel Town { get; set; }
        public IfcLabel Region { get; set; }
        public IfcLabel PostalCode { get; set; }
        public IfcLabel Country { get; set; }
    }
    public partial class IfcPreDefinedColour : IfcPreDefinedItem { }
    public partial class IfcPreDefinedCurveFont : IfcPreDefinedItem { }
    public partial class IfcPreDefinedItem : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcPreDefinedSymbol : IfcPreDefinedItem { }
    public partial class IfcPreDefinedTextFont : IfcPreDefinedItem { }
    public partial class IfcPresentableText : STRING { public IfcPresentableText() { } public IfcPresentableText(string value) : base(value) { } }
    public partial class IfcPresentationStyle : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcPresentationStyleAssignment : P21Instance
    {
        public List<IfcPresentationStyleSelect> Styles { get; set; }
    }
    public partial class IfcPresentationStyleSelect : SelectType { public IfcPresentationStyleSelect() { } public IfcPresentationStyleSelect(object value) : base(value) { } }
    public partial class IfcPressureMeasure : REAL { public IfcPressureMeasure() { } public IfcPressureMeasure(double value) : base(value) { } }
    public partial class IfcProcess : IfcObject { }
    public partial class IfcProduct : IfcObject
    {
        public IfcObjectPlacement ObjectPlacement { get; set; }
        public IfcProductRepresentation Representation { get; set; }
    }
    public partial class IfcProductDefinitionShape : IfcProductRepresentation { }
    public partial class IfcProductRepresentation : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public List<IfcRepresentation> Representations { get; set; }
    }
    public partial class IfcProfileDef : P21Instance
    {
        public IfcProfileTypeEnum ProfileType { get; set; }
        public IfcLabel ProfileName { get; set; }
    }
    public partial class IfcProfileProperties : P21Instance
    {
        public IfcLabel ProfileName { get; set; }
        public IfcProfileDef ProfileDefinition { get; set; }
    }
    public sealed partial class IfcProfileTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcProfileTypeEnum(string name) { ename = name; }
        public static readonly IfcProfileTypeEnum CURVE = new IfcProfileTypeEnum("CURVE");
        public static readonly IfcProfileTypeEnum AREA = new IfcProfileTypeEnum("AREA");
        public override string ToString() => ename;
    }
    public partial class IfcProject : IfcObject
    {
        public IfcLabel LongName { get; set; }
        public IfcLabel Phase { get; set; }
        public List<IfcRepresentationContext> RepresentationContexts { get; set; }
        public IfcUnitAssignment UnitsInContext { get; set; }
    }
    public sealed partial class IfcProjectedOrTrueLengthEnum : BaseType
    {
        private readonly string ename;
        private IfcProjectedOrTrueLengthEnum(string name) { ename = name; }
        public static readonly IfcProjectedOrTrueLengthEnum PROJECTED_LENGTH = new IfcProjectedOrTrueLengthEnum("PROJECTED_LENGTH");
        public static readonly IfcProjectedOrTrueLengthEnum TRUE_LENGTH = new IfcProjectedOrTrueLengthEnum("TRUE_LENGTH");
        public override string ToString() => ename;
    }
    public partial class IfcProjectionCurve : IfcAnnotationCurveOccurrence { }
    public partial class IfcProjectionElement : IfcFeatureElementAddition { }
    public partial class IfcProperty : P21Instance
    {
        public IfcIdentifier Name { get; set; }
        public IfcText Description { get; set; }
    }
    public partial class IfcPropertyBoundedValue : IfcSimpleProperty
    {
        public IfcValue UpperBoundValue { get; set; }
        public IfcValue LowerBoundValue { get; set; }
        public IfcUnit Unit { get; set; }
    }
    public partial class IfcPropertyDefinition : IfcRoot { }
    public partial class IfcPropertyEnumeratedValue : IfcSimpleProperty
    {
        public List<IfcValue> EnumerationValues { get; set; }
        public IfcPropertyEnumeration EnumerationReference { get; set; }
    }
    public partial class IfcPropertyEnumeration : P21Instance
    {
        public IfcLabel Name { get; set; }
        public List<IfcValue> EnumerationValues { get; set; }
        public IfcUnit Unit { get; set; }
    }
    public partial class IfcPropertyListValue : IfcSimpleProperty
    {
        public List<IfcValue> ListValues { get; set; }
        public IfcUnit Unit { get; set; }
    }
    public partial class IfcPropertyReferenceValue : IfcSimpleProperty
    {
        public IfcLabel UsageName { get; set; }
        public IfcObjectReferenceSelect PropertyReference { get; set; }
    }
    public partial class IfcPropertySet : IfcPropertySetDefinition
    {
        public List<IfcProperty> HasProperties { get; set; }
    }
    public partial class IfcPropertySetDefinition : IfcPropertyDefinition { }
    public partial class IfcPropertySingleValue : IfcSimpleProperty
    {
        public IfcValue NominalValue { get; set; }
        public IfcUnit Unit { get; set; }
    }
    public partial class IfcPropertyTableValue : IfcSimpleProperty
    {
        public List<IfcValue> DefiningValues { get; set; }
        public List<IfcValue> DefinedValues { get; set; }
        public IfcText Expression { get; set; }
        public IfcUnit DefiningUnit { get; set; }
        public IfcUnit DefinedUnit { get; set; }
    }
    public partial class IfcQuantityArea : IfcPhysicalSimpleQuantity
    {
        public IfcAreaMeasure AreaValue { get; set; }
    }
    public partial class IfcQuantityCount : IfcPhysicalSimpleQuantity
    {
        public IfcCountMeasure CountValue { get; set; }
    }
    public partial class IfcQuantityLength : IfcPhysicalSimpleQuantity
    {
        public IfcLengthMeasure LengthValue { get; set; }
    }
    public partial class IfcQuantityTime : IfcPhysicalSimpleQuantity
    {
        public IfcTimeMeasure TimeValue { get; set; }
    }
    public partial class IfcQuantityVolume : IfcPhysicalSimpleQuantity
    {
        public IfcVolumeMeasure VolumeValue { get; set; }
    }
    public partial class IfcQuantityWeight : IfcPhysicalSimpleQuantity
    {
        public IfcMassMeasure WeightValue { get; set; }
    }
    public partial class IfcRadiusDimension : IfcDimensionCurveDirectedCallout { }
    public partial class IfcRailing : IfcBuildingElement
    {
        public IfcRailingTypeEnum PredefinedType { get; set; }
    }
    public sealed partial class IfcRailingTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcRailingTypeEnum(string name) { ename = name; }
        public static readonly IfcRailingTypeEnum HANDRAIL = new IfcRailingTypeEnum("HANDRAIL");
        public static readonly IfcRailingTypeEnum GUARDRAIL = new IfcRailingTypeEnum("GUARDRAIL");
        public static readonly IfcRailingTypeEnum BALUSTRADE = new IfcRailingTypeEnum("BALUSTRADE");
        public static readonly IfcRailingTypeEnum USERDEFINED = new IfcRailingTypeEnum("USERDEFINED");
        public static readonly IfcRailingTypeEnum NOTDEFINED = new IfcRailingTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcRamp : IfcBuildingElement
    {
        public IfcRampTypeEnum ShapeType { get; set; }
    }
    public partial class IfcRampFlight : IfcBuildingElement { }
    public sealed partial class IfcRampTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcRampTypeEnum(string name) { ename = name; }
        public static readonly IfcRampTypeEnum STRAIGHT_RUN_RAMP = new IfcRampTypeEnum("STRAIGHT_RUN_RAMP");
        public static readonly IfcRampTypeEnum TWO_STRAIGHT_RUN_RAMP = new IfcRampTypeEnum("TWO_STRAIGHT_RUN_RAMP");
        public static readonly IfcRampTypeEnum QUARTER_TURN_RAMP = new IfcRampTypeEnum("QUARTER_TURN_RAMP");
        public static readonly IfcRampTypeEnum TWO_QUARTER_TURN_RAMP = new IfcRampTypeEnum("TWO_QUARTER_TURN_RAMP");
        public static readonly IfcRampTypeEnum HALF_TURN_RAMP = new IfcRampTypeEnum("HALF_TURN_RAMP");
        public static readonly IfcRampTypeEnum SPIRAL_RAMP = new IfcRampTypeEnum("SPIRAL_RAMP");
        public static readonly IfcRampTypeEnum USERDEFINED = new IfcRampTypeEnum("USERDEFINED");
        public static readonly IfcRampTypeEnum NOTDEFINED = new IfcRampTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcRationalBezierCurve : IfcBezierCurve
    {
        public List<REAL> WeightsData { get; set; }
    }
    public partial class IfcReal : REAL { public IfcReal() { } public IfcReal(double value) : base(value) { } }
    public partial class IfcRectangleHollowProfileDef : IfcRectangleProfileDef
    {
        public IfcPositiveLengthMeasure WallThickness { get; set; }
        public IfcPositiveLengthMeasure InnerFilletRadius { get; set; }
        public IfcPositiveLengthMeasure OuterFilletRadius { get; set; }
    }
    public partial class IfcRectangleProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure XDim { get; set; }
        public IfcPositiveLengthMeasure YDim { get; set; }
    }
    public partial class IfcRectangularPyramid : IfcCsgPrimitive3D
    {
        public IfcPositiveLengthMeasure XLength { get; set; }
        public IfcPositiveLengthMeasure YLength { get; set; }
        public IfcPositiveLengthMeasure Height { get; set; }
    }
    public partial class IfcRectangularTrimmedSurface : IfcBoundedSurface
    {
        public IfcSurface BasisSurface { get; set; }
        public IfcParameterValue U1 { get; set; }
        public IfcParameterValue V1 { get; set; }
        public IfcParameterValue U2 { get; set; }
        public IfcParameterValue V2 { get; set; }
        public BOOLEAN Usense { get; set; }
        public BOOLEAN Vsense { get; set; }
    }
    public sealed partial class IfcReflectanceMethodEnum : BaseType
    {
        private readonly string ename;
        private IfcReflectanceMethodEnum(string name) { ename = name; }
        public static readonly IfcReflectanceMethodEnum BLINN = new IfcReflectanceMethodEnum("BLINN");
        public static readonly IfcReflectanceMethodEnum FLAT = new IfcReflectanceMethodEnum("FLAT");
        public static readonly IfcReflectanceMethodEnum GLASS = new IfcReflectanceMethodEnum("GLASS");
        public static readonly IfcReflectanceMethodEnum MATT = new IfcReflectanceMethodEnum("MATT");
        public static readonly IfcReflectanceMethodEnum METAL = new IfcReflectanceMethodEnum("METAL");
        public static readonly IfcReflectanceMethodEnum MIRROR = new IfcReflectanceMethodEnum("MIRROR");
        public static readonly IfcReflectanceMethodEnum PHONG = new IfcReflectanceMethodEnum("PHONG");
        public static readonly IfcReflectanceMethodEnum PLASTIC = new IfcReflectanceMethodEnum("PLASTIC");
        public static readonly IfcReflectanceMethodEnum STRAUSS = new IfcReflectanceMethodEnum("STRAUSS");
        public static readonly IfcReflectanceMethodEnum NOTDEFINED = new IfcReflectanceMethodEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcRegularTimeSeries : IfcTimeSeries
    {
        public IfcTimeMeasure TimeStep { get; set; }
        public List<IfcTimeSeriesValue> Values { get; set; }
    }
    public partial class IfcReinforcingBar : IfcReinforcingElement
    {
        public IfcPositiveLengthMeasure NominalDiameter { get; set; }
        public IfcAreaMeasure CrossSectionArea { get; set; }
        public IfcPositiveLengthMeasure BarLength { get; set; }
        public IfcReinforcingBarRoleEnum BarRole { get; set; }
        public IfcReinforcingBarSurfaceEnum BarSurface { get; set; }
    }
    public sealed partial class IfcReinforcingBarRoleEnum : BaseType
    {
        private readonly string ename;
        private IfcReinforcingBarRoleEnum(string name) { ename = name; }
        public static readonly IfcReinforcingBarRoleEnum MAIN = new IfcReinforcingBarRoleEnum("MAIN");
        public static readonly IfcReinforcingBarRoleEnum SHEAR = new IfcReinforcingBarRoleEnum("SHEAR");
        public static readonly IfcReinforcingBarRoleEnum LIGATURE = new IfcReinforcingBarRoleEnum("LIGATURE");
        public static readonly IfcReinforcingBarRoleEnum STUD = new IfcReinforcingBarRoleEnum("STUD");
        public static readonly IfcReinforcingBarRoleEnum PUNCHING = new IfcReinforcingBarRoleEnum("PUNCHING");
        public static readonly IfcReinforcingBarRoleEnum EDGE = new IfcReinforcingBarRoleEnum("EDGE");
        public static readonly IfcReinforcingBarRoleEnum RING = new IfcReinforcingBarRoleEnum("RING");
        public static readonly IfcReinforcingBarRoleEnum USERDEFINED = new IfcReinforcingBarRoleEnum("USERDEFINED");
        public static readonly IfcReinforcingBarRoleEnum NOTDEFINED = new IfcReinforcingBarRoleEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public sealed partial class IfcReinforcingBarSurfaceEnum : BaseType
    {
        private readonly string ename;
        private IfcReinforcingBarSurfaceEnum(string name) { ename = name; }
        public static readonly IfcReinforcingBarSurfaceEnum PLAIN = new IfcReinforcingBarSurfaceEnum("PLAIN");
        public static readonly IfcReinforcingBarSurfaceEnum TEXTURED = new IfcReinforcingBarSurfaceEnum("TEXTURED");
        public override string ToString() => ename;
    }
    public partial class IfcReinforcingElement : IfcBuildingElementComponent
    {
        public IfcLabel SteelGrade { get; set; }
    }
    public partial class IfcReinforcingMesh : IfcReinforcingElement
    {
        public IfcPositiveLengthMeasure MeshLength { get; set; }
        public IfcPositiveLengthMeasure MeshWidth { get; set; }
        public IfcPositiveLengthMeasure LongitudinalBarNominalDiameter { get; set; }
        public IfcPositiveLengthMeasure TransverseBarNominalDiameter { get; set; }
        public IfcAreaMeasure LongitudinalBarCrossSectionArea { get; set; }
        public IfcAreaMeasure TransverseBarCrossSectionArea { get; set; }
        public IfcPositiveLengthMeasure LongitudinalBarSpacing { get; set; }
        public IfcPositiveLengthMeasure TransverseBarSpacing { get; set; }
    }
    public partial class IfcRelAggregates : IfcRelDecomposes { }
    public partial class IfcRelAssigns : IfcRelationship
    {
        public List<IfcObjectDefinition> RelatedObjects { get; set; }
        public IfcObjectTypeEnum RelatedObjectsType { get; set; }
    }
    public partial class IfcRelAssignsTasks : IfcRelAssignsToControl
    {
        public IfcScheduleTimeControl TimeForTask { get; set; }
    }
    public partial class IfcRelAssignsToActor : IfcRelAssigns
    {
        public IfcActor RelatingActor { get; set; }
        public IfcActorRole ActingRole { get; set; }
    }
    public partial class IfcRelAssignsToControl : IfcRelAssigns
    {
        public IfcControl RelatingControl { get; set; }
    }
    public partial class IfcRelAssignsToGroup : IfcRelAssigns
    {
        public IfcGroup RelatingGroup { get; set; }
    }
    public partial class IfcRelAssignsToProcess : IfcRelAssigns
    {
        public IfcProcess RelatingProcess { get; set; }
        public IfcMeasureWithUnit QuantityInProcess { get; set; }
    }
    public partial class IfcRelAssignsToProduct : IfcRelAssigns
    {
        public IfcProduct RelatingProduct { get; set; }
    }
    public partial class IfcRelAssignsToProjectOrder : IfcRelAssignsToControl { }
    public partial class IfcRelAssignsToResource : IfcRelAssigns
    {
        public IfcResource RelatingResource { get; set; }
    }
    public partial class IfcRelAssociates : IfcRelationship
    {
        public List<IfcRoot> RelatedObjects { get; set; }
    }
    public partial class IfcRelAssociatesAppliedValue : IfcRelAssociates
    {
        public IfcAppliedValue RelatingAppliedValue { get; set; }
    }
    public partial class IfcRelAssociatesApproval : IfcRelAssociates
    {
        public IfcApproval RelatingApproval { get; set; }
    }
    public partial class IfcRelAssociatesClassification : IfcRelAssociates
    {
        public IfcClassificationNotationSelect RelatingClassification { get; set; }
    }
    public partial class IfcRelAssociatesConstraint : IfcRelAssociates
    {
        public IfcLabel Intent { get; set; }
        public IfcConstraint RelatingConstraint { get; set; }
    }
    public partial class IfcRelAssociatesDocument : IfcRelAssociates
    {
        public IfcDocumentSelect RelatingDocument { get; set; }
    }
    public partial class IfcRelAssociatesLibrary : IfcRelAssociates
    {
        public IfcLibrarySelect RelatingLibrary { get; set; }
    }
    public partial class IfcRelAssociatesMaterial : IfcRelAssociates
    {
        public IfcMaterialSelect RelatingMaterial { get; set; }
    }
    public partial class IfcRelAssociatesProfileProperties : IfcRelAssociates
    {
        public IfcProfileProperties RelatingProfileProperties { get; set; }
        public IfcShapeAspect ProfileSectionLocation { get; set; }
        public IfcOrientationSelect ProfileOrientation { get; set; }
    }
    public partial class IfcRelConnects : IfcRelationship { }
    public partial class IfcRelConnectsElements : IfcRelConnects
    {
        public IfcConnectionGeometry ConnectionGeometry { get; set; }
        public IfcElement RelatingElement { get; set; }
        public IfcElement RelatedElement { get; set; }
    }
    public partial class IfcRelConnectsPathElements : IfcRelConnectsElements
    {
        public List<INTEGER> RelatingPriorities { get; set; }
        public List<INTEGER> RelatedPriorities { get; set; }
        public IfcConnectionTypeEnum RelatedConnectionType { get; set; }
        public IfcConnectionTypeEnum RelatingConnectionType { get; set; }
    }
    public partial class IfcRelConnectsPortToElement : IfcRelConnects
    {
        public IfcPort RelatingPort { get; set; }
        public IfcElement RelatedElement { get; set; }
    }
    public partial class IfcRelConnectsPorts : IfcRelConnects
    {
        public IfcPort RelatingPort { get; set; }
        public IfcPort RelatedPort { get; set; }
        public IfcElement RealizingElement { get; set; }
    }
    public partial class IfcRelConnectsStructuralActivity : IfcRelConnects
    {
        public IfcStructuralActivityAssignmentSelect RelatingElement { get; set; }
        public IfcStructuralActivity RelatedStructuralActivity { get; set; }
    }
    public partial class IfcRelConnectsStructuralElement : IfcRelConnects
    {
        public IfcElement RelatingElement { get; set; }
        public IfcStructuralMember RelatedStructuralMember { get; set; }
    }
    public partial class IfcRelConnectsStructuralMember : IfcRelConnects
    {
        public IfcStructuralMember RelatingStructuralMember { get; set; }
        public IfcStructuralConnection RelatedStructuralConnection { get; set; }
        public IfcBoundaryCondition AppliedCondition { get; set; }
        public IfcStructuralConnectionCondition AdditionalConditions { get; set; }
        public IfcLengthMeasure SupportedLength { get; set; }
        public IfcAxis2Placement3D ConditionCoordinateSystem { get; set; }
    }
    public partial class IfcRelConnectsWithEccentricity : IfcRelConnectsStructuralMember
    {
        public IfcConnectionGeometry ConnectionConstraint { get; set; }
    }
    public partial class IfcRelConnectsWithRealizingElements : IfcRelConnectsElements
    {
        public List<IfcElement> RealizingElements { get; set; }
        public IfcLabel ConnectionType { get; set; }
    }
    public partial class IfcRelContainedInSpatialStructure : IfcRelConnects
    {
        public List<IfcProduct> RelatedElements { get; set; }
        public IfcSpatialStructureElement RelatingStructure { get; set; }
    }
    public partial class IfcRelCoversBldgElements : IfcRelConnects
    {
        public IfcElement RelatingBuildingElement { get; set; }
        public List<IfcCovering> RelatedCoverings { get; set; }
    }
    public partial class IfcRelCoversSpaces : IfcRelConnects
    {
        public IfcSpace RelatedSpace { get; set; }
        public List<IfcCovering> RelatedCoverings { get; set; }
    }
    public partial class IfcRelDecomposes : IfcRelationship
    {
        public IfcObjectDefinition RelatingObject { get; set; }
        public List<IfcObjectDefinition> RelatedObjects { get; set; }
    }
    public partial class IfcRelDefines : IfcRelationship
    {
        public List<IfcObject> RelatedObjects { get; set; }
    }
    public partial class IfcRelDefinesByProperties : IfcRelDefines
    {
        public IfcPropertySetDefinition RelatingPropertyDefinition { get; set; }
    }
    public partial class IfcRelDefinesByType : IfcRelDefines
    {
        public IfcTypeObject RelatingType { get; set; }
    }
    public partial class IfcRelFillsElement : IfcRelConnects
    {
        public IfcOpeningElement RelatingOpeningElement { get; set; }
        public IfcElement RelatedBuildingElement { get; set; }
    }
    public partial class IfcRelFlowControlElements : IfcRelConnects
    {
        public List<IfcDistributionControlElement> RelatedControlElements { get; set; }
        public IfcDistributionFlowElement RelatingFlowElement { get; set; }
    }
    public partial class IfcRelNests : IfcRelDecomposes { }
    public partial class IfcRelOccupiesSpaces : IfcRelAssignsToActor { }
    public partial class IfcRelOverridesProperties : IfcRelDefinesByProperties
    {
        public List<IfcProperty> OverridingProperties { get; set; }
    }
    public partial class IfcRelProjectsElement : IfcRelConnects
    {
        public IfcElement RelatingElement { get; set; }
        public IfcFeatureElementAddition RelatedFeatureElement { get; set; }
    }
    public partial class IfcRelSequence : IfcRelConnects
    {
        public IfcProcess RelatingProcess { get; set; }
        public IfcProcess RelatedProcess { get; set; }
        public IfcTimeMeasure TimeLag { get; set; }
        public IfcSequenceEnum SequenceType { get; set; }
    }
    public partial class IfcRelVoidsElement : IfcRelConnects
    {
        public IfcElement RelatingBuildingElement { get; set; }
        public IfcFeatureElementSubtraction RelatedOpeningElement { get; set; }
    }
    public partial class IfcRelationship : IfcRoot { }
    public partial class IfcRepresentation : P21Instance
    {
        public IfcRepresentationContext ContextOfItems { get; set; }
        public IfcLabel RepresentationIdentifier { get; set; }
        public IfcLabel RepresentationType { get; set; }
        public List<IfcRepresentationItem> Items { get; set; }
    }
    public partial class IfcRepresentationContext : P21Instance
    {
        public IfcLabel ContextIdentifier { get; set; }
        public IfcLabel ContextType { get; set; }
    }
    public partial class IfcRepresentationItem : P21Instance { }
    public partial class IfcRepresentationMap : P21Instance
    {
        public IfcAxis2Placement MappingOrigin { get; set; }
        public IfcRepresentation MappedRepresentation { get; set; }
    }
    public partial class IfcResource : IfcObject { }
    public partial class IfcRevolvedAreaSolid : IfcSweptAreaSolid
    {
        public IfcAxis1Placement Axis { get; set; }
        public IfcPlaneAngleMeasure Angle { get; set; }
    }
    public sealed partial class IfcRibPlateDirectionEnum : BaseType
    {
        private readonly string ename;
        private IfcRibPlateDirectionEnum(string name) { ename = name; }
        public static readonly IfcRibPlateDirectionEnum DIRECTION_X = new IfcRibPlateDirectionEnum("DIRECTION_X");
        public static readonly IfcRibPlateDirectionEnum DIRECTION_Y = new IfcRibPlateDirectionEnum("DIRECTION_Y");
        public override string ToString() => ename;
    }
    public partial class IfcRibPlateProfileProperties : IfcProfileProperties
    {
        public IfcPositiveLengthMeasure Thickness { get; set; }
        public IfcPositiveLengthMeasure RibHeight { get; set; }
        public IfcPositiveLengthMeasure RibWidth { get; set; }
        public IfcPositiveLengthMeasure RibSpacing { get; set; }
        public IfcRibPlateDirectionEnum Direction { get; set; }
    }
    public partial class IfcRightCircularCone : IfcCsgPrimitive3D
    {
        public IfcPositiveLengthMeasure Height { get; set; }
        public IfcPositiveLengthMeasure BottomRadius { get; set; }
    }
    public partial class IfcRightCircularCylinder : IfcCsgPrimitive3D
    {
        public IfcPositiveLengthMeasure Height { get; set; }
        public IfcPositiveLengthMeasure Radius { get; set; }
    }
    public sealed partial class IfcRoleEnum : BaseType
    {
        private readonly string ename;
        private IfcRoleEnum(string name) { ename = name; }
        public static readonly IfcRoleEnum SUPPLIER = new IfcRoleEnum("SUPPLIER");
        public static readonly IfcRoleEnum MANUFACTURER = new IfcRoleEnum("MANUFACTURER");
        public static readonly IfcRoleEnum CONTRACTOR = new IfcRoleEnum("CONTRACTOR");
        public static readonly IfcRoleEnum SUBCONTRACTOR = new IfcRoleEnum("SUBCONTRACTOR");
        public static readonly IfcRoleEnum ARCHITECT = new IfcRoleEnum("ARCHITECT");
        public static readonly IfcRoleEnum STRUCTURALENGINEER = new IfcRoleEnum("STRUCTURALENGINEER");
        public static readonly IfcRoleEnum COSTENGINEER = new IfcRoleEnum("COSTENGINEER");
        public static readonly IfcRoleEnum CLIENT = new IfcRoleEnum("CLIENT");
        public static readonly IfcRoleEnum BUILDINGOWNER = new IfcRoleEnum("BUILDINGOWNER");
        public static readonly IfcRoleEnum BUILDINGOPERATOR = new IfcRoleEnum("BUILDINGOPERATOR");
        public static readonly IfcRoleEnum MECHANICALENGINEER = new IfcRoleEnum("MECHANICALENGINEER");
        public static readonly IfcRoleEnum ELECTRICALENGINEER = new IfcRoleEnum("ELECTRICALENGINEER");
        public static readonly IfcRoleEnum PROJECTMANAGER = new IfcRoleEnum("PROJECTMANAGER");
        public static readonly IfcRoleEnum FACILITIESMANAGER = new IfcRoleEnum("FACILITIESMANAGER");
        public static readonly IfcRoleEnum CIVILENGINEER = new IfcRoleEnum("CIVILENGINEER");
        public static readonly IfcRoleEnum COMISSIONINGENGINEER = new IfcRoleEnum("COMISSIONINGENGINEER");
        public static readonly IfcRoleEnum ENGINEER = new IfcRoleEnum("ENGINEER");
        public static readonly IfcRoleEnum OWNER = new IfcRoleEnum("OWNER");
        public static readonly IfcRoleEnum CONSULTANT = new IfcRoleEnum("CONSULTANT");
        public static readonly IfcRoleEnum CONSTRUCTIONMANAGER = new IfcRoleEnum("CONSTRUCTIONMANAGER");
        public static readonly IfcRoleEnum FIELDCONSTRUCTIONMANAGER = new IfcRoleEnum("FIELDCONSTRUCTIONMANAGER");
        public static readonly IfcRoleEnum RESELLER = new IfcRoleEnum("RESELLER");
        public static readonly IfcRoleEnum USERDEFINED = new IfcRoleEnum("USERDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcRoof : IfcBuildingElement
    {
        public IfcRoofTypeEnum ShapeType { get; set; }
    }
    public sealed partial class IfcRoofTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcRoofTypeEnum(string name) { ename = name; }
        public static readonly IfcRoofTypeEnum FLAT_ROOF = new IfcRoofTypeEnum("FLAT_ROOF");
        public static readonly IfcRoofTypeEnum SHED_ROOF = new IfcRoofTypeEnum("SHED_ROOF");
        public static readonly IfcRoofTypeEnum GABLE_ROOF = new IfcRoofTypeEnum("GABLE_ROOF");
        public static readonly IfcRoofTypeEnum HIP_ROOF = new IfcRoofTypeEnum("HIP_ROOF");
        public static readonly IfcRoofTypeEnum HIPPED_GABLE_ROOF = new IfcRoofTypeEnum("HIPPED_GABLE_ROOF");
        public static readonly IfcRoofTypeEnum GAMBREL_ROOF = new IfcRoofTypeEnum("GAMBREL_ROOF");
        public static readonly IfcRoofTypeEnum MANSARD_ROOF = new IfcRoofTypeEnum("MANSARD_ROOF");
        public static readonly IfcRoofTypeEnum BARREL_ROOF = new IfcRoofTypeEnum("BARREL_ROOF");
        public static readonly IfcRoofTypeEnum RAINBOW_ROOF = new IfcRoofTypeEnum("RAINBOW_ROOF");
        public static readonly IfcRoofTypeEnum BUTTERFLY_ROOF = new IfcRoofTypeEnum("BUTTERFLY_ROOF");
        public static readonly IfcRoofTypeEnum PAVILION_ROOF = new IfcRoofTypeEnum("PAVILION_ROOF");
        public static readonly IfcRoofTypeEnum DOME_ROOF = new IfcRoofTypeEnum("DOME_ROOF");
        public static readonly IfcRoofTypeEnum FREEFORM = new IfcRoofTypeEnum("FREEFORM");
        public static readonly IfcRoofTypeEnum NOTDEFINED = new IfcRoofTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcRoot : P21Instance
    {
        /// <summary>
        /// The IFC2X3 schema gives IfcRoot a second attribute, OwnerHistory, between GlobalId and
        /// Name. This stub declares no such property, so no entity built on it can carry one.
        /// </summary>
        public IfcGloballyUniqueId GlobalId { get; set; }
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
    }
    public partial class IfcRotationalStiffnessMeasure : REAL { public IfcRotationalStiffnessMeasure() { } public IfcRotationalStiffnessMeasure(double value) : base(value) { } }
    public partial class IfcRoundedEdgeFeature : IfcEdgeFeature
    {
        public IfcPositiveLengthMeasure Radius { get; set; }
    }
    public partial class IfcRoundedRectangleProfileDef : IfcRectangleProfileDef
    {
        public IfcPositiveLengthMeasure RoundingRadius { get; set; }
    }
    public sealed partial class IfcSIPrefix : BaseType
    {
        private readonly string ename;
        private IfcSIPrefix(string name) { ename = name; }
        public static readonly IfcSIPrefix EXA = new IfcSIPrefix("EXA");
        public static readonly IfcSIPrefix PETA = new IfcSIPrefix("PETA");
        public static readonly IfcSIPrefix TERA = new IfcSIPrefix("TERA");
        public static readonly IfcSIPrefix GIGA = new IfcSIPrefix("GIGA");
        public static readonly IfcSIPrefix MEGA = new IfcSIPrefix("MEGA");
        public static readonly IfcSIPrefix KILO = new IfcSIPrefix("KILO");
        public static readonly IfcSIPrefix HECTO = new IfcSIPrefix("HECTO");
        public static readonly IfcSIPrefix DECA = new IfcSIPrefix("DECA");
        public static readonly IfcSIPrefix DECI = new IfcSIPrefix("DECI");
        public static readonly IfcSIPrefix CENTI = new IfcSIPrefix("CENTI");
        public static readonly IfcSIPrefix MILLI = new IfcSIPrefix("MILLI");
        public static readonly IfcSIPrefix MICRO = new IfcSIPrefix("MICRO");
        public static readonly IfcSIPrefix NANO = new IfcSIPrefix("NANO");
        public static readonly IfcSIPrefix PICO = new IfcSIPrefix("PICO");
        public static readonly IfcSIPrefix FEMTO = new IfcSIPrefix("FEMTO");
        public static readonly IfcSIPrefix ATTO = new IfcSIPrefix("ATTO");
        public override string ToString() => ename;
    }
    public partial class IfcSIUnit : IfcNamedUnit
    {
        /// <summary>
        /// In the IFC2X3 schema, an SI unit's inherited Dimensions is derived from its Name and
        /// written as *. This stub keeps Dimensions as the plain settable property from
        /// IfcNamedUnit, and nothing fills it from Name.
        /// </summary>
        public IfcSIPrefix Prefix { get; set; }
        public IfcSIUnitName Name { get; set; }
    }
    public sealed partial class IfcSIUnitName : BaseType
    {
        private readonly string ename;
        private IfcSIUnitName(string name) { ename = name; }
        public static readonly IfcSIUnitName AMPERE = new IfcSIUnitName("AMPERE");
        public static readonly IfcSIUnitName BECQUEREL = new IfcSIUnitName("BECQUEREL");
        public static readonly IfcSIUnitName CANDELA = new IfcSIUnitName("CANDELA");
        public static readonly IfcSIUnitName COULOMB = new IfcSIUnitName("COULOMB");
        public static readonly IfcSIUnitName CUBIC_METRE = new IfcSIUnitName("CUBIC_METRE");
        public static readonly IfcSIUnitName DEGREE_CELSIUS = new IfcSIUnitName("DEGREE_CELSIUS");
        public static readonly IfcSIUnitName FARAD = new IfcSIUnitName("FARAD");
        public static readonly IfcSIUnitName GRAM = new IfcSIUnitName("GRAM");
        public static readonly IfcSIUnitName GRAY = new IfcSIUnitName("GRAY");
        public static readonly IfcSIUnitName HENRY = new IfcSIUnitName("HENRY");
        public static readonly IfcSIUnitName HERTZ = new IfcSIUnitName("HERTZ");
        public static readonly IfcSIUnitName JOULE = new IfcSIUnitName("JOULE");
        public static readonly IfcSIUnitName KELVIN = new IfcSIUnitName("KELVIN");
        public static readonly IfcSIUnitName LUMEN = new IfcSIUnitName("LUMEN");
        public static readonly IfcSIUnitName LUX = new IfcSIUnitName("LUX");
        public static readonly IfcSIUnitName METRE = new IfcSIUnitName("METRE");
        public static readonly IfcSIUnitName MOLE = new IfcSIUnitName("MOLE");
        public static readonly IfcSIUnitName NEWTON = new IfcSIUnitName("NEWTON");
        public static readonly IfcSIUnitName OHM = new IfcSIUnitName("OHM");
        public static readonly IfcSIUnitName PASCAL = new IfcSIUnitName("PASCAL");
        public static readonly IfcSIUnitName RADIAN = new IfcSIUnitName("RADIAN");
        public static readonly IfcSIUnitName SECOND = new IfcSIUnitName("SECOND");
        public static readonly IfcSIUnitName SIEMENS = new IfcSIUnitName("SIEMENS");
        public static readonly IfcSIUnitName SIEVERT = new IfcSIUnitName("SIEVERT");
        public static readonly IfcSIUnitName SQUARE_METRE = new IfcSIUnitName("SQUARE_METRE");
        public static readonly IfcSIUnitName STERADIAN = new IfcSIUnitName("STERADIAN");
        public static readonly IfcSIUnitName TESLA = new IfcSIUnitName("TESLA");
        public static readonly IfcSIUnitName VOLT = new IfcSIUnitName("VOLT");
        public static readonly IfcSIUnitName WATT = new IfcSIUnitName("WATT");
        public static readonly IfcSIUnitName WEBER = new IfcSIUnitName("WEBER");
        public override string ToString() => ename;
    }
    public partial class IfcScheduleTimeControl : IfcControl
    {
        public IfcDateTimeSelect ActualStart { get; set; }
        public IfcDateTimeSelect EarlyStart { get; set; }
        public IfcDateTimeSelect LateStart { get; set; }
        public IfcDateTimeSelect ScheduleStart { get; set; }
        public IfcDateTimeSelect ActualFinish { get; set; }
        public IfcDateTimeSelect EarlyFinish { get; set; }
        public IfcDateTimeSelect LateFinish { get; set; }
        public IfcDateTimeSelect ScheduleFinish { get; set; }
        public IfcTimeMeasure ScheduleDuration { get; set; }
        public IfcTimeMeasure ActualDuration { get; set; }
        public IfcTimeMeasure RemainingTime { get; set; }
        public IfcTimeMeasure FreeFloat { get; set; }
        public IfcTimeMeasure TotalFloat { get; set; }
        public BOOLEAN IsCritical { get; set; }
        public IfcDateTimeSelect StatusTime { get; set; }
        public IfcTimeMeasure StartFloat { get; set; }
        public IfcTimeMeasure FinishFloat { get; set; }
        public IfcPositiveRatioMeasure Completion { get; set; }
    }
    public partial class IfcSecondInMinute : REAL { public IfcSecondInMinute() { } public IfcSecondInMinute(double value) : base(value) { } }
    public partial class IfcSectionModulusMeasure : REAL { public IfcSectionModulusMeasure() { } public IfcSectionModulusMeasure(double value) : base(value) { } }
    public partial class IfcSectionedSpine : IfcGeometricRepresentationItem
    {
        public IfcCompositeCurve SpineCurve { get; set; }
        public List<IfcProfileDef> CrossSections { get; set; }
        public List<IfcAxis2Placement3D> CrossSectionPositions { get; set; }
    }
    public sealed partial class IfcSequenceEnum : BaseType
    {
        private readonly string ename;
        private IfcSequenceEnum(string name) { ename = name; }
        public static readonly IfcSequenceEnum START_START = new IfcSequenceEnum("START_START");
        public static readonly IfcSequenceEnum START_FINISH = new IfcSequenceEnum("START_FINISH");
        public static readonly IfcSequenceEnum FINISH_START = new IfcSequenceEnum("FINISH_START");
        public static readonly IfcSequenceEnum FINISH_FINISH = new IfcSequenceEnum("FINISH_FINISH");
        public static readonly IfcSequenceEnum NOTDEFINED = new IfcSequenceEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcShapeAspect : P21Instance
    {
        public List<IfcShapeModel> ShapeRepresentations { get; set; }
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public LOGICAL ProductDefinitional { get; set; }
        public IfcProductDefinitionShape PartOfProductDefinitionShape { get; set; }
    }
    public partial class IfcShapeModel : IfcRepresentation { }
    public partial class IfcShapeRepresentation : IfcShapeModel { }
    public partial class IfcShell : SelectType { public IfcShell() { } public IfcShell(object value) : base(value) { } }
    public partial class IfcShellBasedSurfaceModel : IfcGeometricRepresentationItem
    {
        public List<IfcShell> SbsmBoundary { get; set; }
    }
    public partial class IfcSimpleProperty : IfcProperty { }
    public partial class IfcSimpleValue : SelectType { public IfcSimpleValue() { } public IfcSimpleValue(object value) : base(value) { } }
    public partial class IfcSite : IfcSpatialStructureElement { }
    public partial class IfcSizeSelect : SelectType { public IfcSizeSelect() { } public IfcSizeSelect(object value) : base(value) { } }
    public partial class IfcSlab : IfcBuildingElement
    {
        public IfcSlabTypeEnum PredefinedType { get; set; }
    }
    public sealed partial class IfcSlabTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcSlabTypeEnum(string name) { ename = name; }
        public static readonly IfcSlabTypeEnum FLOOR = new IfcSlabTypeEnum("FLOOR");
        public static readonly IfcSlabTypeEnum ROOF = new IfcSlabTypeEnum("ROOF");
        public static readonly IfcSlabTypeEnum LANDING = new IfcSlabTypeEnum("LANDING");
        public static readonly IfcSlabTypeEnum BASESLAB = new IfcSlabTypeEnum("BASESLAB");
        public static readonly IfcSlabTypeEnum USERDEFINED = new IfcSlabTypeEnum("USERDEFINED");
        public static readonly IfcSlabTypeEnum NOTDEFINED = new IfcSlabTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcSlippageConnectionCondition : IfcStructuralConnectionCondition
    {
        public IfcLengthMeasure SlippageX { get; set; }
        public IfcLengthMeasure SlippageY { get; set; }
        public IfcLengthMeasure SlippageZ { get; set; }
    }
    public partial class IfcSolidModel : IfcGeometricRepresentationItem { }
    public partial class IfcSpace : IfcSpatialStructureElement { }
    public partial class IfcSpatialStructureElement : IfcProduct
    {
        /// <summary>
        /// The subclasses IfcBuilding, IfcSite and IfcSpace add no properties in this stub. The
        /// IFC2X3 schema gives each its own attributes: IfcBuilding has ElevationOfRefHeight,
        /// ElevationOfTerrain and BuildingAddress; IfcSite has RefLatitude, RefLongitude,
        /// RefElevation, LandTitleNumber and SiteAddress; IfcSpace has InteriorOrExteriorSpace and
        /// ElevationWithFlooring.
        /// </summary>
        public IfcLabel LongName { get; set; }
        public IfcElementCompositionEnum CompositionType { get; set; }
    }
    public partial class IfcSpecularHighlightSelect : SelectType { public IfcSpecularHighlightSelect() { } public IfcSpecularHighlightSelect(object value) : base(value) { } }
    public partial class IfcSphere : IfcCsgPrimitive3D
    {
        public IfcPositiveLengthMeasure Radius { get; set; }
    }
    public partial class IfcStair : IfcBuildingElement
    {
        public IfcStairTypeEnum ShapeType { get; set; }
    }
    public partial class IfcStairFlight : IfcBuildingElement
    {
        public REAL NumberOfRiser { get; set; }
        public REAL NumberOfTreads { get; set; }
        public IfcPositiveLengthMeasure RiserHeight { get; set; }
        public IfcPositiveLengthMeasure TreadLength { get; set; }
    }
    public sealed partial class IfcStairTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcStairTypeEnum(string name) { ename = name; }
        public static readonly IfcStairTypeEnum STRAIGHT_RUN_STAIR = new IfcStairTypeEnum("STRAIGHT_RUN_STAIR");
        public static readonly IfcStairTypeEnum TWO_STRAIGHT_RUN_STAIR = new IfcStairTypeEnum("TWO_STRAIGHT_RUN_STAIR");
        public static readonly IfcStairTypeEnum QUARTER_WINDING_STAIR = new IfcStairTypeEnum("QUARTER_WINDING_STAIR");
        public static readonly IfcStairTypeEnum QUARTER_TURN_STAIR = new IfcStairTypeEnum("QUARTER_TURN_STAIR");
        public static readonly IfcStairTypeEnum HALF_WINDING_STAIR = new IfcStairTypeEnum("HALF_WINDING_STAIR");
        public static readonly IfcStairTypeEnum HALF_TURN_STAIR = new IfcStairTypeEnum("HALF_TURN_STAIR");
        public static readonly IfcStairTypeEnum TWO_QUARTER_WINDING_STAIR = new IfcStairTypeEnum("TWO_QUARTER_WINDING_STAIR");
        public static readonly IfcStairTypeEnum TWO_QUARTER_TURN_STAIR = new IfcStairTypeEnum("TWO_QUARTER_TURN_STAIR");
        public static readonly IfcStairTypeEnum THREE_QUARTER_WINDING_STAIR = new IfcStairTypeEnum("THREE_QUARTER_WINDING_STAIR");
        public static readonly IfcStairTypeEnum THREE_QUARTER_TURN_STAIR = new IfcStairTypeEnum("THREE_QUARTER_TURN_STAIR");
        public static readonly IfcStairTypeEnum SPIRAL_STAIR = new IfcStairTypeEnum("SPIRAL_STAIR");
        public static readonly IfcStairTypeEnum DOUBLE_RETURN_STAIR = new IfcStairTypeEnum("DOUBLE_RETURN_STAIR");
        public static readonly IfcStairTypeEnum CURVED_RUN_STAIR = new IfcStairTypeEnum("CURVED_RUN_STAIR");
        public static readonly IfcStairTypeEnum TWO_CURVED_RUN_STAIR = new IfcStairTypeEnum("TWO_CURVED_RUN_STAIR");
        public static readonly IfcStairTypeEnum USERDEFINED = new IfcStairTypeEnum("USERDEFINED");
        public static readonly IfcStairTypeEnum NOTDEFINED = new IfcStairTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcStructuralAction : IfcStructuralActivity
    {
        public BOOLEAN DestabilizingLoad { get; set; }
        public IfcStructuralReaction CausedBy { get; set; }
    }
    public partial class IfcStructuralActivity : IfcProduct
    {
        public IfcStructuralLoad AppliedLoad { get; set; }
        public IfcGlobalOrLocalEnum GlobalOrLocal { get; set; }
    }
    public partial class IfcStructuralActivityAssignmentSelect : SelectType { public IfcStructuralActivityAssignmentSelect() { } public IfcStructuralActivityAssignmentSelect(object value) : base(value) { } }
    public partial class IfcStructuralConnection : IfcStructuralItem
    {
        public IfcBoundaryCondition AppliedCondition { get; set; }
    }
    public partial class IfcStructuralConnectionCondition : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcStructuralCurveConnection : IfcStructuralConnection { }
    public partial class IfcStructuralCurveMember : IfcStructuralMember
    {
        public IfcStructuralCurveTypeEnum PredefinedType { get; set; }
    }
    public partial class IfcStructuralCurveMemberVarying : IfcStructuralCurveMember { }
    public sealed partial class IfcStructuralCurveTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcStructuralCurveTypeEnum(string name) { ename = name; }
        public static readonly IfcStructuralCurveTypeEnum RIGID_JOINED_MEMBER = new IfcStructuralCurveTypeEnum("RIGID_JOINED_MEMBER");
        public static readonly IfcStructuralCurveTypeEnum PIN_JOINED_MEMBER = new IfcStructuralCurveTypeEnum("PIN_JOINED_MEMBER");
        public static readonly IfcStructuralCurveTypeEnum CABLE = new IfcStructuralCurveTypeEnum("CABLE");
        public static readonly IfcStructuralCurveTypeEnum TENSION_MEMBER = new IfcStructuralCurveTypeEnum("TENSION_MEMBER");
        public static readonly IfcStructuralCurveTypeEnum COMPRESSION_MEMBER = new IfcStructuralCurveTypeEnum("COMPRESSION_MEMBER");
        public static readonly IfcStructuralCurveTypeEnum USERDEFINED = new IfcStructuralCurveTypeEnum("USERDEFINED");
        public static readonly IfcStructuralCurveTypeEnum NOTDEFINED = new IfcStructuralCurveTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcStructuralItem : IfcProduct { }
    public partial class IfcStructuralLinearAction : IfcStructuralAction
    {
        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue { get; set; }
    }
    public partial class IfcStructuralLinearActionVarying : IfcStructuralLinearAction
    {
        public IfcShapeAspect VaryingAppliedLoadLocation { get; set; }
        public List<IfcStructuralLoad> SubsequentAppliedLoads { get; set; }
    }
    public partial class IfcStructuralLoad : P21Instance
    {
        public IfcLabel Name { get; set; }
    }
    public partial class IfcStructuralLoadLinearForce : IfcStructuralLoadStatic
    {
        public IfcLinearForceMeasure LinearForceX { get; set; }
        public IfcLinearForceMeasure LinearForceY { get; set; }
        public IfcLinearForceMeasure LinearForceZ { get; set; }
        public IfcLinearMomentMeasure LinearMomentX { get; set; }
        public IfcLinearMomentMeasure LinearMomentY { get; set; }
        public IfcLinearMomentMeasure LinearMomentZ { get; set; }
    }
    public partial class IfcStructuralLoadPlanarForce : IfcStructuralLoadStatic
    {
        public IfcPlanarForceMeasure PlanarForceX { get; set; }
        public IfcPlanarForceMeasure PlanarForceY { get; set; }
        public IfcPlanarForceMeasure PlanarForceZ { get; set; }
    }
    public partial class IfcStructuralLoadSingleDisplacement : IfcStructuralLoadStatic
    {
        public IfcLengthMeasure DisplacementX { get; set; }
        public IfcLengthMeasure DisplacementY { get; set; }
        public IfcLengthMeasure DisplacementZ { get; set; }
        public IfcPlaneAngleMeasure RotationalDisplacementRX { get; set; }
        public IfcPlaneAngleMeasure RotationalDisplacementRY { get; set; }
        public IfcPlaneAngleMeasure RotationalDisplacementRZ { get; set; }
    }
    public partial class IfcStructuralLoadSingleDisplacementDistortion : IfcStructuralLoadSingleDisplacement
    {
        public IfcCurvatureMeasure Distortion { get; set; }
    }
    public partial class IfcStructuralLoadSingleForce : IfcStructuralLoadStatic
    {
        public IfcForceMeasure ForceX { get; set; }
        public IfcForceMeasure ForceY { get; set; }
        public IfcForceMeasure ForceZ { get; set; }
        public IfcTorqueMeasure MomentX { get; set; }
        public IfcTorqueMeasure MomentY { get; set; }
        public IfcTorqueMeasure MomentZ { get; set; }
    }
    public partial class IfcStructuralLoadSingleForceWarping : IfcStructuralLoadSingleForce
    {
        public IfcWarpingMomentMeasure WarpingMoment { get; set; }
    }
    public partial class IfcStructuralLoadStatic : IfcStructuralLoad { }
    public partial class IfcStructuralLoadTemperature : IfcStructuralLoadStatic
    {
        public IfcThermodynamicTemperatureMeasure DeltaT_Constant { get; set; }
        public IfcThermodynamicTemperatureMeasure DeltaT_Y { get; set; }
        public IfcThermodynamicTemperatureMeasure DeltaT_Z { get; set; }
    }
    public partial class IfcStructuralMember : IfcStructuralItem { }
    public partial class IfcStructuralPlanarAction : IfcStructuralAction
    {
        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue { get; set; }
    }
    public partial class IfcStructuralPlanarActionVarying : IfcStructuralPlanarAction
    {
        public IfcShapeAspect VaryingAppliedLoadLocation { get; set; }
        public List<IfcStructuralLoad> SubsequentAppliedLoads { get; set; }
    }
    public partial class IfcStructuralPointAction : IfcStructuralAction { }
    public partial class IfcStructuralPointConnection : IfcStructuralConnection { }
    public partial class IfcStructuralPointReaction : IfcStructuralReaction { }
    public partial class IfcStructuralProfileProperties : IfcGeneralProfileProperties
    {
        public IfcMomentOfInertiaMeasure TorsionalConstantX { get; set; }
        public IfcMomentOfInertiaMeasure MomentOfInertiaYZ { get; set; }
        public IfcMomentOfInertiaMeasure MomentOfInertiaY { get; set; }
        public IfcMomentOfInertiaMeasure MomentOfInertiaZ { get; set; }
        public IfcWarpingConstantMeasure WarpingConstant { get; set; }
        public IfcLengthMeasure ShearCentreZ { get; set; }
        public IfcLengthMeasure ShearCentreY { get; set; }
        public IfcAreaMeasure ShearDeformationAreaZ { get; set; }
        public IfcAreaMeasure ShearDeformationAreaY { get; set; }
        public IfcSectionModulusMeasure MaximumSectionModulusY { get; set; }
        public IfcSectionModulusMeasure MinimumSectionModulusY { get; set; }
        public IfcSectionModulusMeasure MaximumSectionModulusZ { get; set; }
        public IfcSectionModulusMeasure MinimumSectionModulusZ { get; set; }
        public IfcSectionModulusMeasure TorsionalSectionModulus { get; set; }
        public IfcLengthMeasure CentreOfGravityInX { get; set; }
        public IfcLengthMeasure CentreOfGravityInY { get; set; }
    }
    public partial class IfcStructuralReaction : IfcStructuralActivity { }
    public partial class IfcStructuralSteelProfileProperties : IfcStructuralProfileProperties
    {
        public IfcAreaMeasure ShearAreaZ { get; set; }
        public IfcAreaMeasure ShearAreaY { get; set; }
        public IfcPositiveRatioMeasure PlasticShapeFactorY { get; set; }
        public IfcPositiveRatioMeasure PlasticShapeFactorZ { get; set; }
    }
    public partial class IfcStructuralSurfaceConnection : IfcStructuralConnection { }
    public partial class IfcStructuralSurfaceMember : IfcStructuralMember
    {
        public IfcStructuralSurfaceTypeEnum PredefinedType { get; set; }
        public IfcPositiveLengthMeasure Thickness { get; set; }
    }
    public partial class IfcStructuralSurfaceMemberVarying : IfcStructuralSurfaceMember
    {
        public List<IfcPositiveLengthMeasure> SubsequentThickness { get; set; }
        public IfcShapeAspect VaryingThicknessLocation { get; set; }
    }
    public sealed partial class IfcStructuralSurfaceTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcStructuralSurfaceTypeEnum(string name) { ename = name; }
        public static readonly IfcStructuralSurfaceTypeEnum BENDING_ELEMENT = new IfcStructuralSurfaceTypeEnum("BENDING_ELEMENT");
        public static readonly IfcStructuralSurfaceTypeEnum MEMBRANE_ELEMENT = new IfcStructuralSurfaceTypeEnum("MEMBRANE_ELEMENT");
        public static readonly IfcStructuralSurfaceTypeEnum SHELL = new IfcStructuralSurfaceTypeEnum("SHELL");
        public static readonly IfcStructuralSurfaceTypeEnum USERDEFINED = new IfcStructuralSurfaceTypeEnum("USERDEFINED");
        public static readonly IfcStructuralSurfaceTypeEnum NOTDEFINED = new IfcStructuralSurfaceTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcStructuredDimensionCallout : IfcDraughtingCallout { }
    public partial class IfcStyleModel : IfcRepresentation { }
    public partial class IfcStyledItem : IfcRepresentationItem
    {
        public IfcRepresentationItem Item { get; set; }
        public List<IfcPresentationStyleAssignment> Styles { get; set; }
        public IfcLabel Name { get; set; }
    }
    public partial class IfcStyledRepresentation : IfcStyleModel { }
    public partial class IfcSubedge : IfcEdge
    {
        public IfcEdge ParentEdge { get; set; }
    }
    public partial class IfcSurface : IfcGeometricRepresentationItem { }
    public partial class IfcSurfaceCurveSweptAreaSolid : IfcSweptAreaSolid
    {
        public IfcCurve Directrix { get; set; }
        public IfcParameterValue StartParam { get; set; }
        public IfcParameterValue EndParam { get; set; }
        public IfcSurface ReferenceSurface { get; set; }
    }
    public partial class IfcSurfaceOfLinearExtrusion : IfcSweptSurface
    {
        public IfcDirection ExtrudedDirection { get; set; }
        public IfcLengthMeasure Depth { get; set; }
    }
    public partial class IfcSurfaceOfRevolution : IfcSweptSurface
    {
        public IfcAxis1Placement AxisPosition { get; set; }
    }
    public partial class IfcSurfaceOrFaceSurface : SelectType { public IfcSurfaceOrFaceSurface() { } public IfcSurfaceOrFaceSurface(object value) : base(value) { } }
    public sealed partial class IfcSurfaceSide : BaseType
    {
        private readonly string ename;
        private IfcSurfaceSide(string name) { ename = name; }
        public static readonly IfcSurfaceSide POSITIVE = new IfcSurfaceSide("POSITIVE");
        public static readonly IfcSurfaceSide NEGATIVE = new IfcSurfaceSide("NEGATIVE");
        public static readonly IfcSurfaceSide BOTH = new IfcSurfaceSide("BOTH");
        public override string ToString() => ename;
    }
    public partial class IfcSurfaceStyle : IfcPresentationStyle
    {
        public IfcSurfaceSide Side { get; set; }
        public List<IfcSurfaceStyleElementSelect> Styles { get; set; }
    }
    public partial class IfcSurfaceStyleElementSelect : SelectType { public IfcSurfaceStyleElementSelect() { } public IfcSurfaceStyleElementSelect(object value) : base(value) { } }
    public partial class IfcSurfaceStyleLighting : P21Instance
    {
        public IfcColourRgb DiffuseTransmissionColour { get; set; }
        public IfcColourRgb DiffuseReflectionColour { get; set; }
        public IfcColourRgb TransmissionColour { get; set; }
        public IfcColourRgb ReflectanceColour { get; set; }
    }
    public partial class IfcSurfaceStyleRefraction : P21Instance
    {
        public IfcReal RefractionIndex { get; set; }
        public IfcReal DispersionFactor { get; set; }
    }
    public partial class IfcSurfaceStyleRendering : IfcSurfaceStyleShading
    {
        public IfcNormalisedRatioMeasure Transparency { get; set; }
        public IfcColourOrFactor DiffuseColour { get; set; }
        public IfcColourOrFactor TransmissionColour { get; set; }
        public IfcColourOrFactor DiffuseTransmissionColour { get; set; }
        public IfcColourOrFactor ReflectionColour { get; set; }
        public IfcColourOrFactor SpecularColour { get; set; }
        public IfcSpecularHighlightSelect SpecularHighlight { get; set; }
        public IfcReflectanceMethodEnum ReflectanceMethod { get; set; }
    }
    public partial class IfcSurfaceStyleShading : P21Instance
    {
        public IfcColourRgb SurfaceColour { get; set; }
    }
    public partial class IfcSurfaceStyleWithTextures : P21Instance
    {
        public List<IfcSurfaceTexture> Textures { get; set; }
    }
    public partial class IfcSurfaceTexture : P21Instance
    {
        public BOOLEAN RepeatS { get; set; }
        public BOOLEAN RepeatT { get; set; }
        public IfcSurfaceTextureEnum TextureType { get; set; }
        public IfcCartesianTransformationOperator2D TextureTransform { get; set; }
    }
    public sealed partial class IfcSurfaceTextureEnum : BaseType
    {
        private readonly string ename;
        private IfcSurfaceTextureEnum(string name) { ename = name; }
        public static readonly IfcSurfaceTextureEnum BUMP = new IfcSurfaceTextureEnum("BUMP");
        public static readonly IfcSurfaceTextureEnum OPACITY = new IfcSurfaceTextureEnum("OPACITY");
        public static readonly IfcSurfaceTextureEnum REFLECTION = new IfcSurfaceTextureEnum("REFLECTION");
        public static readonly IfcSurfaceTextureEnum SELFILLUMINATION = new IfcSurfaceTextureEnum("SELFILLUMINATION");
        public static readonly IfcSurfaceTextureEnum SHININESS = new IfcSurfaceTextureEnum("SHININESS");
        public static readonly IfcSurfaceTextureEnum SPECULAR = new IfcSurfaceTextureEnum("SPECULAR");
        public static readonly IfcSurfaceTextureEnum TEXTURE = new IfcSurfaceTextureEnum("TEXTURE");
        public static readonly IfcSurfaceTextureEnum TRANSPARENCYMAP = new IfcSurfaceTextureEnum("TRANSPARENCYMAP");
        public static readonly IfcSurfaceTextureEnum NOTDEFINED = new IfcSurfaceTextureEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcSweptAreaSolid : IfcSolidModel
    {
        public IfcProfileDef SweptArea { get; set; }
        public IfcAxis2Placement3D Position { get; set; }
    }
    public partial class IfcSweptDiskSolid : IfcSolidModel
    {
        public IfcCurve Directrix { get; set; }
        public IfcPositiveLengthMeasure Radius { get; set; }
        public IfcPositiveLengthMeasure InnerRadius { get; set; }
        public IfcParameterValue StartParam { get; set; }
        public IfcParameterValue EndParam { get; set; }
    }
    public partial class IfcSweptSurface : IfcSurface
    {
        public IfcProfileDef SweptCurve { get; set; }
        public IfcAxis2Placement3D Position { get; set; }
    }
    public partial class IfcSymbolStyle : IfcPresentationStyle
    {
        public IfcSymbolStyleSelect StyleOfSymbol { get; set; }
    }
    public partial class IfcSymbolStyleSelect : SelectType { public IfcSymbolStyleSelect() { } public IfcSymbolStyleSelect(object value) : base(value) { } }
    public partial class IfcTShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }
        public IfcPositiveLengthMeasure FlangeWidth { get; set; }
        public IfcPositiveLengthMeasure WebThickness { get; set; }
        public IfcPositiveLengthMeasure FlangeThickness { get; set; }
        public IfcPositiveLengthMeasure FilletRadius { get; set; }
        public IfcPositiveLengthMeasure FlangeEdgeRadius { get; set; }
        public IfcPositiveLengthMeasure WebEdgeRadius { get; set; }
        public IfcPlaneAngleMeasure WebSlope { get; set; }
        public IfcPlaneAngleMeasure FlangeSlope { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInY { get; set; }
    }
    public partial class IfcTable : P21Instance
    {
        public STRING Name { get; set; }
        public List<IfcTableRow> Rows { get; set; }
    }
    public partial class IfcTableRow : P21Instance
    {
        public List<IfcValue> RowCells { get; set; }
        public BOOLEAN IsHeading { get; set; }
    }
    public partial class IfcTelecomAddress : IfcAddress
    {
        public List<IfcLabel> TelephoneNumbers { get; set; }
        public List<IfcLabel> FacsimileNumbers { get; set; }
        public IfcLabel PagerNumber { get; set; }
        public List<IfcLabel> ElectronicMailAddresses { get; set; }
        public IfcLabel WWWHomePageURL { get; set; }
    }
    public partial class IfcTendon : IfcReinforcingElement
    {
        public IfcTendonTypeEnum PredefinedType { get; set; }
        public IfcPositiveLengthMeasure NominalDiameter { get; set; }
        public IfcAreaMeasure CrossSectionArea { get; set; }
        public IfcForceMeasure TensionForce { get; set; }
        public IfcPressureMeasure PreStress { get; set; }
        public IfcNormalisedRatioMeasure FrictionCoefficient { get; set; }
        public IfcPositiveLengthMeasure AnchorageSlip { get; set; }
        public IfcPositiveLengthMeasure MinCurvatureRadius { get; set; }
    }
    public partial class IfcTendonAnchor : IfcReinforcingElement { }
    public sealed partial class IfcTendonTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcTendonTypeEnum(string name) { ename = name; }
        public static readonly IfcTendonTypeEnum STRAND = new IfcTendonTypeEnum("STRAND");
        public static readonly IfcTendonTypeEnum WIRE = new IfcTendonTypeEnum("WIRE");
        public static readonly IfcTendonTypeEnum BAR = new IfcTendonTypeEnum("BAR");
        public static readonly IfcTendonTypeEnum COATED = new IfcTendonTypeEnum("COATED");
        public static readonly IfcTendonTypeEnum USERDEFINED = new IfcTendonTypeEnum("USERDEFINED");
        public static readonly IfcTendonTypeEnum NOTDEFINED = new IfcTendonTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcText : STRING { public IfcText() { } public IfcText(string value) : base(value) { } }
    public partial class IfcTextAlignment : STRING { public IfcTextAlignment() { } public IfcTextAlignment(string value) : base(value) { } }
    public partial class IfcTextDecoration : STRING { public IfcTextDecoration() { } public IfcTextDecoration(string value) : base(value) { } }
    public partial class IfcTextFontName : STRING { public IfcTextFontName() { } public IfcTextFontName(string value) : base(value) { } }
    public partial class IfcTextFontSelect : SelectType { public IfcTextFontSelect() { } public IfcTextFontSelect(object value) : base(value) { } }
    public partial class IfcTextLiteral : IfcGeometricRepresentationItem
    {
        public IfcPresentableText Literal { get; set; }
        public IfcAxis2Placement Placement { get; set; }
        public IfcTextPath Path { get; set; }
    }
    public partial class IfcTextLiteralWithExtent : IfcTextLiteral
    {
        public IfcPlanarExtent Extent { get; set; }
        public IfcBoxAlignment BoxAlignment { get; set; }
    }
    public sealed partial class IfcTextPath : BaseType
    {
        private readonly string ename;
        private IfcTextPath(string name) { ename = name; }
        public static readonly IfcTextPath LEFT = new IfcTextPath("LEFT");
        public static readonly IfcTextPath RIGHT = new IfcTextPath("RIGHT");
        public static readonly IfcTextPath UP = new IfcTextPath("UP");
        public static readonly IfcTextPath DOWN = new IfcTextPath("DOWN");
        public override string ToString() => ename;
    }
    public partial class IfcTextStyle : IfcPresentationStyle
    {
        public IfcCharacterStyleSelect TextCharacterAppearance { get; set; }
        public IfcTextStyleSelect TextStyle { get; set; }
        public IfcTextFontSelect TextFontStyle { get; set; }
    }
    public partial class IfcTextStyleFontModel : IfcPreDefinedTextFont
    {
        public List<IfcTextFontName> FontFamily { get; set; }
        public IfcFontStyle FontStyle { get; set; }
        public IfcFontVariant FontVariant { get; set; }
        public IfcFontWeight FontWeight { get; set; }
        public IfcSizeSelect FontSize { get; set; }
    }
    public partial class IfcTextStyleForDefinedFont : P21Instance
    {
        public IfcColour Colour { get; set; }
        public IfcColour BackgroundColour { get; set; }
    }
    public partial class IfcTextStyleSelect : SelectType { public IfcTextStyleSelect() { } public IfcTextStyleSelect(object value) : base(value) { } }
    public partial class IfcTextStyleTextModel : P21Instance
    {
        public IfcSizeSelect TextIndent { get; set; }
        public IfcTextAlignment TextAlign { get; set; }
        public IfcTextDecoration TextDecoration { get; set; }
        public IfcSizeSelect LetterSpacing { get; set; }
        public IfcSizeSelect WordSpacing { get; set; }
        public IfcTextTransformation TextTransform { get; set; }
        public IfcSizeSelect LineHeight { get; set; }
    }
    public partial class IfcTextStyleWithBoxCharacteristics : P21Instance
    {
        public IfcPositiveLengthMeasure BoxHeight { get; set; }
        public IfcPositiveLengthMeasure BoxWidth { get; set; }
        public IfcPlaneAngleMeasure BoxSlantAngle { get; set; }
        public IfcPlaneAngleMeasure BoxRotateAngle { get; set; }
        public IfcSizeSelect CharacterSpacing { get; set; }
    }
    public partial class IfcTextTransformation : STRING { public IfcTextTransformation() { } public IfcTextTransformation(string value) : base(value) { } }
    public partial class IfcTextureCoordinate : P21Instance { }
    public partial class IfcTextureCoordinateGenerator : IfcTextureCoordinate
    {
        public IfcLabel Mode { get; set; }
        public List<IfcSimpleValue> Parameter { get; set; }
    }
    public partial class IfcTextureMap : IfcTextureCoordinate
    {
        public List<IfcVertexBasedTextureMap> TextureMaps { get; set; }
    }
    public partial class IfcTextureVertex : P21Instance
    {
        public List<IfcParameterValue> Coordinates { get; set; }
    }
    public partial class IfcThermodynamicTemperatureMeasure : REAL { public IfcThermodynamicTemperatureMeasure() { } public IfcThermodynamicTemperatureMeasure(double value) : base(value) { } }
    public partial class IfcTimeMeasure : REAL { public IfcTimeMeasure() { } public IfcTimeMeasure(double value) : base(value) { } }
    public partial class IfcTimeSeries : P21Instance
    {
        public IfcLabel Name { get; set; }
        public IfcText Description { get; set; }
        public IfcDateTimeSelect StartTime { get; set; }
        public IfcDateTimeSelect EndTime { get; set; }
        public IfcTimeSeriesDataTypeEnum TimeSeriesDataType { get; set; }
        public IfcDataOriginEnum DataOrigin { get; set; }
        public IfcLabel UserDefinedDataOrigin { get; set; }
        public IfcUnit Unit { get; set; }
    }
    public sealed partial class IfcTimeSeriesDataTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcTimeSeriesDataTypeEnum(string name) { ename = name; }
        public static readonly IfcTimeSeriesDataTypeEnum CONTINUOUS = new IfcTimeSeriesDataTypeEnum("CONTINUOUS");
        public static readonly IfcTimeSeriesDataTypeEnum DISCRETE = new IfcTimeSeriesDataTypeEnum("DISCRETE");
        public static readonly IfcTimeSeriesDataTypeEnum DISCRETEBINARY = new IfcTimeSeriesDataTypeEnum("DISCRETEBINARY");
        public static readonly IfcTimeSeriesDataTypeEnum PIECEWISEBINARY = new IfcTimeSeriesDataTypeEnum("PIECEWISEBINARY");
        public static readonly IfcTimeSeriesDataTypeEnum PIECEWISECONSTANT = new IfcTimeSeriesDataTypeEnum("PIECEWISECONSTANT");
        public static readonly IfcTimeSeriesDataTypeEnum PIECEWISECONTINUOUS = new IfcTimeSeriesDataTypeEnum("PIECEWISECONTINUOUS");
        public static readonly IfcTimeSeriesDataTypeEnum NOTDEFINED = new IfcTimeSeriesDataTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcTimeSeriesValue : P21Instance
    {
        public List<IfcValue> ListValues { get; set; }
    }
    public partial class IfcTopologicalRepresentationItem : IfcRepresentationItem { }
    public partial class IfcTopologyRepresentation : IfcShapeModel { }
    public partial class IfcTorqueMeasure : REAL { public IfcTorqueMeasure() { } public IfcTorqueMeasure(double value) : base(value) { } }
    public sealed partial class IfcTransitionCode : BaseType
    {
        private readonly string ename;
        private IfcTransitionCode(string name) { ename = name; }
        public static readonly IfcTransitionCode DISCONTINUOUS = new IfcTransitionCode("DISCONTINUOUS");
        public static readonly IfcTransitionCode CONTINUOUS = new IfcTransitionCode("CONTINUOUS");
        public static readonly IfcTransitionCode CONTSAMEGRADIENT = new IfcTransitionCode("CONTSAMEGRADIENT");
        public static readonly IfcTransitionCode CONTSAMEGRADIENTSAMECURVATURE = new IfcTransitionCode("CONTSAMEGRADIENTSAMECURVATURE");
        public override string ToString() => ename;
    }
    public partial class IfcTransportElement : IfcElement
    {
        public IfcTransportElementTypeEnum OperationType { get; set; }
        public IfcMassMeasure CapacityByWeight { get; set; }
        public IfcCountMeasure CapacityByNumber { get; set; }
    }
    public sealed partial class IfcTransportElementTypeEnum : BaseType
    {
        private readonly string ename;
        private IfcTransportElementTypeEnum(string name) { ename = name; }
        public static readonly IfcTransportElementTypeEnum ELEVATOR = new IfcTransportElementTypeEnum("ELEVATOR");
        public static readonly IfcTransportElementTypeEnum ESCALATOR = new IfcTransportElementTypeEnum("ESCALATOR");
        public static readonly IfcTransportElementTypeEnum MOVINGWALKWAY = new IfcTransportElementTypeEnum("MOVINGWALKWAY");
        public static readonly IfcTransportElementTypeEnum USERDEFINED = new IfcTransportElementTypeEnum("USERDEFINED");
        public static readonly IfcTransportElementTypeEnum NOTDEFINED = new IfcTransportElementTypeEnum("NOTDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcTrapeziumProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure BottomXDim { get; set; }
        public IfcPositiveLengthMeasure TopXDim { get; set; }
        public IfcPositiveLengthMeasure YDim { get; set; }
        public IfcLengthMeasure TopXOffset { get; set; }
    }
    public partial class IfcTrimmedCurve : IfcBoundedCurve
    {
        public IfcCurve BasisCurve { get; set; }
        public List<IfcTrimmingSelect> Trim1 { get; set; }
        public List<IfcTrimmingSelect> Trim2 { get; set; }
        public BOOLEAN SenseAgreement { get; set; }
        public IfcTrimmingPreference MasterRepresentation { get; set; }
    }
    public sealed partial class IfcTrimmingPreference : BaseType
    {
        private readonly string ename;
        private IfcTrimmingPreference(string name) { ename = name; }
        public static readonly IfcTrimmingPreference CARTESIAN = new IfcTrimmingPreference("CARTESIAN");
        public static readonly IfcTrimmingPreference PARAMETER = new IfcTrimmingPreference("PARAMETER");
        public static readonly IfcTrimmingPreference UNSPECIFIED = new IfcTrimmingPreference("UNSPECIFIED");
        public override string ToString() => ename;
    }
    public partial class IfcTrimmingSelect : SelectType { public IfcTrimmingSelect() { } public IfcTrimmingSelect(object value) : base(value) { } }
    public partial class IfcTypeObject : IfcObjectDefinition
    {
        public IfcLabel ApplicableOccurrence { get; set; }
        public List<IfcPropertySetDefinition> HasPropertySets { get; set; }
    }
    public partial class IfcTypeProduct : IfcTypeObject
    {
        public List<IfcRepresentationMap> RepresentationMaps { get; set; }
        public IfcLabel Tag { get; set; }
    }
    public partial class IfcUShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }
        public IfcPositiveLengthMeasure FlangeWidth { get; set; }
        public IfcPositiveLengthMeasure WebThickness { get; set; }
        public IfcPositiveLengthMeasure FlangeThickness { get; set; }
        public IfcPositiveLengthMeasure FilletRadius { get; set; }
        public IfcPositiveLengthMeasure EdgeRadius { get; set; }
        public IfcPlaneAngleMeasure FlangeSlope { get; set; }
        public IfcPositiveLengthMeasure CentreOfGravityInX { get; set; }
    }
    public partial class IfcUnit : SelectType { public IfcUnit() { } public IfcUnit(object value) : base(value) { } }
    public partial class IfcUnitAssignment : P21Instance
    {
        public List<IfcUnit> Units { get; set; }
    }
    public sealed partial class IfcUnitEnum : BaseType
    {
        private readonly string ename;
        private IfcUnitEnum(string name) { ename = name; }
        public static readonly IfcUnitEnum ABSORBEDDOSEUNIT = new IfcUnitEnum("ABSORBEDDOSEUNIT");
        public static readonly IfcUnitEnum AMOUNTOFSUBSTANCEUNIT = new IfcUnitEnum("AMOUNTOFSUBSTANCEUNIT");
        public static readonly IfcUnitEnum AREAUNIT = new IfcUnitEnum("AREAUNIT");
        public static readonly IfcUnitEnum DOSEEQUIVALENTUNIT = new IfcUnitEnum("DOSEEQUIVALENTUNIT");
        public static readonly IfcUnitEnum ELECTRICCAPACITANCEUNIT = new IfcUnitEnum("ELECTRICCAPACITANCEUNIT");
        public static readonly IfcUnitEnum ELECTRICCHARGEUNIT = new IfcUnitEnum("ELECTRICCHARGEUNIT");
        public static readonly IfcUnitEnum ELECTRICCONDUCTANCEUNIT = new IfcUnitEnum("ELECTRICCONDUCTANCEUNIT");
        public static readonly IfcUnitEnum ELECTRICCURRENTUNIT = new IfcUnitEnum("ELECTRICCURRENTUNIT");
        public static readonly IfcUnitEnum ELECTRICRESISTANCEUNIT = new IfcUnitEnum("ELECTRICRESISTANCEUNIT");
        public static readonly IfcUnitEnum ELECTRICVOLTAGEUNIT = new IfcUnitEnum("ELECTRICVOLTAGEUNIT");
        public static readonly IfcUnitEnum ENERGYUNIT = new IfcUnitEnum("ENERGYUNIT");
        public static readonly IfcUnitEnum FORCEUNIT = new IfcUnitEnum("FORCEUNIT");
        public static readonly IfcUnitEnum FREQUENCYUNIT = new IfcUnitEnum("FREQUENCYUNIT");
        public static readonly IfcUnitEnum ILLUMINANCEUNIT = new IfcUnitEnum("ILLUMINANCEUNIT");
        public static readonly IfcUnitEnum INDUCTANCEUNIT = new IfcUnitEnum("INDUCTANCEUNIT");
        public static readonly IfcUnitEnum LENGTHUNIT = new IfcUnitEnum("LENGTHUNIT");
        public static readonly IfcUnitEnum LUMINOUSFLUXUNIT = new IfcUnitEnum("LUMINOUSFLUXUNIT");
        public static readonly IfcUnitEnum LUMINOUSINTENSITYUNIT = new IfcUnitEnum("LUMINOUSINTENSITYUNIT");
        public static readonly IfcUnitEnum MAGNETICFLUXDENSITYUNIT = new IfcUnitEnum("MAGNETICFLUXDENSITYUNIT");
        public static readonly IfcUnitEnum MAGNETICFLUXUNIT = new IfcUnitEnum("MAGNETICFLUXUNIT");
        public static readonly IfcUnitEnum MASSUNIT = new IfcUnitEnum("MASSUNIT");
        public static readonly IfcUnitEnum PLANEANGLEUNIT = new IfcUnitEnum("PLANEANGLEUNIT");
        public static readonly IfcUnitEnum POWERUNIT = new IfcUnitEnum("POWERUNIT");
        public static readonly IfcUnitEnum PRESSUREUNIT = new IfcUnitEnum("PRESSUREUNIT");
        public static readonly IfcUnitEnum RADIOACTIVITYUNIT = new IfcUnitEnum("RADIOACTIVITYUNIT");
        public static readonly IfcUnitEnum SOLIDANGLEUNIT = new IfcUnitEnum("SOLIDANGLEUNIT");
        public static readonly IfcUnitEnum THERMODYNAMICTEMPERATUREUNIT = new IfcUnitEnum("THERMODYNAMICTEMPERATUREUNIT");
        public static readonly IfcUnitEnum TIMEUNIT = new IfcUnitEnum("TIMEUNIT");
        public static readonly IfcUnitEnum VOLUMEUNIT = new IfcUnitEnum("VOLUMEUNIT");
        public static readonly IfcUnitEnum USERDEFINED = new IfcUnitEnum("USERDEFINED");
        public override string ToString() => ename;
    }
    public partial class IfcValue : SelectType { public IfcValue() { } public IfcValue(object value) : base(value) { } }
    public partial class IfcVector : IfcGeometricRepresentationItem
    {
        public IfcDirection Orientation { get; set; }
        public IfcLengthMeasure Magnitude { get; set; }
    }
    public partial class IfcVertex : IfcTopologicalRepresentationItem { }
    public partial class IfcVertexBasedTextureMap : P21Instance
    {
        public List<IfcTextureVertex> TextureVertices { get; set; }
        public List<IfcCartesianPoint> TexturePoints { get; set; }
    }
    public partial class IfcVertexLoop : IfcLoop
    {
        public IfcVertex LoopVertex { get; set; }
    }
    public partial class IfcVertexPoint : IfcVertex
    {
        public IfcPoint VertexGeometry { get; set; }
    }
    public partial class IfcVirtualElement : IfcElement { }
    public partial class IfcVirtualGridIntersection : P21Instance
    {
        public List<IfcGridAxis> IntersectingAxes { get; set; }
        public List<IfcLengthMeasure> OffsetDistances { get; set; }
    }
    public partial class IfcVolumeMeasure : REAL { public IfcVolumeMeasure() { } public IfcVolumeMeasure(double value) : base(value) { } }
    public partial class IfcWall : IfcBuildingElement { }
    public partial class IfcWallStandardCase : IfcWall { }
    public partial class IfcWarpingConstantMeasure : REAL { public IfcWarpingConstantMeasure() { } public IfcWarpingConstantMeasure(double value) : base(value) { } }
    public partial class IfcWarpingMomentMeasure : REAL { public IfcWarpingMomentMeasure() { } public IfcWarpingMomentMeasure(double value) : base(value) { } }
    public partial class IfcWindow : IfcBuildingElement
    {
        public IfcPositiveLengthMeasure OverallHeight { get; set; }
        public IfcPositiveLengthMeasure OverallWidth { get; set; }
    }
    public partial class IfcYearNumber : INTEGER { public IfcYearNumber() { } public IfcYearNumber(int value) : base(value) { } }
    public partial class IfcZShapeProfileDef : IfcParameterizedProfileDef
    {
        public IfcPositiveLengthMeasure Depth { get; set; }
        public IfcPositiveLengthMeasure FlangeWidth { get; set; }
        public IfcPositiveLengthMeasure WebThickness { get; set; }
        public IfcPositiveLengthMeasure FlangeThickness { get; set; }
        public IfcPositiveLengthMeasure FilletRadius { get; set; }
        public IfcPositiveLengthMeasure EdgeRadius { get; set; }
    }
}
