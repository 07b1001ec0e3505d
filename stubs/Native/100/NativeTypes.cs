// Stands in for the native (C++) types that part 100 uses only through pointers: empty structs,
// named and placed in the namespaces that the decompiled code names. Nothing reads their fields on
// the managed side.
// Module1 names these native types without their namespace; they are the same types as the
// namespaced ones that the rest of the part names.
global using ConnectedElementOrder = Autodesk.Revit.DB.Structure.ConnectedElementOrder;
global using ConnectionInputPoint = Autodesk.Revit.DB.Structure.ConnectionInputPoint;
global using ConnectionInputPointInfo = Autodesk.Revit.DB.Structure.ConnectionInputPointInfo;
global using ConnectionTypeChangedServiceData = Autodesk.Revit.DB.Structure.ConnectionTypeChangedServiceData;
global using ControlledConstDocAccess = Autodesk.Revit.DB.ControlledConstDocAccess;
global using Element = Autodesk.Revit.DB.Element;
global using FramingProfileServiceData = Autodesk.Revit.DB.Steel.FramingProfileServiceData;
global using GCurve = Autodesk.Revit.DB.GCurve;
global using GeomObjectType = Autodesk.Revit.DB.Steel.GeomObjectType;
global using JoistSystem = Autodesk.Revit.DB.Structure.JoistSystem;
global using Level = Autodesk.Revit.DB.Level;
global using LoadCase = Autodesk.Revit.DB.Structure.LoadCase;
global using LoadCaseCategory = Autodesk.Revit.DB.Structure.LoadCaseCategory;
global using LoadCombination = Autodesk.Revit.DB.Structure.LoadCombination;
global using LoadCombinationState = Autodesk.Revit.DB.Structure.LoadCombinationState;
global using LoadCombinationType = Autodesk.Revit.DB.Structure.LoadCombinationType;
global using LoadNatureElem = Autodesk.Revit.DB.Structure.LoadNatureElem;
global using LoadUsageElem = Autodesk.Revit.DB.Structure.LoadUsageElem;
global using ModifyConnectionParametersServiceData = Autodesk.Revit.DB.Structure.ModifyConnectionParametersServiceData;
global using ModifyConnectionRangesServiceData = Autodesk.Revit.DB.Structure.ModifyConnectionRangesServiceData;
global using Pick = Autodesk.Revit.DB.Pick;
global using SketchPlane = Autodesk.Revit.DB.SketchPlane;
global using SteelElementCell = Autodesk.Revit.DB.Steel.SteelElementCell;
global using SteelElementRegenChangeType = Autodesk.Revit.DB.Structure.SteelElementRegenChangeType;
global using SteelProxyElement = Autodesk.Revit.DB.Steel.SteelProxyElement;
global using StructuralConnectionApplyTo = Autodesk.Revit.DB.Structure.StructuralConnectionApplyTo;
global using StructuralConnectionApprovalType = Autodesk.Revit.DB.Structure.StructuralConnectionApprovalType;
global using StructuralConnectionCodeCheckingStatus = Autodesk.Revit.DB.Structure.StructuralConnectionCodeCheckingStatus;
global using StructuralConnectionHandler = Autodesk.Revit.DB.Structure.StructuralConnectionHandler;
global using StructuralConnectionMatchType = Autodesk.Revit.DB.Structure.StructuralConnectionMatchType;
global using StructuralConnectionTypeInfoData = Autodesk.Revit.DB.Structure.StructuralConnectionTypeInfoData;
global using StructuralConnectionsProviderData = Autodesk.Revit.DB.Structure.StructuralConnectionsProviderData;
global using StructuralSectionErrorCode = Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionErrorCode;
global using StructuralSectionsServiceData = Autodesk.Revit.DB.Structure.StructuralSectionsServiceData;
global using YJustification = Autodesk.Revit.DB.Structure.YJustification;
global using ZJustification = Autodesk.Revit.DB.Structure.ZJustification;


internal partial struct AString
{
}

internal partial struct AvsHandle
{
}

internal partial struct AxcHandle
{
}

