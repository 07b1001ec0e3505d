/*
 * Declares the coclass interfaces of the KernelOM COM type library. Each interface X derives from
 * its default interface IX and adds no members of its own, so it only gives client code one type
 * to hold for a COM class. Where X carries both ComImport and CoClass, C# accepts new X(): this
 * creates an instance of the named class and returns it typed as X. Interfaces without those
 * attributes can only type values obtained from other calls. The collection interfaces all derive
 * from IRobotCollection, so they share one interface ID and differ only in the class that new
 * creates.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Coclass interfaces: X : IX (the class's default interface, plus the events it raises), ComImport
	// with IX's interface ID where that ID is in these sources. Where no class X exists, X : IX
	// carries no CoClass.

	[ComImport, Guid("2888C607-04AC-4000-B9BE-564A33652EAB"), CoClass(typeof(KernelAuthenticateServiceClass))]
	public interface KernelAuthenticateService : IRobotAuthenticateService
	{
	}

	/// <summary>
	/// Has no ComImport or CoClass, so new RBestCalcParamsData() does not compile; a value of this
	/// type has to come from another call.
	/// </summary>
	public interface RBestCalcParamsData : IRBestCalcParamsData
	{
	}

	/// <summary>
	/// The list counterpart of the interface above, with the same limits: it has no attributes, so
	/// it cannot be created with new.
	/// </summary>
	public interface RBestCalcParamsDataList : IRBestCalcParamsDataList
	{
	}

	/// <summary>
	/// new RBestDimParams() creates an RBestDimParamsClass and returns it as RBestDimParams, so
	/// callers never have to name the class type.
	/// </summary>
	[ComImport, Guid("F8D5295E-1869-4F54-BF63-1E38F6524A02"), CoClass(typeof(RBestDimParamsClass))]
	public interface RBestDimParams : IRBestDimParams
	{
	}

	/// <summary>
	/// The force, member, parameter set and results data interfaces that follow use the same
	/// pattern, so each of them can be created directly with new.
	/// </summary>
	[ComImport, Guid("92D6A608-28A0-4894-BF8D-05624F6BCD39"), CoClass(typeof(RBestForceDataClass))]
	public interface RBestForceData : IRBestForceData
	{
	}

	[ComImport, Guid("FC484309-336E-43E0-9C3D-179B014FB45E"), CoClass(typeof(RBestMemberDataClass))]
	public interface RBestMemberData : IRBestMemberData
	{
	}

	[ComImport, Guid("8A2FB166-DD90-4AF9-B90E-6B80668378AF"), CoClass(typeof(RBestParamSetClass))]
	public interface RBestParamSet : IRBestParamSet
	{
	}

	/// <summary>
	/// The last creatable RBest interface; the parameter data interfaces above it are the only ones
	/// in this group that lack a CoClass.
	/// </summary>
	[ComImport, Guid("FA3B772D-BF40-4CF2-AFE5-675F9870BCD9"), CoClass(typeof(RBestResultsClass))]
	public interface RBestResults : IRBestResults
	{
	}

	/// <summary>
	/// The report and column load interfaces carry no attributes, so they only type values handed
	/// back by other members.
	/// </summary>
	public interface RConcrCodeReport : IRConcrCodeReport
	{
	}

	public interface RConcrColumnLoads : IRConcrColumnLoads
	{
	}

	/// <summary>
	/// Creatable with new; the returned object is typed by the members of
	/// IRConcrMemberRequiredReinfEngine alone.
	/// </summary>
	[ComImport, Guid("D2A23206-DB19-48BC-AE0D-1767E3148930"), CoClass(typeof(RConcrMemberRequiredReinfEngineClass))]
	public interface RConcrMemberRequiredReinfEngine : IRConcrMemberRequiredReinfEngine
	{
	}

	/// <summary>
	/// Derives from IRConcrReinforceData2, so a variable of this type exposes the members of that
	/// interface, and its Guid belongs to IRConcrReinforceData2.
	/// </summary>
	[ComImport, Guid("56EC079C-8233-4A4E-871F-59D66BDBD463"), CoClass(typeof(RConcrReinforceDataClass))]
	public interface RConcrReinforceData : IRConcrReinforceData2
	{
	}

	/// <summary>
	/// The main reinforcement data interface follows the plain IX pattern and can be created with
	/// new.
	/// </summary>
	[ComImport, Guid("3DFE9AAC-03FC-4C4D-8A9F-731C06CB038D"), CoClass(typeof(RConcrReinforceDataMainClass))]
	public interface RConcrReinforceDataMain : IRConcrReinforceDataMain
	{
	}

	/// <summary>
	/// Combines the engine interface with its event interface, so one variable can both call the
	/// engine and attach event handlers; it has no CoClass, so it cannot be created with new.
	/// </summary>
	public interface RConcrSlabRequiredReinfEngine : IRConcrSlabRequiredReinfEngine, _IRConcrSlabRequiredReinfEngineEvents_Event
	{
	}

	/// <summary>
	/// The reinforcement data interfaces for each design code, from here down to the SNIP one,
	/// carry no attributes and cannot be created with new.
	/// </summary>
	public interface RConcr_ACI318_ReinforceData : IRConcr_ACI318_ReinforceData
	{
	}

	public interface RConcr_BAEL_ReinforceData : IRConcr_BAEL_ReinforceData
	{
	}

	public interface RConcr_BS8110_ReinforceData : IRConcr_BS8110_ReinforceData
	{
	}

	public interface RConcr_EC2_ReinforceData : IRConcr_EC2_ReinforceData
	{
	}

	public interface RConcr_IS2000_ReinforceData : IRConcr_IS2000_ReinforceData
	{
	}

	public interface RConcr_PN84_ReinforceData : IRConcr_PN84_ReinforceData
	{
	}

	public interface RConcr_PN99_ReinforceData : IRConcr_PN99_ReinforceData
	{
	}

	/// <summary>
	/// The last of the code-specific reinforcement data interfaces; like the others, it only
	/// mirrors its IX interface.
	/// </summary>
	public interface RConcr_SNIP_ReinforceData : IRConcr_SNIP_ReinforceData
	{
	}

	/// <summary>
	/// The adjoin automat and its parameters are plain interfaces, available only as values
	/// returned from elsewhere.
	/// </summary>
	public interface RDimAdjoinAutomat : IRDimAdjoinAutomat
	{
	}

	public interface RDimAdjoinParams : IRDimAdjoinParams
	{
	}

	/// <summary>
	/// Has ComImport and its interface ID but no CoClass; C# needs both attributes for new, so
	/// RDimGroup still cannot be created directly.
	/// </summary>
	[ComImport, Guid("2C996F8D-7D2B-4A23-BCF0-6CA610229F64")]
	public interface RDimGroup : IRDimGroup
	{
	}

	/// <summary>
	/// The members, profile, effective-length, stream and units interfaces below it are all plain
	/// and cannot be created with new.
	/// </summary>
	public interface RDimMembers : IRDimMembers
	{
	}

	public interface RDimProfDef : IRDimProfDef
	{
	}

	public interface RDimSimEffDef : IRDimSimEffDef
	{
	}

	public interface RDimStream : IRDimStream
	{
	}

	public interface RDimUnits : IRDimUnits
	{
	}

	/// <summary>
	/// Unlike every RJoint interface after it, this one has no CoClass, so it is the only joint
	/// type here that cannot be created with new.
	/// </summary>
	public interface RJointBeamColumn : IRJointBeamColumn
	{
	}

	/// <summary>
	/// From here to RJointWithAngles, each joint interface names its own class, so new RJointX()
	/// creates a distinct COM class behind each one.
	/// </summary>
	[ComImport, Guid("CE46F0FD-4E4D-4236-9B34-5A51ABC3F300"), CoClass(typeof(RJointBeamGirderClass))]
	public interface RJointBeamGirder : IRJointBeamGirder
	{
	}

	[ComImport, Guid("B6528B80-B15C-4A86-8942-9AF1420F1705"), CoClass(typeof(RJointColumnBracketClass))]
	public interface RJointColumnBracket : IRJointColumnBracket
	{
	}

	[ComImport, Guid("F2407568-87A3-4ECF-BD85-741D7BFDF260"), CoClass(typeof(RJointConcreteColumnClass))]
	public interface RJointConcreteColumn : IRJointConcreteColumn
	{
	}

	/// <summary>
	/// The connection server is creatable in the same way as the individual joint types around it.
	/// </summary>
	[ComImport, Guid("871C9AC0-DD91-40A7-912C-4025B795AB4A"), CoClass(typeof(RJointConnectionServerClass))]
	public interface RJointConnectionServer : IRJointConnectionServer
	{
	}

	[ComImport, Guid("FB8E92DD-395F-4451-8E6E-4BD896D07ED9"), CoClass(typeof(RJointFixedColumnBaseClass))]
	public interface RJointFixedColumnBase : IRJointFixedColumnBase
	{
	}

	[ComImport, Guid("EBE40593-E33F-4D15-A065-DF8EBF854796"), CoClass(typeof(RJointGussetCrossClass))]
	public interface RJointGussetCross : IRJointGussetCross
	{
	}

	[ComImport, Guid("062BE722-6D20-4748-94E3-F236C306CF72"), CoClass(typeof(RJointGussetFlangeClass))]
	public interface RJointGussetFlange : IRJointGussetFlange
	{
	}

	[ComImport, Guid("F6855213-10BF-446C-B925-50DDFAA36A8D"), CoClass(typeof(RJointGussetSimpleClass))]
	public interface RJointGussetSimple : IRJointGussetSimple
	{
	}

	[ComImport, Guid("90C71717-690C-49CB-A12B-AECB1EBEBA6C"), CoClass(typeof(RJointKneeClass))]
	public interface RJointKnee : IRJointKnee
	{
	}

	/// <summary>
	/// The pinned column base mirrors the fixed column base declared above; each is created through
	/// its own class.
	/// </summary>
	[ComImport, Guid("E2B30940-3B5B-417B-93FA-188C2D97EDBA"), CoClass(typeof(RJointPinnedColumnBaseClass))]
	public interface RJointPinnedColumnBase : IRJointPinnedColumnBase
	{
	}

	[ComImport, Guid("B83E8E1F-5DC3-4262-A0AE-66F22E69EE5E"), CoClass(typeof(RJointProfileClass))]
	public interface RJointProfile : IRJointProfile
	{
	}

	[ComImport, Guid("80DCA983-CB6B-4F90-9F9B-A92EE8214E3E"), CoClass(typeof(RJointSpliceClass))]
	public interface RJointSplice : IRJointSplice
	{
	}

	[ComImport, Guid("6E442768-7245-4B26-AF49-9ED0808E4032"), CoClass(typeof(RJointTieClass))]
	public interface RJointTie : IRJointTie
	{
	}

	[ComImport, Guid("CFA9B377-E63C-43BC-8E07-6EAEA1D35DBF"), CoClass(typeof(RJointTubeClass))]
	public interface RJointTube : IRJointTube
	{
	}

	/// <summary>
	/// The last creatable joint type.
	/// </summary>
	[ComImport, Guid("83879D23-DCA0-48FE-9324-C4245FB76BF8"), CoClass(typeof(RJointWithAnglesClass))]
	public interface RJointWithAngles : IRJointWithAngles
	{
	}

	/// <summary>
	/// The add-in manager and the add-in registrar that follows can both be created with new.
	/// </summary>
	[ComImport, Guid("BC047E1B-DBE1-4FCE-831C-AAF0B62A019B"), CoClass(typeof(RobotAddInMngrClass))]
	public interface RobotAddInMngr : IRobotAddInMngr
	{
	}

	[ComImport, Guid("9E47F334-738F-4488-9C72-70D8A2861890"), CoClass(typeof(RobotAddInRegistrarClass))]
	public interface RobotAddInRegistrar : IRobotAddInRegistrar
	{
	}

	/// <summary>
	/// A result server that can be created directly; most of the other result server interfaces in
	/// this file cannot.
	/// </summary>
	[ComImport, Guid("C9BA9407-1257-43BF-A051-C06932BB4C8E"), CoClass(typeof(RobotAdvancedResultServerClass))]
	public interface RobotAdvancedResultServer : IRobotAdvancedResultServer
	{
	}

	/// <summary>
	/// new RobotBar() creates a RobotBarClass typed as RobotBar.
	/// </summary>
	[ComImport, Guid("2B0945FD-329B-4B55-8AB8-02AA8558868C"), CoClass(typeof(RobotBarClass))]
	public interface RobotBar : IRobotBar
	{
	}

	[ComImport, Guid("92D68696-0DC2-49D7-B447-4EE24EE34AC6"), CoClass(typeof(RobotBarBucklingServerClass))]
	public interface RobotBarBucklingServer : IRobotBarBucklingServer
	{
	}

	/// <summary>
	/// Carries the interface ID of IRobotCollection and adds no members, so a bar collection
	/// exposes exactly the members of any other collection declared here.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotBarCollectionClass))]
	public interface RobotBarCollection : IRobotCollection
	{
	}

	/// <summary>
	/// The bar deflection, displacement and elastic ground interfaces carry no attributes and
	/// cannot be created with new.
	/// </summary>
	public interface RobotBarDeflectionServer : IRobotBarDeflectionServer
	{
	}

	public interface RobotBarDisplacementServer : IRobotBarDisplacementServer
	{
	}

	public interface RobotBarElasticGroundData : IRobotBarElasticGroundData
	{
	}

	/// <summary>
	/// Shares its Guid and base with RobotBarCollection, yet the two remain distinct C# types, so
	/// neither can be assigned to the other without a cast.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotBarElementCollectionClass))]
	public interface RobotBarElementCollection : IRobotCollection
	{
	}

	/// <summary>
	/// Bar element data and data sets are plain interfaces, only reachable as values returned by
	/// other members.
	/// </summary>
	public interface RobotBarElementData : IRobotBarElementData
	{
	}

	public interface RobotBarElementDataSet : IRobotBarElementDataSet
	{
	}

	public interface RobotBarEnd : IRobotBarEnd
	{
	}

	public interface RobotBarEndBracketData : IRobotBarEndBracketData
	{
	}

	/// <summary>
	/// The force and result servers for bars have no CoClass, unlike the buckling server declared
	/// above.
	/// </summary>
	public interface RobotBarForceServer : IRobotBarForceServer
	{
	}

	public interface RobotBarGeoImperfectionsData : IRobotBarGeoImperfectionsData
	{
	}

	public interface RobotBarResultServer : IRobotBarResultServer
	{
	}

	/// <summary>
	/// The complex and concrete section data interfaces are plain and cannot be created with new.
	/// </summary>
	public interface RobotBarSectionComplexData : IRobotBarSectionComplexData
	{
	}

	public interface RobotBarSectionConcreteData : IRobotBarSectionConcreteData
	{
	}

	/// <summary>
	/// The calculation resume and the case interfaces that follow have no attributes, so they only
	/// type values returned from elsewhere.
	/// </summary>
	public interface RobotCalculationResume : IRobotCalculationResume
	{
	}

	public interface RobotCaseCollection : IRobotCaseCollection
	{
	}

	public interface RobotCaseCombination : IRobotCaseCombination
	{
	}

	public interface RobotCaseFactorMngr : IRobotCaseFactorMngr
	{
	}

	public interface RobotCaseServer : IRobotCaseServer
	{
	}

	public interface RobotCmdList : IRobotCmdList
	{
	}

	public interface RobotCodeCmbActionServer : IRobotCodeCmbActionServer
	{
	}

	/// <summary>
	/// A collection of active cases that can be created with new; its members are those of
	/// IRobotCollection.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotCodeCmbActiveCaseCollectionClass))]
	public interface RobotCodeCmbActiveCaseCollection : IRobotCollection
	{
	}

	/// <summary>
	/// The code combination interfaces from here to RobotCodeRegistrar all lack a CoClass, so none
	/// of them can be created with new.
	/// </summary>
	public interface RobotCodeCmbCombs : IRobotCodeCmbCombs
	{
	}

	public interface RobotCodeCmbComponent : IRobotCodeCmbComponent
	{
	}

	public interface RobotCodeCmbComponentMngr : IRobotCodeCmbComponentMngr
	{
	}

	public interface RobotCodeCmbGenerationParams : IRobotCodeCmbGenerationParams
	{
	}

	public interface RobotCodeCmbGroup : IRobotCodeCmbGroup
	{
	}

	public interface RobotCodeCmbGroupRelation : IRobotCodeCmbGroupRelation
	{
	}

	public interface RobotCodeCmbGroupRelationServer : IRobotCodeCmbGroupRelationServer
	{
	}

	public interface RobotCodeCmbGroupServer : IRobotCodeCmbGroupServer
	{
	}

	public interface RobotCodeCombination : IRobotCodeCombination
	{
	}

	/// <summary>
	/// The combination engine is plain as well, even though it is named as an engine.
	/// </summary>
	public interface RobotCodeCombinationEngine : IRobotCodeCombinationEngine
	{
	}

	public interface RobotCodeRegistrar : IRobotCodeRegistrar
	{
	}

	/// <summary>
	/// The component factory can be created directly with new.
	/// </summary>
	[ComImport, Guid("D74A8A32-F9E2-4373-983E-FD09A4DC0933"), CoClass(typeof(RobotComponentFactoryClass))]
	public interface RobotComponentFactory : IRobotComponentFactory
	{
	}

	/// <summary>
	/// The calculation module and the parameter interface after it can both be created with new.
	/// </summary>
	[ComImport, Guid("5B422A3B-7384-4D20-95CD-FEE36DFB5326"), CoClass(typeof(RobotDAMCalcModuleClass))]
	public interface RobotDAMCalcModule : IRobotDAMCalcModule
	{
	}

	[ComImport, Guid("A24DAC57-425A-47FF-A830-5FCB3A48FA17"), CoClass(typeof(RobotDAMParamsClass))]
	public interface RobotDAMParams : IRobotDAMParams
	{
	}

	/// <summary>
	/// The damping interface and the eigenvalue and eigenvector servers below it are creatable.
	/// </summary>
	[ComImport, Guid("F1F307CE-72CE-4119-844E-37DA3720C36A"), CoClass(typeof(RobotDynamicAnalysisDampingClass))]
	public interface RobotDynamicAnalysisDamping : IRobotDynamicAnalysisDamping
	{
	}

	[ComImport, Guid("5AC0F4DF-E327-4173-B743-FC20B7ADAACC"), CoClass(typeof(RobotEigenvaluesServerClass))]
	public interface RobotEigenvaluesServer : IRobotEigenvaluesServer
	{
	}

	[ComImport, Guid("22D66A8C-31BD-4CDA-B290-E7282A1AC20F"), CoClass(typeof(RobotEigenvectorsServerClass))]
	public interface RobotEigenvectorsServer : IRobotEigenvectorsServer
	{
	}

	/// <summary>
	/// The connection and design factor interfaces each name their own class and can be created
	/// with new.
	/// </summary>
	[ComImport, Guid("7B45B820-4D58-483F-85C4-D43E7676FFC3"), CoClass(typeof(RobotEurocodeSteelConnectionFactorsClass))]
	public interface RobotEurocodeSteelConnectionFactors : IRobotEurocodeSteelConnectionFactors
	{
	}

	[ComImport, Guid("2513431C-2648-419A-B7BC-923F52CE981F"), CoClass(typeof(RobotEurocodeSteelDesignFactorsClass))]
	public interface RobotEurocodeSteelDesignFactors : IRobotEurocodeSteelDesignFactors
	{
	}

	/// <summary>
	/// The extreme result server can be created directly.
	/// </summary>
	[ComImport, Guid("7DE467F0-4207-4C83-8657-E787A6C506D3"), CoClass(typeof(RobotExtremeResultServerClass))]
	public interface RobotExtremeResultServer : IRobotExtremeResultServer
	{
	}

	/// <summary>
	/// The FRF server and the finite element result interfaces down to RobotFeResultServer are
	/// plain and cannot be created with new.
	/// </summary>
	public interface RobotFRFResultServer : IRobotFRFResultServer
	{
	}

	public interface RobotFeExtremeParams : IRobotFeExtremeParams
	{
	}

	public interface RobotFeExtremeValue : IRobotFeExtremeValue
	{
	}

	public interface RobotFeMultiExtremeValue : IRobotFeMultiExtremeValue
	{
	}

	public interface RobotFeMultiResultType : IRobotFeMultiResultType
	{
	}

	public interface RobotFeResultParams : IRobotFeResultParams
	{
	}

	public interface RobotFeResultServer : IRobotFeResultServer
	{
	}

	/// <summary>
	/// new RobotFiniteElement() creates a RobotFiniteElementClass; the data, data set, node and
	/// server interfaces below follow the same pattern.
	/// </summary>
	[ComImport, Guid("601CD84D-C441-4F24-B7F9-72CA28C96FFA"), CoClass(typeof(RobotFiniteElementClass))]
	public interface RobotFiniteElement : IRobotFiniteElement
	{
	}

	/// <summary>
	/// Another IRobotCollection-based interface; it shares its Guid with the other collection
	/// interfaces declared here.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotFiniteElementCollectionClass))]
	public interface RobotFiniteElementCollection : IRobotCollection
	{
	}

	[ComImport, Guid("445F1BEE-0C1E-4CE2-97BF-D9BC79FF8DE5"), CoClass(typeof(RobotFiniteElementDataClass))]
	public interface RobotFiniteElementData : IRobotFiniteElementData
	{
	}

	[ComImport, Guid("9C4B1319-3006-4431-8D13-06001A8EE34A"), CoClass(typeof(RobotFiniteElementDataSetClass))]
	public interface RobotFiniteElementDataSet : IRobotFiniteElementDataSet
	{
	}

	[ComImport, Guid("10BCDA04-24F2-455F-825B-8D13724F5A6C"), CoClass(typeof(RobotFiniteElementNodesClass))]
	public interface RobotFiniteElementNodes : IRobotFiniteElementNodes
	{
	}

	[ComImport, Guid("9460989F-E762-4EA3-AC7E-BBAE50C926D4"), CoClass(typeof(RobotFiniteElementServerClass))]
	public interface RobotFiniteElementServer : IRobotFiniteElementServer
	{
	}

	/// <summary>
	/// The geometry interfaces (arc, circle, contour, object, 2D and 3D points) can each be created
	/// with new.
	/// </summary>
	[ComImport, Guid("15C9C1BA-2D9A-42EB-9591-F668F3DD9F84"), CoClass(typeof(RobotGeoArcClass))]
	public interface RobotGeoArc : IRobotGeoArc
	{
	}

	[ComImport, Guid("92306D3E-0C3A-4EC2-8A4C-D657DEC25E51"), CoClass(typeof(RobotGeoCircleClass))]
	public interface RobotGeoCircle : IRobotGeoCircle
	{
	}

	[ComImport, Guid("7F6A259E-C9C4-4BAC-9BF7-E90D8C134E7C"), CoClass(typeof(RobotGeoContourClass))]
	public interface RobotGeoContour : IRobotGeoContour
	{
	}

	[ComImport, Guid("68C14B76-F125-4DB5-80F4-C27A5DE0BA1F"), CoClass(typeof(RobotGeoObjectClass))]
	public interface RobotGeoObject : IRobotGeoObject
	{
	}

	[ComImport, Guid("92ECA054-24F2-4A74-8707-215A5EE313C5"), CoClass(typeof(RobotGeoPoint2DClass))]
	public interface RobotGeoPoint2D : IRobotGeoPoint2D
	{
	}

	[ComImport, Guid("E888AD01-FB83-4BED-9EB8-548E248CA8B0"), CoClass(typeof(RobotGeoPoint3DClass))]
	public interface RobotGeoPoint3D : IRobotGeoPoint3D
	{
	}

	/// <summary>
	/// A point collection typed only by IRobotCollection; its elements are not typed as
	/// RobotGeoPoint3D by this interface.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotGeoPoint3DCollectionClass))]
	public interface RobotGeoPoint3DCollection : IRobotCollection
	{
	}

	/// <summary>
	/// The polyline can be created with new, like the other geometry shapes above it.
	/// </summary>
	[ComImport, Guid("F0DEF614-12F8-49DA-847E-BF0D1645FE61"), CoClass(typeof(RobotGeoPolylineClass))]
	public interface RobotGeoPolyline : IRobotGeoPolyline
	{
	}

	/// <summary>
	/// The general segment interface has no CoClass, while the arc segment below it does, so only
	/// arc segments can be created directly.
	/// </summary>
	public interface RobotGeoSegment : IRobotGeoSegment
	{
	}

	[ComImport, Guid("A6759835-8197-459F-8865-CE2D7D08B2D7"), CoClass(typeof(RobotGeoSegmentArcClass))]
	public interface RobotGeoSegmentArc : IRobotGeoSegmentArc
	{
	}

	/// <summary>
	/// A segment collection based on IRobotCollection and created through its own class.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotGeoSegmentCollectionClass))]
	public interface RobotGeoSegmentCollection : IRobotCollection
	{
	}

	/// <summary>
	/// The group, group object server and group server interfaces can all be created with new.
	/// </summary>
	[ComImport, Guid("8980E87D-3B16-4821-A9C4-9A29AB8EFD0E"), CoClass(typeof(RobotGroupClass))]
	public interface RobotGroup : IRobotGroup
	{
	}

	[ComImport, Guid("28A8EB7E-AD32-4717-9BBD-6C95AF0C4D9D"), CoClass(typeof(RobotGroupObjectServerClass))]
	public interface RobotGroupObjectServer : IRobotGroupObjectServer
	{
	}

	[ComImport, Guid("64F31F82-C432-4F7E-829C-97E9E3A1FE05"), CoClass(typeof(RobotGroupServerClass))]
	public interface RobotGroupServer : IRobotGroupServer
	{
	}

	/// <summary>
	/// Derives from IRobotLoadRecord2 and has no CoClass; the specific record kinds that follow are
	/// the ones that can be created directly.
	/// </summary>
	public interface RobotLoadRecord : IRobotLoadRecord2
	{
	}

	/// <summary>
	/// Dead, 3-point, contour, linear, linear 3D and thermal 3-point records each map to their own
	/// class, so new picks the record kind by type.
	/// </summary>
	[ComImport, Guid("3D70A1C0-9230-4253-814C-91A41F8E8A4C"), CoClass(typeof(RobotLoadRecordDeadClass))]
	public interface RobotLoadRecordDead : IRobotLoadRecordDead
	{
	}

	[ComImport, Guid("A783F07A-640D-45A3-B640-997CAE4E745E"), CoClass(typeof(RobotLoadRecordIn3PointsClass))]
	public interface RobotLoadRecordIn3Points : IRobotLoadRecordIn3Points
	{
	}

	[ComImport, Guid("0326199F-B91D-4727-AAFF-0A4C61CB0BDD"), CoClass(typeof(RobotLoadRecordInContourClass))]
	public interface RobotLoadRecordInContour : IRobotLoadRecordInContour
	{
	}

	[ComImport, Guid("0E8B74F8-A2DC-46A6-AFB9-CCFFB6271172"), CoClass(typeof(RobotLoadRecordLinearClass))]
	public interface RobotLoadRecordLinear : IRobotLoadRecordLinear
	{
	}

	[ComImport, Guid("CA753B10-AAB5-4F0D-988C-E390D8EAF8F7"), CoClass(typeof(RobotLoadRecordLinear3DClass))]
	public interface RobotLoadRecordLinear3D : IRobotLoadRecordLinear3D
	{
	}

	/// <summary>
	/// The record manager can be created with new.
	/// </summary>
	[ComImport, Guid("18A2520A-E608-45DC-8764-E7CEE08FC6BB"), CoClass(typeof(RobotLoadRecordMngrClass))]
	public interface RobotLoadRecordMngr : IRobotLoadRecordMngr
	{
	}

	[ComImport, Guid("D4878212-E5D8-436C-BCA7-718113675FDD"), CoClass(typeof(RobotLoadRecordThermalIn3PointsClass))]
	public interface RobotLoadRecordThermalIn3Points : IRobotLoadRecordThermalIn3Points
	{
	}

	/// <summary>
	/// The mass sum server and the material interfaces below it can be created directly.
	/// </summary>
	[ComImport, Guid("175E0945-5CA1-480E-A28C-3F40CFABEC1E"), CoClass(typeof(RobotMassSumServerClass))]
	public interface RobotMassSumServer : IRobotMassSumServer
	{
	}

	[ComImport, Guid("C8984EE7-96CE-4CA9-9C70-F41E6A6B4FC0"), CoClass(typeof(RobotMaterialDataClass))]
	public interface RobotMaterialData : IRobotMaterialData
	{
	}

	[ComImport, Guid("0B9148CD-7D78-4432-AA4C-D5382528D2D2"), CoClass(typeof(RobotMaterialDatabaseClass))]
	public interface RobotMaterialDatabase : IRobotMaterialDatabase
	{
	}

	[ComImport, Guid("D19842C2-F9BF-4E1D-BC5C-EBE8B4F513E4"), CoClass(typeof(RobotMaterialQuantitySurveyClass))]
	public interface RobotMaterialQuantitySurvey : IRobotMaterialQuantitySurvey
	{
	}

	/// <summary>
	/// The mobile case interfaces and the modal analysis interfaces down to the multi-selection one
	/// have no attributes.
	/// </summary>
	public interface RobotMobileCase : IRobotMobileCase
	{
	}

	public interface RobotMobileCaseComponentMngr : IRobotMobileCaseComponentMngr
	{
	}

	public interface RobotMobileCaseRoute : IRobotMobileCaseRoute
	{
	}

	public interface RobotModalAnalysisBase : IRobotModalAnalysisBase
	{
	}

	public interface RobotModalAnalysisLimits : IRobotModalAnalysisLimits
	{
	}

	public interface RobotModalAnalysisShifts : IRobotModalAnalysisShifts
	{
	}

	public interface RobotModalWithStaticForcesAnalysisParams : IRobotModalWithStaticForcesAnalysisParams
	{
	}

	public interface RobotMultiSelection : IRobotMultiSelection
	{
	}

	/// <summary>
	/// Despite its name, this interface derives from IRobotCollection and shares its Guid with the
	/// other collections, so a multi-view is handled through collection members.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotMultiViewClass))]
	public interface RobotMultiView : IRobotCollection
	{
	}

	public interface RobotNamesArray : IRobotNamesArray
	{
	}

	/// <summary>
	/// The node interface itself has no CoClass, while the node collection below it does.
	/// </summary>
	public interface RobotNode : IRobotNode
	{
	}

	public interface RobotNodeBucklingServer : IRobotNodeBucklingServer
	{
	}

	/// <summary>
	/// A node collection created through its own class and typed by IRobotCollection.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotNodeCollectionClass))]
	public interface RobotNodeCollection : IRobotCollection
	{
	}

	/// <summary>
	/// The node servers and the nonlinear interfaces down to RobotNonlinearLinkMngr are plain and
	/// cannot be created with new.
	/// </summary>
	public interface RobotNodeCompatibilityServer : IRobotNodeCompatibilityServer
	{
	}

	public interface RobotNodeDisplacementServer : IRobotNodeDisplacementServer
	{
	}

	public interface RobotNodeRigidLinkServer : IRobotNodeRigidLinkServer
	{
	}

	public interface RobotNodeServer : IRobotNodeServer
	{
	}

	public interface RobotNodeSupportData : IRobotNodeSupportData
	{
	}

	public interface RobotNonlinearAnalysisParams : IRobotNonlinearAnalysisParams
	{
	}

	public interface RobotNonlinearHingeData : IRobotNonlinearHingeData
	{
	}

	public interface RobotNonlinearHingeModel : IRobotNonlinearHingeModel
	{
	}

	public interface RobotNonlinearHingeModelPoints : IRobotNonlinearHingeModelPoints
	{
	}

	public interface RobotNonlinearHingeModelServer : IRobotNonlinearHingeModelServer
	{
	}

	public interface RobotNonlinearHingeServer : IRobotNonlinearHingeServer
	{
	}

	public interface RobotNonlinearLink : IRobotNonlinearLink
	{
	}

	public interface RobotNonlinearLinkMngr : IRobotNonlinearLinkMngr
	{
	}

	/// <summary>
	/// The custom nonlinear link parameters and the link server can be created directly.
	/// </summary>
	[ComImport, Guid("3134E89F-A0C5-4281-88B3-1F629FCE12CA"), CoClass(typeof(RobotNonlinearLinkParamsCustomClass))]
	public interface RobotNonlinearLinkParamsCustom : IRobotNonlinearLinkParamsCustom
	{
	}

	[ComImport, Guid("3AAD8FFF-BE41-41FD-A0E3-9F28727013D4"), CoClass(typeof(RobotNonlinearLinkServerClass))]
	public interface RobotNonlinearLinkServer : IRobotNonlinearLinkServer
	{
	}

	/// <summary>
	/// This interface and RobotNumbersArrayInProc share both their Guid and their base, so they
	/// differ only in the class that new creates.
	/// </summary>
	[ComImport, Guid("15A0C96E-34D9-47F5-88E5-A9409A710D38"), CoClass(typeof(RobotNumbersArrayClass))]
	public interface RobotNumbersArray : IRobotNumbersArray
	{
	}

	/// <summary>
	/// new RobotNumbersArrayInProc() creates RobotNumbersArrayInProcClass, while new
	/// RobotNumbersArray() creates RobotNumbersArrayClass.
	/// </summary>
	[ComImport, Guid("15A0C96E-34D9-47F5-88E5-A9409A710D38"), CoClass(typeof(RobotNumbersArrayInProcClass))]
	public interface RobotNumbersArrayInProc : IRobotNumbersArray
	{
	}

	/// <summary>
	/// The numbers collection and dictionary each have their own interface and class.
	/// </summary>
	[ComImport, Guid("6E06778E-C816-4C19-BB1E-0F74AF52456F"), CoClass(typeof(RobotNumbersCollectionClass))]
	public interface RobotNumbersCollection : IRobotNumbersCollection
	{
	}

	[ComImport, Guid("12882666-7851-4AC3-9B81-916F15C4661D"), CoClass(typeof(RobotNumbersDictionaryClass))]
	public interface RobotNumbersDictionary : IRobotNumbersDictionary
	{
	}

	/// <summary>
	/// The object attributes, edge and edge selection interfaces can be created with new.
	/// </summary>
	[ComImport, Guid("B3EA156E-B440-4189-9C9A-5236E54647E3"), CoClass(typeof(RobotObjAttributesClass))]
	public interface RobotObjAttributes : IRobotObjAttributes
	{
	}

	[ComImport, Guid("23008906-E305-4A28-BEFA-C145F58B0174"), CoClass(typeof(RobotObjEdgeClass))]
	public interface RobotObjEdge : IRobotObjEdge
	{
	}

	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotObjEdgeCollectionClass))]
	public interface RobotObjEdgeCollection : IRobotCollection
	{
	}

	[ComImport, Guid("2EEE2396-D5DC-491A-BE9E-3B4F0338E500"), CoClass(typeof(RobotObjEdgeSelectionClass))]
	public interface RobotObjEdgeSelection : IRobotObjEdgeSelection
	{
	}

	/// <summary>
	/// A label collection that, like the edge, modification and object collections around it, adds
	/// nothing to IRobotCollection.
	/// </summary>
	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotObjLabelColClass))]
	public interface RobotObjLabelCol : IRobotCollection
	{
	}

	/// <summary>
	/// Mesh, extrusion, lathe and pyramid modifications each name their own class and can be
	/// created directly.
	/// </summary>
	[ComImport, Guid("59D07B09-C09E-4178-A48A-AE6D6E498CB4"), CoClass(typeof(RobotObjMeshClass))]
	public interface RobotObjMesh : IRobotObjMesh
	{
	}

	[ComImport, Guid("033B0906-240D-4E6A-B13A-F656A82F674B"), CoClass(typeof(RobotObjModifExtrusionClass))]
	public interface RobotObjModifExtrusion : IRobotObjModifExtrusion
	{
	}

	[ComImport, Guid("AAFAC189-0D9E-4F9A-BADE-8952E7D9F7A1"), CoClass(typeof(RobotObjModifLatheClass))]
	public interface RobotObjModifLathe : IRobotObjModifLathe
	{
	}

	[ComImport, Guid("279AA4AE-8B6E-41A7-AA65-8093937A1A45"), CoClass(typeof(RobotObjModifPyramidClass))]
	public interface RobotObjModifPyramid : IRobotObjModifPyramid
	{
	}

	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotObjModificationCollectionClass))]
	public interface RobotObjModificationCollection : IRobotCollection
	{
	}

	/// <summary>
	/// The object interface can be created with new; its collection follows below.
	/// </summary>
	[ComImport, Guid("2B2749B8-70B7-45BE-B02F-9C493A2EB358"), CoClass(typeof(RobotObjObjectClass))]
	public interface RobotObjObject : IRobotObjObject
	{
	}

	[ComImport, Guid("FDC65C77-C93C-40C7-BD42-9E7D7860E5BB"), CoClass(typeof(RobotObjObjectCollectionClass))]
	public interface RobotObjObjectCollection : IRobotCollection
	{
	}

	/// <summary>
	/// Combines the preferences interface with its events and has a CoClass, so one created
	/// instance supports both member calls and event handlers.
	/// </summary>
	[ComImport, Guid("410A52DF-61D6-452F-9B64-6E818DE5BFE5"), CoClass(typeof(RobotProjectPreferencesClass))]
	public interface RobotProjectPreferences : IRobotProjectPreferences, _IRobotProjectPreferencesEvents_Event
	{
	}

	/// <summary>
	/// The pseudostatic force and reaction servers can be created directly.
	/// </summary>
	[ComImport, Guid("8268A4C9-3620-4267-A821-6D353678BF03"), CoClass(typeof(RobotPseudostaticForceServerClass))]
	public interface RobotPseudostaticForceServer : IRobotPseudostaticForceServer
	{
	}

	[ComImport, Guid("CF18947A-75F2-472D-A023-EA5F70DB6920"), CoClass(typeof(RobotReactionServerClass))]
	public interface RobotReactionServer : IRobotReactionServer
	{
	}

	/// <summary>
	/// The report item, item list, RTF element and template manager interfaces all have their own
	/// classes.
	/// </summary>
	[ComImport, Guid("07FA2577-BC4F-482A-92A9-6ABFE9877266"), CoClass(typeof(RobotReportItemClass))]
	public interface RobotReportItem : IRobotReportItem
	{
	}

	[ComImport, Guid("89254C25-DAB2-47C2-8D85-EA2D73EB7891"), CoClass(typeof(RobotReportItemListClass))]
	public interface RobotReportItemList : IRobotReportItemList
	{
	}

	[ComImport, Guid("E2DDBC78-6EF5-4EB0-995E-968673474EE2"), CoClass(typeof(RobotReportStdElementRtfClass))]
	public interface RobotReportStdElementRtf : IRobotReportStdElementRtf
	{
	}

	[ComImport, Guid("88BEA154-1436-4955-94C5-A08D2F75C1DB"), CoClass(typeof(RobotReportTemplateMngrClass))]
	public interface RobotReportTemplateMngr : IRobotReportTemplateMngr
	{
	}

	/// <summary>
	/// The result query parameters, row, row set and result server can be created with new.
	/// </summary>
	[ComImport, Guid("02803AC3-9DEB-42D3-B57F-F2BF650EDCC8"), CoClass(typeof(RobotResultQueryParamsClass))]
	public interface RobotResultQueryParams : IRobotResultQueryParams
	{
	}

	[ComImport, Guid("F50875E6-3927-47AF-8E6A-E367EA24911D"), CoClass(typeof(RobotResultRowClass))]
	public interface RobotResultRow : IRobotResultRow
	{
	}

	[ComImport, Guid("261F0BFF-4D49-45F5-88F0-4E675B381F1D"), CoClass(typeof(RobotResultRowSetClass))]
	public interface RobotResultRowSet : IRobotResultRowSet
	{
	}

	[ComImport, Guid("019FCC6C-E03E-45F1-9ECA-52C564EA8E69"), CoClass(typeof(RobotResultServerClass))]
	public interface RobotResultServer : IRobotResultServer
	{
	}

	/// <summary>
	/// The RTF view can be created directly.
	/// </summary>
	[ComImport, Guid("1E36A092-383F-4C28-B695-ACAC34149893"), CoClass(typeof(RobotRtfViewClass))]
	public interface RobotRtfView : IRobotRtfView
	{
	}

	/// <summary>
	/// The seismic analysis parameters, engine and EC 8 parameters are creatable.
	/// </summary>
	[ComImport, Guid("5316DC53-B6D5-4A6E-B48C-33C2D85F3163"), CoClass(typeof(RobotSELFSeismicAnalysisParamsClass))]
	public interface RobotSELFSeismicAnalysisParams : IRobotSELFSeismicAnalysisParams
	{
	}

	[ComImport, Guid("2DA9A88E-C602-4A51-B17F-A54FB2210CF5"), CoClass(typeof(RobotSELFSeismicEngineClass))]
	public interface RobotSELFSeismicEngine : IRobotSELFSeismicEngine
	{
	}

	[ComImport, Guid("1D931F4C-67F2-42B3-91FE-8E5964029A7A"), CoClass(typeof(RobotSELFSeismic_EC_8_ParamsClass))]
	public interface RobotSELFSeismic_EC_8_Params : IRobotSELFSeismic_EC_8_Params
	{
	}

	/// <summary>
	/// The code parameter interfaces for EC, FR and PL each map to their own class.
	/// </summary>
	[ComImport, Guid("EA5517A8-8A02-4D31-BC48-BC2FFA6526A9"), CoClass(typeof(RobotSWCodeECParamsClass))]
	public interface RobotSWCodeECParams : IRobotSWCodeECParams
	{
	}

	[ComImport, Guid("EDA4E87E-108D-4F47-BA7F-568FA6E85E8C"), CoClass(typeof(RobotSWCodeFRParamsClass))]
	public interface RobotSWCodeFRParams : IRobotSWCodeFRParams
	{
	}

	[ComImport, Guid("518D1EEE-7F7C-4A9A-88DB-6A3CB3FD6A11"), CoClass(typeof(RobotSWCodePLParamsClass))]
	public interface RobotSWCodePLParams : IRobotSWCodePLParams
	{
	}

	/// <summary>
	/// The Guid strings from here on are written in lower case; GUIDs compare without regard to
	/// letter case, so these IDs behave like the upper-case ones above.
	/// </summary>
	[ComImport, Guid("373f64db-0043-491c-8dcf-48c156e147e1"), CoClass(typeof(RobotSWStruct3DClass))]
	public interface RobotSWStruct3D : IRobotSWStruct3D
	{
	}

	[ComImport, Guid("f9ac1b78-44a0-4431-88f8-15912300faa1"), CoClass(typeof(RobotSWStruct3DFrameClass))]
	public interface RobotSWStruct3DFrame : IRobotSWStruct3DFrame
	{
	}

	[ComImport, Guid("78316142-6c35-4107-aa23-b12d805a112c"), CoClass(typeof(RobotSWStruct3DGenParamsClass))]
	public interface RobotSWStruct3DGenParams : IRobotSWStruct3DGenParams
	{
	}

	/// <summary>
	/// The screen capture manager and the section database interfaces can be created with new.
	/// </summary>
	[ComImport, Guid("84fcc040-f64d-4377-9eb7-9edf865c9423"), CoClass(typeof(RobotScreenCaptureMngrClass))]
	public interface RobotScreenCaptureMngr : IRobotScreenCaptureMngr
	{
	}

	[ComImport, Guid("0c4c35ac-bad3-42fe-8ccc-b44b007b9c0e"), CoClass(typeof(RobotSectionDatabaseClass))]
	public interface RobotSectionDatabase : IRobotSectionDatabase
	{
	}

	[ComImport, Guid("76a6e93e-550f-4d38-8d9c-56e022d23e98"), CoClass(typeof(RobotSectionDatabaseListClass))]
	public interface RobotSectionDatabaseList : IRobotSectionDatabaseList
	{
	}

	/// <summary>
	/// The two site envelope interfaces can each be created with new; each has its own Guid and
	/// class.
	/// </summary>
	[ComImport, Guid("f38b5ae7-5163-4009-84fd-c06ed8f4f360"), CoClass(typeof(RobotSeismicAnalysis_PS_92_2008_SiteEnvelopeClass))]
	public interface RobotSeismicAnalysis_PS_92_2008_SiteEnvelope : IRobotSeismicAnalysis_PS_92_2008_SiteEnvelope
	{
	}

	[ComImport, Guid("59465613-8a66-4b52-97fc-046df562a0cc"), CoClass(typeof(RobotSeismicAnalysis_PS_92_SiteEnvelopeClass))]
	public interface RobotSeismicAnalysis_PS_92_SiteEnvelope : IRobotSeismicAnalysis_PS_92_SiteEnvelope
	{
	}

	/// <summary>
	/// The selection, snow and wind, solid, spectral and storey interfaces down to
	/// RobotStoreySelection have no attributes.
	/// </summary>
	public interface RobotSelection : IRobotSelection
	{
	}

	public interface RobotSelectionFactory : IRobotSelectionFactory
	{
	}

	public interface RobotSimpleCase : IRobotSimpleCase
	{
	}

	public interface RobotSnowWindEngine : IRobotSnowWindEngine
	{
	}

	public interface RobotSolidPropertiesData : IRobotSolidPropertiesData
	{
	}

	public interface RobotSpectralAnalysisPointsCollection : IRobotSpectralAnalysisPointsCollection
	{
	}

	public interface RobotSpectralAnalysisSpectrum : IRobotSpectralAnalysisSpectrum
	{
	}

	public interface RobotSpectralCoefficients : IRobotSpectralCoefficients
	{
	}

	public interface RobotStorey : IRobotStorey
	{
	}

	public interface RobotStoreyResultServer : IRobotStoreyResultServer
	{
	}

	public interface RobotStoreySelection : IRobotStoreySelection
	{
	}

	/// <summary>
	/// Combines the structure interface with its events; new RobotStructure() creates a
	/// RobotStructureClass on which handlers can be attached directly.
	/// </summary>
	[ComImport, Guid("B1C57BC7-67E4-460E-9160-A00E53F2DBA6"), CoClass(typeof(RobotStructureClass))]
	public interface RobotStructure : IRobotStructure, _IRobotStructureEvents_Event
	{
	}

	/// <summary>
	/// The structure cache, edit tools, geometry analyser, merge data and values interfaces are
	/// each creatable.
	/// </summary>
	[ComImport, Guid("EC903E9E-60EF-495C-932B-555B06E3E696"), CoClass(typeof(RobotStructureCacheClass))]
	public interface RobotStructureCache : IRobotStructureCache
	{
	}

	[ComImport, Guid("4B4E4732-19DD-4811-9F60-2BB459866AC4"), CoClass(typeof(RobotStructureEditToolsClass))]
	public interface RobotStructureEditTools : IRobotStructureEditTools
	{
	}

	[ComImport, Guid("428FC1B4-6E1C-46DC-9188-B7CC59C08B07"), CoClass(typeof(RobotStructureGeoAnalyserClass))]
	public interface RobotStructureGeoAnalyser : IRobotStructureGeoAnalyser
	{
	}

	[ComImport, Guid("8CBDBFDB-11B7-4790-B5A5-B367045BC3B7"), CoClass(typeof(RobotStructureMergeDataClass))]
	public interface RobotStructureMergeData : IRobotStructureMergeData
	{
	}

	[ComImport, Guid("FBA60B5E-BD6C-4E56-9EDD-814FBB7B3A2C"), CoClass(typeof(RobotStructureValuesClass))]
	public interface RobotStructureValues : IRobotStructureValues
	{
	}

	/// <summary>
	/// The column and wall elasticity interfaces each map to their own class.
	/// </summary>
	[ComImport, Guid("60136F8A-C4FA-4033-8C89-B7F1078010A1"), CoClass(typeof(RobotSupportEquivalentColumnElasticityClass))]
	public interface RobotSupportEquivalentColumnElasticity : IRobotSupportEquivalentColumnElasticity
	{
	}

	[ComImport, Guid("C3AF644C-F424-4D94-9D02-0B435019BB93"), CoClass(typeof(RobotSupportEquivalentWallElasticityClass))]
	public interface RobotSupportEquivalentWallElasticity : IRobotSupportEquivalentWallElasticity
	{
	}

	/// <summary>
	/// The table, table configuration and table frame can be created with new.
	/// </summary>
	[ComImport, Guid("AA2698DD-0654-42CA-9914-0B183D26DB35"), CoClass(typeof(RobotTableClass))]
	public interface RobotTable : IRobotTable
	{
	}

	[ComImport, Guid("5B36AA12-883D-4CD2-8ECB-FD124696797C"), CoClass(typeof(RobotTableConfigClass))]
	public interface RobotTableConfig : IRobotTableConfig
	{
	}

	[ComImport, Guid("79476FBA-192F-40A9-9537-82035F947B7D"), CoClass(typeof(RobotTableFrameClass))]
	public interface RobotTableFrame : IRobotTableFrame
	{
	}

	/// <summary>
	/// The thickness data, matrix and quantity survey interfaces are creatable.
	/// </summary>
	[ComImport, Guid("0F062CCC-333E-49BE-8FCE-49CE50149EFC"), CoClass(typeof(RobotThicknessHomoDataClass))]
	public interface RobotThicknessHomoData : IRobotThicknessHomoData
	{
	}

	[ComImport, Guid("110882F5-12D8-476F-9FA6-2EA6AD2AA849"), CoClass(typeof(RobotThicknessMatrixClass))]
	public interface RobotThicknessMatrix : IRobotThicknessMatrix
	{
	}

	[ComImport, Guid("D56A925A-4E57-40F8-BF13-7B143A3E9511"), CoClass(typeof(RobotThicknessOrthoDataClass))]
	public interface RobotThicknessOrthoData : IRobotThicknessOrthoData
	{
	}

	[ComImport, Guid("93400C57-7893-4510-A6AE-797503BD5300"), CoClass(typeof(RobotThicknessQuantitySurveyClass))]
	public interface RobotThicknessQuantitySurvey : IRobotThicknessQuantitySurvey
	{
	}

	/// <summary>
	/// The time history interfaces from here to the result server all have their own classes.
	/// </summary>
	[ComImport, Guid("7B7CBB08-B675-4297-819B-D8D25B919641"), CoClass(typeof(RobotTimeHistoryAnalysisParamsClass))]
	public interface RobotTimeHistoryAnalysisParams : IRobotTimeHistoryAnalysisParams
	{
	}

	[ComImport, Guid("C048F192-2DEB-4319-917C-73B7E43BA2DF"), CoClass(typeof(RobotTimeHistoryFunctionListClass))]
	public interface RobotTimeHistoryFunctionList : IRobotTimeHistoryFunctionList
	{
	}

	[ComImport, Guid("C59F5725-732D-4768-B254-D9CE5A58CF51"), CoClass(typeof(RobotTimeHistoryModalDecompositionParamsClass))]
	public interface RobotTimeHistoryModalDecompositionParams : IRobotTimeHistoryModalDecompositionParams
	{
	}

	[ComImport, Guid("3C14E85B-3278-414F-BEDD-F3941F209522"), CoClass(typeof(RobotTimeHistoryPointsCollectionClass))]
	public interface RobotTimeHistoryPointsCollection : IRobotTimeHistoryPointsCollection
	{
	}

	[ComImport, Guid("BE889CE6-3CC0-414D-B3B1-157995D00DD8"), CoClass(typeof(RobotTimeHistoryResultServerClass))]
	public interface RobotTimeHistoryResultServer : IRobotTimeHistoryResultServer
	{
	}

	/// <summary>
	/// The unit edition server can be created directly.
	/// </summary>
	[ComImport, Guid("7B3C66E3-E9C2-4C04-83ED-912166BDCFA0"), CoClass(typeof(RobotUnitEditionServerClass))]
	public interface RobotUnitEditionServer : IRobotUnitEditionServer
	{
	}

	/// <summary>
	/// Combines the unit manager with its events and has a CoClass, so it is both creatable and
	/// observable through a single type.
	/// </summary>
	[ComImport, Guid("72511532-C498-4A1E-8B84-0C40829909EE"), CoClass(typeof(RobotUnitMngrClass))]
	public interface RobotUnitMngr : IRobotUnitMngr, _IRobotUnitMngrEvents_Event
	{
	}

	/// <summary>
	/// The universal result access interface and the ones below it up to the wind simulation engine
	/// have no attributes.
	/// </summary>
	public interface RobotUniversalResultAccess : IRobotUniversalResultAccess
	{
	}

	public interface RobotValuesArray : IRobotValuesArray
	{
	}

	public interface RobotVariableMngr : IRobotVariableMngr
	{
	}

	public interface RobotVehicleLoadMngr : IRobotVehicleLoadMngr
	{
	}

	/// <summary>
	/// Derives from IRobotView2, so its members are those of that interface.
	/// </summary>
	public interface RobotView : IRobotView2
	{
	}

	public interface RobotViewBarMaps : IRobotViewBarMaps
	{
	}

	public interface RobotViewDetailedAnalysis : IRobotViewDetailedAnalysis
	{
	}

	public interface RobotViewDetailedAnalysisParams : IRobotViewDetailedAnalysisParams
	{
	}

	public interface RobotViewDiagramParams : IRobotViewDiagramParams
	{
	}

	public interface RobotViewInfluenceLines : IRobotViewInfluenceLines
	{
	}

	public interface RobotViewInfluenceLinesParams : IRobotViewInfluenceLinesParams
	{
	}

	/// <summary>
	/// The view manager is plain, so a view manager value has to come from another call.
	/// </summary>
	public interface RobotViewMngr : IRobotViewMngr
	{
	}

	public interface RobotViewPanelCuts : IRobotViewPanelCuts
	{
	}

	public interface RobotWindLoadsSimulationEngine : IRobotWindLoadsSimulationEngine
	{
	}

	/// <summary>
	/// The window interface is the last creatable type in this set; new RobotWindow() creates a
	/// RobotWindowClass.
	/// </summary>
	[ComImport, Guid("218FDEAA-AC60-433A-AC40-5F16B2803C71"), CoClass(typeof(RobotWindowClass))]
	public interface RobotWindow : IRobotWindow
	{
	}
}
