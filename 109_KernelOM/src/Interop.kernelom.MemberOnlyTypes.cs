/*
 * Declares placeholder enums and interfaces so that member signatures elsewhere in the KernelOM
 * interop can name these types and compile. Each enum has no named members, so its underlying type
 * is int, its default value is 0, and any int can be cast into it. Each interface has no members,
 * so a reference of that type gives access only to what object exposes. None of these types
 * carries interop attributes, unlike the attributed interfaces in the bbm files.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Types named only as a member's type, with no class or shape in these sources: enums (no member
	// is named anywhere, so they are empty) and empty interfaces (not ComImport: no ID is known).

	public interface IRConcrConcrete
	{
	}

	/// <summary>
	/// With no named members, Enum.GetValues on this type returns an empty array and Enum.IsDefined
	/// is false for every value, so any check that validates arguments that way rejects everything.
	/// ToString prints the bare number.
	/// </summary>
	public enum IRConcrFootResultType
	{
	}

	/// <summary>
	/// Any class can implement this interface without providing anything, and only object members
	/// can be called through it. Adding members to it later would break every implementer that does
	/// not supply them.
	/// </summary>
	public interface IRConcrFootingLoads
	{
	}

	public interface IRConcrReinforcement
	{
	}

	public interface IRConcrSteel
	{
	}

	/// <summary>
	/// This enum and its metric counterpart below have no names, so values can only be compared or
	/// stored as raw integers, such as (IRConcr_ACI318_BarDim)3 == value, and never through a named
	/// constant.
	/// </summary>
	public enum IRConcr_ACI318_BarDim
	{
	}

	public enum IRConcr_ACI318_MetricBarDim
	{
	}

	public enum IRDimAdjoinMembNo
	{
	}

	public enum IRDimAdjoinMembPos
	{
	}

	public enum IRDimAdjoinMembSuppCond
	{
	}

	public enum IRDimBuckDiagramEC3
	{
	}

	public enum IRDimBuckDiagramLRFD
	{
	}

	public enum IRDimBuckDiagramNS34
	{
	}

	public interface IRDimCodeService
	{
	}

	public interface IRDimDetailedRes
	{
	}

	public enum IRDimEffDefDirType
	{
	}

	public enum IRDimEffDefExtValType
	{
	}

	public enum IRDimLatBuckCbCoeffDiagramLRFD
	{
	}

	public enum IRDimLatBuckCoefDiagramLRFD
	{
	}

	public enum IRDimLatBuckCoefDiagramNS34
	{
	}

	public enum IRDimLatBuckCoeffDiagramEC3
	{
	}

	public enum IRDimLaterBuckTypeEC3
	{
	}

	public enum IRDimLoadLevelEC3
	{
	}

	public enum IRDimLoadLevelNS34
	{
	}

	public enum IRDimLoadTypeEC3
	{
	}

	public enum IRDimLoadTypeNS34
	{
	}

	public enum IRDimMembDefBucklingDataType
	{
	}

	public enum IRDimMembDefIntPsDataType
	{
	}

	public interface IRDimOptimParam
	{
	}

	public enum IRDimProfDefItemType
	{
	}

	public enum IRDimProfDefType
	{
	}

	public enum IRDimProfDefValType
	{
	}

	public enum IRDimStreamType
	{
	}

	public enum IRDimUnitType
	{
	}

	public enum IRDimYieldStrengthTypeEC3
	{
	}

	public enum IRobotBarEndBracketDataValue
	{
	}

	public enum IRobotBarGeoImperfectionsAxis
	{
	}

	public enum IRobotBarIntersectRelationship
	{
	}

	public enum IRobotBarSectionComponentShape
	{
	}

	public enum IRobotBarSectionConcreteDataValue
	{
	}

	public enum IRobotBarSectionDataValue
	{
	}

	public enum IRobotCalcMessageSeverityLevel
	{
	}

	public enum IRobotCalcMessageSource
	{
	}

	/// <summary>
	/// Members that return this type hand back a reference on which nothing beyond object members
	/// can be called without first casting it to some other type.
	/// </summary>
	public interface IRobotCase
	{
	}

	public enum IRobotCaseAnalizeType
	{
	}

	public enum IRobotCaseNature
	{
	}

	public enum IRobotCaseRelatedValueType
	{
	}

	public enum IRobotCodeCmbActionCoeffType
	{
	}

	public enum IRobotCodeCmbCombType
	{
	}

	public enum IRobotCodeCmbDecidingValueType
	{
	}

	/// <summary>
	/// Although the name ends in Flag, the enum has neither a [Flags] attribute nor members, so
	/// combined values get no names. Bitwise operators still work on it as on any enum.
	/// </summary>
	public enum IRobotCodeCmbFlag
	{
	}

	public enum IRobotCodeCmbOperator
	{
	}

	public interface IRobotDisplacementData
	{
	}

	public enum IRobotFeResultReducedCutPosition
	{
	}

	public enum IRobotFeResultType
	{
	}

	public interface IRobotFileInsertParams
	{
	}

	public interface IRobotGeoSegment
	{
	}

	public interface IRobotLabel
	{
	}

	public enum IRobotLabelType
	{
	}

	public enum IRobotLimitState
	{
	}

	public interface IRobotLoadRecord
	{
	}

	public interface IRobotLoadRecordCommon
	{
	}

	public enum IRobotMeshRefinementType
	{
	}

	/// <summary>
	/// As with IRobotCodeCmbFlag, there is no [Flags] attribute and there are no named bits, so
	/// values combine only through bitwise operators on raw integers.
	/// </summary>
	public enum IRobotMobileCaseFlag
	{
	}

	public enum IRobotModalAnalysisLimitType
	{
	}

	public enum IRobotModeCombinationType
	{
	}

	public enum IRobotModeSelectionType
	{
	}

	public enum IRobotNodeSupportFixingDirection
	{
	}

	public enum IRobotNodeSupportOneDirectionFixingType
	{
	}

	public enum IRobotNonlinearHingeComponentType
	{
	}

	public enum IRobotNonlinearLinkCurveType
	{
	}

	public interface IRobotNonlinearLinkParams
	{
	}

	public interface IRobotObjOperation
	{
	}

	public interface IRobotObjPart
	{
	}

	public enum IRobotObjPartType
	{
	}

	public enum IRobotObjectType
	{
	}

	public enum IRobotOutputFileFormat
	{
	}

	public enum IRobotPredefinedSelection
	{
	}

	public enum IRobotSelectionType
	{
	}

	public enum IRobotUnitType
	{
	}

	public enum IRobotUniversalResultType
	{
	}

	public enum IRobotUpliftDirection
	{
	}

	public enum IRobotUpliftSense
	{
	}

	public interface IRobotVariableMngrExtension
	{
	}

	public enum IRobotVariablePredefinedId
	{
	}

	public interface IRobotView
	{
	}

	public enum IRobotViewDetailedAnalysisResultType
	{
	}

	public enum IRobotViewDiagramResultType
	{
	}

	public enum IRobotViewInfluenceLinesResultType
	{
	}

	public enum IRobotViewType
	{
	}

	public enum IRobotViewVisibilityStatusType
	{
	}

	public enum IRobotViewVisibilityStatusValue
	{
	}

	public interface RConcrColumnLoad
	{
	}

	public interface RDimAdjoinBranch
	{
	}

	public interface RDimConnection
	{
	}

	public interface RDimGrpProfs
	{
	}

	public interface RDimMember
	{
	}

	public interface RJointConnectionInfo
	{
	}

	public interface RJointLoad
	{
	}

	public interface RJointSpliceBolts
	{
	}

	public interface RJointSplicePlate
	{
	}

	public interface RobotBarBucklingData
	{
	}

	public interface RobotBarDeflectionData
	{
	}

	public interface RobotBarEndOffsetData
	{
	}

	public interface RobotBarForceData
	{
	}

	public interface RobotCaseFactor
	{
	}

	public interface RobotCmdInfo
	{
	}

	public interface RobotCodeCmbFactor
	{
	}

	public interface RobotDynamicAnalysisExcitationDirection
	{
	}

	public interface RobotEigenvalues
	{
	}

	public interface RobotEmitter
	{
	}

	public interface RobotExtremeParams
	{
	}

	public interface RobotExtremeValue
	{
	}

	public interface RobotFRFResults
	{
	}

	public interface RobotFeResultComplex
	{
	}

	public interface RobotFeResultDetailed
	{
	}

	public interface RobotFeResultPrincipal
	{
	}

	public interface RobotFeResultReduced
	{
	}

	public interface RobotFeResultReinforcement
	{
	}

	public interface RobotFootfallResults
	{
	}

	public interface RobotForcesData
	{
	}

	public interface RobotGeoLayer
	{
	}

	public interface RobotMobileCaseComponent
	{
	}

	public interface RobotMobileCaseSegmentFactors
	{
	}

	public interface RobotNodeCompatibilityDef
	{
	}

	public interface RobotNodeRigidLinkDef
	{
	}

	public interface RobotNonlinearHingeDef
	{
	}

	public interface RobotNonlinearHingeModelAxisParams
	{
	}

	public interface RobotNonlinearLinkParamsCustomSegment
	{
	}

	public interface RobotReactionData
	{
	}

	public interface RobotSWStruct3DElement
	{
	}

	public interface RobotSWStruct3DPurlinGenParams
	{
	}

	public interface RobotStoreyDisplacements
	{
	}

	public interface RobotStoreyReducedForces
	{
	}

	public interface RobotStoreyValues
	{
	}

	public interface RobotStructureApplyInfo
	{
	}

	public interface RobotTableScreenCaptureParams
	{
	}

	public interface RobotTimeHistoryResults
	{
	}

	public interface RobotUnitData
	{
	}

	public interface RobotUnitEditionData
	{
	}

	public interface RobotVehicleLoad
	{
	}

	/// <summary>
	/// These interfaces are not partial, so declaring another type with one of these names in the
	/// KernelOM namespace is a duplicate definition. A real declaration has to replace the
	/// placeholder here.
	/// </summary>
	public interface RobotViewScreenCaptureParams
	{
	}
}