internal partial struct CodeCheckingParameterServiceData
{
}

internal partial struct ElementIterationOptions
{
}

internal partial struct EntryHandle
{
}

internal partial struct ExtElemChangeBeamSectionRegistry
{
}

internal partial struct GUIDvalue
{
}

internal partial struct IExtElemChangeBeamSection
{
}

internal partial struct IExtElemChangeBeamSectionBridgeCreatorConstructor
{
}

internal partial struct IFramingProfileServerBridgeCreatorConstructor
{
}

internal partial struct IHoleDefinitionServerBridgeCreatorConstructor
{
}

internal partial struct IModifyConnectionParametersServerBridgeCreatorConstructor
{
}

internal partial struct IModifyConnectionRangesServerBridgeCreatorConstructor
{
}

internal partial struct IStructuralConnectionsProviderBridgeCreatorConstructor
{
}

internal partial struct IStructuralSectionsServerBridgeCreatorConstructor
{
}

internal partial struct IuHandle
{
}

internal partial struct JoistSystemAttr
{
}

internal partial struct JoistSystemBase
{
}

internal partial struct LineLoadType
{
}

internal partial struct LoadBase
{
}

internal partial struct LoadComponent
{
}

internal partial struct LoadTypeBase
{
}

internal partial struct ConnectionInputPointOwner
{
}

internal partial struct StructuralElementDefinitionDataOwner
{
}

internal partial struct OptionalStructuralSection
{
}

internal partial struct RegistryHandle
{
}

internal partial struct LoadComponentOwner
{
}

internal partial struct NativeBlock93
{
}

internal partial struct NativeCodeCheckingWeakPointer
{
}

internal partial struct NativeConnectionTypeChangedWeakPointer
{
}

internal partial struct NativeConnectionsProviderDataLink
{
}

internal partial struct NativeConnectionsProviderRegistryLink
{
}

internal partial struct NativeExtElemRegistryWeakPointer
{
}

internal partial struct NativeExtElemSectionWeakPointer
{
}

internal partial struct NativeFramingProfileWeakPointer
{
}

internal partial struct NativeSectionsServiceDataLink
{
}

internal partial struct NativeSteelElementCellLink
{
}

internal partial struct NativeStructuralConnectionTypeInfoWeakPointer
{
}

internal partial struct PointLoadType
{
}

internal partial struct ProxyLink
{
}

internal partial struct ReferenceableClass
{
}

internal partial struct StructuralConnectionsProviderRegistry
{
}

internal partial struct Subelement
{
}

internal partial struct WithFill
{
}

internal partial struct XYZUtils
{
  internal partial struct XYZ
  {
  }
}

internal partial struct _api_proxytype_tag_astring
{
}

internal partial struct _api_proxytype_tag_elementid
{
}

internal partial struct _api_proxytype_tag_enum
{
}

internal partial struct _api_proxytype_tag_guid
{
}

internal partial struct _api_proxytype_tag_implicit
{
}

internal partial struct _api_proxytype_tag_owner
{
}

internal partial struct _api_proxytype_tag_refclass
{
}

internal partial struct _api_proxytype_tag_xyz
{
}

internal partial struct ProxyLinkHandle
{
}

internal partial struct ProxyLinkRefHandle
{
}

internal partial struct ClearableHandle
{
}

internal partial struct LoadHandle
{
}

internal partial struct PrimaryHandle
{
}

internal partial struct SecondaryHandle
{
}

internal partial struct SteelHandle
{
}

internal partial struct TypeInfoHandle
{
}

internal partial struct MatchTypeHandle
{
}

internal partial struct ApprovalHandle
{
}

internal partial struct InputPointHandle
{
}

namespace Autodesk.Revit.DB
{
  internal partial struct ADocument
  {
  }

  internal partial struct ControlledConstDocAccess
  {
  }

  internal partial struct Element
  {
  }

  internal partial struct ElementId
  {
  }

  internal partial struct FailureDefinitionId
  {
  }

  internal partial struct FamilyInstance
  {
  }

  internal partial struct GCurve
  {
  }

  internal partial struct Level
  {
  }

