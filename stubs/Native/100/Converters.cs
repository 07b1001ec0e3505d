// Stands in for the converters of part 100's Module1 that the tagged converters of Module1.TaggedConvertersAndStdIterators forward
// to but that neither half defines: a native pointer becomes its proxy (not owned), a proxy becomes
// the native pointer it holds. Ids, points and documents, which this layer never builds, convert to
// nothing.
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.Steel;
using Autodesk.Revit.Proxy.DB.Structure;
using Autodesk.Revit.Proxy.DB.Structure.StructuralSections;
using Structure = Autodesk.Revit.DB.Structure;
using Sections = Autodesk.Revit.DB.Structure.StructuralSections;

internal unsafe partial class Module1
{
  internal static void ConvertConnectionTypeChangedServiceDataToNative(ConnectionTypeChangedServiceDataProxy managedObj, Structure.ConnectionTypeChangedServiceData** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : managedObj.getNativeObjectAsConnectionTypeChangedServiceData();
  }

  internal static void ConvertFramingProfileServiceDataToNative(FramingProfileServiceDataProxy managedObj, Autodesk.Revit.DB.Steel.FramingProfileServiceData** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : (Autodesk.Revit.DB.Steel.FramingProfileServiceData*)managedObj.NativeObject;
  }

  internal static void ConvertHoleDefinitionServiceDataToNative(HoleDefinitionServiceDataProxy managedObj, Structure.HoleDefinitionServiceData** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : managedObj.getNativeObjectAsHoleDefinitionServiceData();
  }

  internal static void ConvertStructuralSectionToNative(StructuralSectionProxy managedObj, Sections.StructuralSection** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : (Sections.StructuralSection*)managedObj.NativeObject;
  }

  internal static void ConvertStructuralSectionAnalysisParamsToNative(StructuralSectionAnalysisParamsProxy managedObj, Sections.StructuralSectionAnalysisParams** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : (Sections.StructuralSectionAnalysisParams*)managedObj.NativeObject;
  }

  internal static void ConvertFamilyInstanceToNative(FamilyInstanceProxy managedObj, Autodesk.Revit.DB.FamilyInstance** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = managedObj == null ? null : (Autodesk.Revit.DB.FamilyInstance*)managedObj.NativeObject;
  }

  /// <summary>
  /// Writes null whatever proxy is passed, so a document always reaches native code as a null
  /// pointer. The other ToNative converters here instead give the native pointer that the proxy
  /// holds.
  /// </summary>
  internal static void ConvertDocumentToNative(DocumentProxy managedObj, Autodesk.Revit.DB.ADocument** nativeObj, ManagedProxyToNativeParameter convParam)
  {
    *nativeObj = null;
  }

  /// <summary>
  /// These three have empty bodies. The value at nativeObj keeps whatever the caller put there,
  /// where a real converter would fill it from the proxy.
  /// </summary>
  internal static void ConvertElementIdToNative(ElementIdProxy managedObj, Autodesk.Revit.DB.ElementId* nativeObj, ManagedProxyToNativeParameter convParam) { }
  internal static void ConvertFailureDefinitionIdToNative(FailureDefinitionIdProxy managedObj, Autodesk.Revit.DB.FailureDefinitionId* nativeObj, ManagedProxyToNativeParameter convParam) { }
  internal static void ConvertXyzToNative(XYZProxy managedObj, XYZUtils.XYZ* nativeObj, ManagedProxyToNativeParameter convParam) { }

  internal static void ConvertJoistSystemToManaged(Structure.JoistSystem* nativeObj, ref BeamSystemProxy managedObj) { managedObj = nativeObj == null ? null : new BeamSystemProxy(nativeObj, false); }
  internal static void ConvertLoadCaseToManaged(Structure.LoadCase* nativeObj, ref LoadCaseProxy managedObj) { managedObj = nativeObj == null ? null : new LoadCaseProxy(nativeObj, false); }
  internal static void ConvertLoadCombinationToManaged(Structure.LoadCombination* nativeObj, ref LoadCombinationProxy managedObj) { managedObj = nativeObj == null ? null : new LoadCombinationProxy(nativeObj, false); }
  internal static void ConvertLoadUsageToManaged(Structure.LoadUsageElem* nativeObj, ref LoadUsageProxy managedObj) { managedObj = nativeObj == null ? null : new LoadUsageProxy(nativeObj, false); }
  internal static void ConvertLoadNatureToManaged(Structure.LoadNatureElem* nativeObj, ref LoadNatureProxy managedObj) { managedObj = nativeObj == null ? null : new LoadNatureProxy(nativeObj, false); }
  internal static void ConvertStructuralConnectionHandlerToManaged(Structure.StructuralConnectionHandler* nativeObj, ref StructuralConnectionHandlerProxy managedObj) { managedObj = nativeObj == null ? null : new StructuralConnectionHandlerProxy(nativeObj, false); }
  internal static void ConvertSteelElementPropertiesToManaged(Autodesk.Revit.DB.Steel.SteelElementCell* nativeObj, ref SteelElementPropertiesProxy managedObj) { managedObj = nativeObj == null ? null : new SteelElementPropertiesProxy(nativeObj, false); }
  internal static void ConvertSteelProxyElementToManaged(Autodesk.Revit.DB.Steel.SteelProxyElement* nativeObj, ref SteelProxyElementProxy managedObj) { managedObj = nativeObj == null ? null : new SteelProxyElementProxy(nativeObj, false); }
  internal static void ConvertStructuralConnectionApprovalTypeToManaged(Structure.StructuralConnectionApprovalType* nativeObj, ref StructuralConnectionApprovalTypeProxy managedObj) { managedObj = nativeObj == null ? null : new StructuralConnectionApprovalTypeProxy(nativeObj, false); }
  internal static void ConvertGCurveToManaged(Autodesk.Revit.DB.GCurve* nativeObj, ref CurveProxy managedObj) { managedObj = nativeObj == null ? null : new CurveProxy(nativeObj, false); }
  internal static void ConvertTrussToManaged(Structure.TrussElement* nativeObj, ref TrussProxy managedObj) { managedObj = nativeObj == null ? null : new TrussProxy(nativeObj, false); }
  internal static void ConvertStructuralSectionToManaged(Structure.StructuralSection* nativeObj, ref StructuralSectionProxy managedObj) { managedObj = nativeObj == null ? null : new StructuralSectionProxy(nativeObj, false); }
  internal static void ConvertStructuralSectionToManaged(OptionalStructuralSection* nativeObj, ref StructuralSectionProxy managedObj) { managedObj = nativeObj == null ? null : new StructuralSectionProxy(nativeObj, false); }

  // These proxies have no constructor from a native pointer: the stand-in gives no proxy.
  internal static void ConvertStructuralConnectionHandlerTypeToManaged(Structure.StructuralConnectionHandlerType* nativeObj, ref StructuralConnectionHandlerTypeProxy managedObj) { managedObj = null; }
  internal static void ConvertStructuralConnectionSettingsToManaged(Structure.StructuralConnectionSettings* nativeObj, ref StructuralConnectionSettingsProxy managedObj) { managedObj = null; }
  internal static void ConvertStructuralConnectionTypeToManaged(Structure.StructuralConnectionType* nativeObj, ref StructuralConnectionTypeProxy managedObj) { managedObj = null; }
  internal static void ConvertStructuralSettingsToManaged(Structure.StructuralSettings* nativeObj, ref StructuralSettingsProxy managedObj) { managedObj = null; }
}