  internal partial struct Pick
  {
  }

  internal partial struct SketchPlane
  {
  }

}

namespace Autodesk.Revit.DB.Steel
{
  internal partial struct FramingProfileServiceData
  {
  }

  internal partial struct GeomObjectType
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct SteelElementCell
  {
  }

  internal partial struct SteelProxyElement
  {
  }

}

namespace Autodesk.Revit.DB.Structure
{
  internal partial struct ConnectedElementOrder
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct ConnectionInputPoint
  {
  }

  internal partial struct ConnectionInputPointInfo
  {
  }

  internal partial struct ConnectionTypeChangedServiceData
  {
  }

  internal partial struct HoleDefinitionServiceData
  {
  }

  internal partial struct JoistSystem
  {
  }

  internal partial struct LoadCase
  {
  }

  internal partial struct LoadCaseCategory
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct LoadCombination
  {
  }

  internal partial struct LoadCombinationState
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct LoadCombinationType
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct LoadNatureElem
  {
  }

  internal partial struct LoadOrientTo
  {
  }

  internal partial struct LoadUsageElem
  {
  }

  internal partial struct ModifyConnectionParametersServiceData
  {
  }

  internal partial struct ModifyConnectionRangesServiceData
  {
  }

  internal partial struct SteelElementRegenChangeType
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct StructuralConnectionApplyTo
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct StructuralConnectionApprovalType
  {
  }

  internal partial struct StructuralConnectionCodeCheckingStatus
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct StructuralConnectionHandler
  {
  }

  internal partial struct StructuralConnectionHandlerType
  {
  }

  internal partial struct StructuralConnectionMatchType
  {
  }

  internal partial struct StructuralConnectionSettings
  {
  }

  internal partial struct StructuralConnectionType
  {
  }

  internal partial struct StructuralConnectionTypeInfoData
  {
  }

  internal partial struct StructuralConnectionsProviderData
  {
  }

  internal partial struct StructuralSection
  {
  }

  internal partial struct StructuralSectionsServiceData
  {
  }

  internal partial struct StructuralSettings
  {
  }

  internal partial struct TrussElement
  {
  }

  internal partial struct YJustification
  {
    internal partial struct Enum
    {
    }
  }

  internal partial struct ZJustification
  {
    internal partial struct Enum
    {
    }
  }

}

namespace Autodesk.Revit.DB.Structure.StructuralSections
{
  internal partial struct StructuralElementDefinitionData
  {
  }

  internal partial struct StructuralSection
  {
  }

  internal partial struct StructuralSectionAnalysisParams
  {
  }

  internal partial struct StructuralSectionErrorCode
  {
    internal partial struct Enum
    {
    }
  }

}

namespace crs
{
  internal partial struct CrsAudHandle
  {
  }

  internal partial struct CrsAvyHandle
  {
  }

  internal partial struct CrsAwhAllocator
  {
  }

  internal partial struct CrsAwiHandle
  {
  }

  internal partial struct CrsAwjHandle
  {
  }

  internal partial struct CrsAwkHandle
  {
  }

  internal partial struct CrsHwHandle
  {
  }

}

namespace std
{
  internal partial struct AueBase
  {
  }

  internal partial struct HbBase
  {
  }

  internal partial struct StdAueBuffer
  {
  }

  internal partial struct StdAvlBuffer
  {
  }

  internal partial struct StdAvvBuffer
  {
  }

  internal partial struct StdBuffer
  {
  }

}

namespace std
{
  internal partial struct ConnectionInputPointInfoIterator
  {
  }

  internal partial struct ConnectionInputPointIterator
  {
  }

  internal partial struct ElementIdIterator
  {
  }

  internal partial struct EntryIterator
  {
  }

  internal partial struct FailureDefinitionIdIterator
  {
  }

  internal partial struct GuidValueIterator
  {
  }

  internal partial struct LoadComponentOwnerIterator
  {
  }

  internal partial struct NativeBlock93Iterator
  {
  }

  internal partial struct StructuralConnectionMatchTypeIterator
  {
  }

}

namespace m
{
}
