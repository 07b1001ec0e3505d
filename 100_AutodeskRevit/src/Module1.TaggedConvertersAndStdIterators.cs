internal partial class Module1 {
	/// <summary>
	/// Wraps a native ConnectionTypeChangedServiceData pointer in a new proxy, or sets managedObj
	/// to null when the pointer is null, so callers can tell a missing object from a present one.
	/// Each call builds a fresh proxy, so two calls on the same pointer give two distinct proxy
	/// objects. The tag parameter only selects this overload by its type. The same null-or-wrap
	/// pattern with false as the second constructor argument repeats for every service-data
	/// ToManaged converter below.
	/// </summary>
	internal static unsafe void ConvertConnectionTypeChangedServiceDataToManaged(global::Autodesk.Revit.DB.Structure.ConnectionTypeChangedServiceData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.ConnectionTypeChangedServiceDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				// Checking null first keeps a null native pointer from ever reaching the proxy
				// constructor.
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.ConnectionTypeChangedServiceDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Tagged managed-to-native entry point that forwards to the untagged overload with the same
	/// name. managedObj arrives by ref but is passed on by value, so the callee cannot replace the
	/// caller's proxy. nativeObj is a pointer to a pointer, which lets the callee hand a native
	/// address back to the caller.
	/// </summary>
	internal static unsafe void ConvertConnectionTypeChangedServiceDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.ConnectionTypeChangedServiceDataProxy managedObj, global::Autodesk.Revit.DB.Structure.ConnectionTypeChangedServiceData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertConnectionTypeChangedServiceDataToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Same forwarding pattern for documents: a DocumentProxy becomes a native ADocument pointer
	/// stored through the double pointer.
	/// </summary>
	internal static unsafe void ConvertDocumentToNative(ref global::Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, global::Autodesk.Revit.DB.ADocument** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertDocumentToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Unlike the reference-class converters, this one takes the proxy by value and a single
	/// ElementId pointer, so the target is an ElementId slot rather than a pointer slot. The
	/// elementid tag type keeps this overload apart from the refclass ones.
	/// </summary>
	internal static unsafe void ConvertElementIdToNative(global::Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj, global::Autodesk.Revit.DB.ElementId* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_elementid tag) 
			{
				ConvertElementIdToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Null-or-wrap conversion for framing profile service data, following the same pattern as the
	/// connection-type converter above.
	/// </summary>
	internal static unsafe void ConvertFramingProfileServiceDataToManaged(global::Autodesk.Revit.DB.Steel.FramingProfileServiceData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Steel.FramingProfileServiceDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Steel.FramingProfileServiceDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Forwards the steel framing profile proxy to its untagged overload; the tag only picks this
	/// signature.
	/// </summary>
	internal static unsafe void ConvertFramingProfileServiceDataToNative(ref global::Autodesk.Revit.Proxy.DB.Steel.FramingProfileServiceDataProxy managedObj, global::Autodesk.Revit.DB.Steel.FramingProfileServiceData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertFramingProfileServiceDataToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Null-or-wrap conversion for hole definition service data; a null native pointer gives a null
	/// proxy.
	/// </summary>
	internal static unsafe void ConvertHoleDefinitionServiceDataToManaged(global::Autodesk.Revit.DB.Structure.HoleDefinitionServiceData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.HoleDefinitionServiceDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.HoleDefinitionServiceDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Forwards the hole definition proxy to its untagged overload.
	/// </summary>
	internal static unsafe void ConvertHoleDefinitionServiceDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.HoleDefinitionServiceDataProxy managedObj, global::Autodesk.Revit.DB.Structure.HoleDefinitionServiceData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertHoleDefinitionServiceDataToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Null-or-wrap conversion for modify-connection-parameters service data.
	/// </summary>
	internal static unsafe void ConvertModifyConnectionParametersServiceDataToManaged(global::Autodesk.Revit.DB.Structure.ModifyConnectionParametersServiceData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.ModifyConnectionParametersServiceDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.ModifyConnectionParametersServiceDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// The forwarding target is named ConvertModifyConnectionParametersToNative, without
	/// "ServiceData", so a rename search on the full type name will not find it.
	/// </summary>
	internal static unsafe void ConvertModifyConnectionParametersServiceDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.ModifyConnectionParametersServiceDataProxy managedObj, global::Autodesk.Revit.DB.Structure.ModifyConnectionParametersServiceData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertModifyConnectionParametersToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Null-or-wrap conversion for modify-connection-ranges service data.
	/// </summary>
	internal static unsafe void ConvertModifyConnectionRangesServiceDataToManaged(global::Autodesk.Revit.DB.Structure.ModifyConnectionRangesServiceData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.ModifyConnectionRangesServiceDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.ModifyConnectionRangesServiceDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Forwards to ConvertModifyConnectionRangesToNative, which also drops "ServiceData" from its
	/// name.
	/// </summary>
	internal static unsafe void ConvertModifyConnectionRangesServiceDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.ModifyConnectionRangesServiceDataProxy managedObj, global::Autodesk.Revit.DB.Structure.ModifyConnectionRangesServiceData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertModifyConnectionRangesToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Null-or-wrap conversion for structural connections provider data.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionsProviderDataToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionsProviderData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionsProviderDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionsProviderDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Null-or-wrap conversion for structural connection type info data.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionTypeInfoDataToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionTypeInfoData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionTypeInfoDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionTypeInfoDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Forwards to ConvertStructuralConnectionsProviderToNative, whose name drops "Data".
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionsProviderDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionsProviderDataProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralConnectionsProviderData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionsProviderToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards to ConvertStructuralConnectionTypeInfoToNative, whose name drops "Data".
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionTypeInfoDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionTypeInfoDataProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralConnectionTypeInfoData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionTypeInfoToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Null-or-wrap conversion for structural sections service data.
	/// </summary>
	internal static unsafe void ConvertStructuralSectionsServiceDataToManaged(global::Autodesk.Revit.DB.Structure.StructuralSectionsServiceData* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSectionsServiceDataProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				if(nativeObj == null) {
					managedObj = null;
				} else {
					managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.StructuralSectionsServiceDataProxy(nativeObj, false);
				}
			}
	/// <summary>
	/// Forwards to ConvertStructuralSectionsServiceToNative, whose name drops "Data".
	/// </summary>
	internal static unsafe void ConvertStructuralSectionsServiceDataToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSectionsServiceDataProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralSectionsServiceData** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralSectionsServiceToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards a sketch plane proxy to the untagged overload, which writes through the SketchPlane
	/// double pointer.
	/// </summary>
	internal static unsafe void ConvertSketchPlaneToNative(ref global::Autodesk.Revit.Proxy.DB.SketchPlaneProxy managedObj, global::Autodesk.Revit.DB.SketchPlane** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertSketchPlaneToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// A native JoistSystem is converted into a BeamSystemProxy, so the managed side sees joist
	/// systems as beam systems. managedObj is passed on by ref, so the untagged overload assigns
	/// the result directly into the caller's variable.
	/// </summary>
	internal static unsafe void ConvertJoistSystemToManaged(global::Autodesk.Revit.DB.Structure.JoistSystem* nativeObj, ref global::Autodesk.Revit.Proxy.DB.BeamSystemProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertJoistSystemToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Like the ElementId converter, this takes the proxy by value and a single XYZ pointer, so the
	/// target is an XYZ value slot. The xyz tag type selects it.
	/// </summary>
	internal static unsafe void ConvertXyzToNative(global::Autodesk.Revit.Proxy.DB.XYZProxy managedObj, global::XYZUtils.XYZ* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_xyz tag) 
			{
				ConvertXyzToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards a level proxy to the untagged overload writing a native Level pointer.
	/// </summary>
	internal static unsafe void ConvertLevelToNative(ref global::Autodesk.Revit.Proxy.DB.LevelProxy managedObj, global::Autodesk.Revit.DB.Level** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertLevelToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards to the untagged overload, passing managedObj by ref so the callee sets the caller's
	/// proxy variable.
	/// </summary>
	internal static unsafe void ConvertLoadCaseToManaged(global::Autodesk.Revit.DB.Structure.LoadCase* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCaseProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertLoadCaseToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Builds a new managed string from the character buffer returned by GetAStringBuffer. The
	/// string constructor copies up to the first null character, so later changes to the native
	/// AString do not show up in managedObj.
	/// </summary>
	internal static unsafe void ConvertAStringToManaged(global::AString* nativeObj, ref string managedObj, global::_api_proxytype_tag_astring tag) 
			{
				managedObj = new string(GetAStringBuffer(nativeObj));
			}
	/// <summary>
	/// Reads the four bytes at nativeObj as an int and casts it to the proxy enum, so numeric
	/// values carry over unchanged: a native value of 3 becomes proxy value 3. A C# enum cast does
	/// not validate, so a value with no matching proxy member still passes through.
	/// </summary>
	internal static unsafe void ConvertLoadOrientToToManaged(global::Autodesk.Revit.DB.Structure.LoadOrientTo* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadOrientToProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.LoadOrientToProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Writes the proxy enum's numeric value as four bytes into the native enum slot. The native
	/// enum storage must be at least four bytes wide.
	/// </summary>
	internal static unsafe void ConvertLoadOrientToToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.LoadOrientToProxy managedObj, global::Autodesk.Revit.DB.Structure.LoadOrientTo* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Same four-byte reinterpretation for load combination types; the values on both sides must
	/// line up one-to-one.
	/// </summary>
	internal static unsafe void ConvertLoadCombinationTypeToManaged(global::Autodesk.Revit.DB.Structure.LoadCombinationType.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationTypeProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationTypeProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Reverse direction of the load combination type conversion, writing the int value into native
	/// storage.
	/// </summary>
	internal static unsafe void ConvertLoadCombinationTypeToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationTypeProxy managedObj, global::Autodesk.Revit.DB.Structure.LoadCombinationType.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Reads a load combination state as a raw int and casts it to the proxy enum.
	/// </summary>
	internal static unsafe void ConvertLoadCombinationStateToManaged(global::Autodesk.Revit.DB.Structure.LoadCombinationState.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationStateProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationStateProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Writes a load combination state back as a raw int.
	/// </summary>
	internal static unsafe void ConvertLoadCombinationStateToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationStateProxy managedObj, global::Autodesk.Revit.DB.Structure.LoadCombinationState.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Forwards to the untagged overload, which assigns managedObj through the ref.
	/// </summary>
	internal static unsafe void ConvertLoadCombinationToManaged(global::Autodesk.Revit.DB.Structure.LoadCombination* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCombinationProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertLoadCombinationToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Doubles have the same layout on both sides, so a plain copy through the pointer is the whole
	/// conversion.
	/// </summary>
	internal static unsafe void ConvertDoubleToNative(ref double managedObj, double* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_implicit tag) 
			{
				*nativeObj = managedObj;
			}
	/// <summary>
	/// Copies the native double into the caller's variable.
	/// </summary>
	internal static unsafe void ConvertDoubleToManaged(double* nativeObj, ref double managedObj, global::_api_proxytype_tag_implicit tag) 
			{
				managedObj = *nativeObj;
			}
	/// <summary>
	/// Writes the load case category as its int value into the native enum slot.
	/// </summary>
	internal static unsafe void ConvertLoadCaseCategoryToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.LoadCaseCategoryProxy managedObj, global::Autodesk.Revit.DB.Structure.LoadCaseCategory.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// The native type is LoadUsageElem while the proxy is LoadUsageProxy; the untagged overload
	/// bridges the two names.
	/// </summary>
	internal static unsafe void ConvertLoadUsageToManaged(global::Autodesk.Revit.DB.Structure.LoadUsageElem* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadUsageProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertLoadUsageToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Native LoadNatureElem maps to LoadNatureProxy through the untagged overload.
	/// </summary>
	internal static unsafe void ConvertLoadNatureToManaged(global::Autodesk.Revit.DB.Structure.LoadNatureElem* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.LoadNatureProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertLoadNatureToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Forwards the handler proxy to the untagged overload writing a native handler pointer.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionHandlerToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionHandlerProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralConnectionHandler** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionHandlerToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards to the untagged overload, which assigns the handler proxy by ref.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionHandlerToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionHandler* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionHandlerProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionHandlerToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Forwards an element proxy to the untagged overload writing a native Element pointer.
	/// </summary>
	internal static unsafe void ConvertElementToNative(ref global::Autodesk.Revit.Proxy.DB.ElementProxy managedObj, global::Autodesk.Revit.DB.Element** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertElementToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// The native side is a SteelElementCell while the managed side is SteelElementPropertiesProxy;
	/// the untagged overload does the mapping.
	/// </summary>
	internal static unsafe void ConvertSteelElementPropertiesToManaged(global::Autodesk.Revit.DB.Steel.SteelElementCell* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Steel.SteelElementPropertiesProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertSteelElementPropertiesToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// A ReferenceProxy becomes a native Pick pointer through ConvertReferenceToConstPick, so the
	/// name change from Reference to Pick happens here.
	/// </summary>
	internal static unsafe void ConvertReferenceToNative(ref global::Autodesk.Revit.Proxy.DB.ReferenceProxy managedObj, global::Autodesk.Revit.DB.Pick** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertReferenceToConstPick(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Writes the steel regeneration change type as its int value.
	/// </summary>
	internal static unsafe void ConvertSteelElementRegenChangeTypeToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.SteelElementRegenChangeTypeProxy managedObj, global::Autodesk.Revit.DB.Structure.SteelElementRegenChangeType.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Uses the guid tag type with a single FailureDefinitionId pointer, so the native identifier
	/// is a value slot rather than a pointer slot.
	/// </summary>
	internal static unsafe void ConvertFailureDefinitionIdToNative(ref global::Autodesk.Revit.Proxy.DB.FailureDefinitionIdProxy managedObj, global::Autodesk.Revit.DB.FailureDefinitionId* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_guid tag) 
			{
				ConvertFailureDefinitionIdToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Reads the geometry object type as a raw int and casts it to the proxy enum.
	/// </summary>
	internal static unsafe void ConvertGeomObjectTypeToManaged(global::Autodesk.Revit.DB.Steel.GeomObjectType.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Steel.GeomObjectTypeProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Steel.GeomObjectTypeProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Writes the geometry object type back as a raw int.
	/// </summary>
	internal static unsafe void ConvertGeomObjectTypeToNative(ref global::Autodesk.Revit.Proxy.DB.Steel.GeomObjectTypeProxy managedObj, global::Autodesk.Revit.DB.Steel.GeomObjectType.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Forwards to the untagged overload, which assigns the steel proxy element by ref.
	/// </summary>
	internal static unsafe void ConvertSteelProxyElementToManaged(global::Autodesk.Revit.DB.Steel.SteelProxyElement* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Steel.SteelProxyElementProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertSteelProxyElementToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Reads the connected element order as a raw int.
	/// </summary>
	internal static unsafe void ConvertConnectedElementOrderToManaged(global::Autodesk.Revit.DB.Structure.ConnectedElementOrder.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.ConnectedElementOrderProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.ConnectedElementOrderProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Writes the connected element order as a raw int.
	/// </summary>
	internal static unsafe void ConvertConnectedElementOrderToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.ConnectedElementOrderProxy managedObj, global::Autodesk.Revit.DB.Structure.ConnectedElementOrder.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Forwards the match type proxy to the untagged overload writing through the double pointer.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionMatchTypeToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionMatchTypeProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralConnectionMatchType** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionMatchTypeToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards to the untagged overload for approval types, which assigns by ref.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionApprovalTypeToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionApprovalType* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionApprovalTypeProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionApprovalTypeToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Takes the same DocumentProxy type as ConvertDocumentToNative but targets a
	/// ControlledConstDocAccess pointer, so the native pointer type alone decides which overload
	/// runs. The work goes to ConvertDocumentToControlledAccess.
	/// </summary>
	internal static unsafe void ConvertControlledConstDocAccessToNative(ref global::Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, global::Autodesk.Revit.DB.ControlledConstDocAccess** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertDocumentToControlledAccess(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Reads the code-checking status as a raw int and casts it to the proxy enum.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionCodeCheckingStatusToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionCodeCheckingStatus.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionCodeCheckingStatusProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionCodeCheckingStatusProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Writes the code-checking status back as a raw int.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionCodeCheckingStatusToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionCodeCheckingStatusProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralConnectionCodeCheckingStatus.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Takes the object out of a native owner. The first eight bytes of the owner hold the object's
	/// address; zero gives a null proxy. Otherwise the address is cast to a ConnectionInputPoint
	/// pointer, the owner slot is set to zero, and a proxy is built over the address. For example,
	/// a slot holding 4096 yields a proxy over address 4096 and leaves the slot at 0, so converting
	/// the same owner again yields null.
	/// </summary>
	internal static unsafe void ConvertConnectionInputPointToManaged(global::ConnectionInputPointOwner* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.ConnectionInputPointProxy managedObj, global::_api_proxytype_tag_owner tag) 
			{
				// Reading a long assumes the owner starts with a 64-bit address.
				long h = *((long*)(nativeObj));
				if(h == 0) {
					managedObj = null;
				} else {
					if(h == 0) {
						managedObj = null;
					} else {
						global::Autodesk.Revit.DB.Structure.ConnectionInputPoint* n = (global::Autodesk.Revit.DB.Structure.ConnectionInputPoint*)(h);
						*((long*)(nativeObj)) = 0;
						managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.ConnectionInputPointProxy(n);
					}
				}
			}
	/// <summary>
	/// Forwards to the untagged overload for handler types, which assigns by ref.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionHandlerTypeToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionHandlerType* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionHandlerTypeProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionHandlerTypeToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Stores the full 64-bit value of the nint into the void pointer slot, so the address passes
	/// through unchanged.
	/// </summary>
	internal static unsafe void ConvertIntPtrToNative(ref nint managedObj, void** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_implicit tag) 
			{
				*((long*)(nativeObj)) = ((long)(managedObj));
			}
	/// <summary>
	/// Forwards to the untagged overload for connection settings.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionSettingsToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionSettings* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionSettingsProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionSettingsToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Reads the apply-to setting as a raw int.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionApplyToToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionApplyTo.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionApplyToProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionApplyToProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Writes the apply-to setting back as a raw int.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionApplyToToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionApplyToProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralConnectionApplyTo.Enum* nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_enum tag) 
			{
				*((int*)(nativeObj)) = (int)managedObj;
			}
	/// <summary>
	/// Forwards to the untagged overload for connection types.
	/// </summary>
	internal static unsafe void ConvertStructuralConnectionTypeToManaged(global::Autodesk.Revit.DB.Structure.StructuralConnectionType* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralConnectionTypeProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralConnectionTypeToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// A zero in the first eight bytes of the optional gives a null proxy. Otherwise the optional
	/// pointer itself goes to a ConvertStructuralSectionToManaged overload taking that type. Unlike
	/// the owner converters, the native slot is not cleared here.
	/// </summary>
	internal static unsafe void ConvertOptionalStructuralSectionToManaged(global::OptionalStructuralSection* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralSectionProxy managedObj, global::_api_proxytype_tag_owner tag) 
			{
				if((*((long*)(nativeObj)) == 0)) {
					managedObj = null;
				} else {
					ConvertStructuralSectionToManaged(nativeObj, ref managedObj);
				}
			}
	/// <summary>
	/// Forwards a structural section proxy to the untagged overload writing a native section
	/// pointer.
	/// </summary>
	internal static unsafe void ConvertStructuralSectionToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralSectionProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralSection** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralSectionToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Same take-from-owner steps as the connection input point converter: read the eight-byte
	/// address, return null on zero, otherwise clear the owner slot and wrap the address. This
	/// proxy is constructed with true as its second argument, where the service-data converters
	/// pass false.
	/// </summary>
	internal static unsafe void ConvertStructuralElementDefinitionDataToManaged(global::StructuralElementDefinitionDataOwner* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralElementDefinitionDataProxy managedObj, global::_api_proxytype_tag_owner tag) 
			{
				long h = *((long*)(nativeObj));
				if(h == 0) {
					managedObj = null;
				} else {
					if(h == 0) {
						managedObj = null;
					} else {
						global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralElementDefinitionData* n = (global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralElementDefinitionData*)(h);
						*((long*)(nativeObj)) = 0;
						managedObj = new global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralElementDefinitionDataProxy(n, true);
					}
				}
			}
	/// <summary>
	/// Reads the section error code as a raw int and casts it to the proxy enum.
	/// </summary>
	internal static unsafe void ConvertStructuralSectionErrorCodeToManaged(global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionErrorCode.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralSectionErrorCodeProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralSectionErrorCodeProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// A native GCurve is exposed as a CurveProxy through the untagged overload.
	/// </summary>
	internal static unsafe void ConvertGCurveToManaged(global::Autodesk.Revit.DB.GCurve* nativeObj, ref global::Autodesk.Revit.Proxy.DB.CurveProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertGCurveToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Reads the Y justification as a raw int.
	/// </summary>
	internal static unsafe void ConvertYJustificationToManaged(global::Autodesk.Revit.DB.Structure.YJustification.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.YJustificationProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.YJustificationProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// Reads the Z justification as a raw int.
	/// </summary>
	internal static unsafe void ConvertZJustificationToManaged(global::Autodesk.Revit.DB.Structure.ZJustification.Enum* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.ZJustificationProxy managedObj, global::_api_proxytype_tag_enum tag) 
			{
				managedObj = (global::Autodesk.Revit.Proxy.DB.Structure.ZJustificationProxy)(*((int*)(nativeObj)));
			}
	/// <summary>
	/// This native type sits in the Structure namespace, not StructuralSections, so it is a
	/// different overload from the one used for optional sections.
	/// </summary>
	internal static unsafe void ConvertStructuralSectionToManaged(global::Autodesk.Revit.DB.Structure.StructuralSection* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralSectionProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralSectionToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Forwards analysis parameters to the untagged overload writing through the double pointer.
	/// </summary>
	internal static unsafe void ConvertStructuralSectionAnalysisParamsToNative(ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSections.StructuralSectionAnalysisParamsProxy managedObj, global::Autodesk.Revit.DB.Structure.StructuralSections.StructuralSectionAnalysisParams** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralSectionAnalysisParamsToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// Forwards to the untagged overload for structural settings.
	/// </summary>
	internal static unsafe void ConvertStructuralSettingsToManaged(global::Autodesk.Revit.DB.Structure.StructuralSettings* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.StructuralSettingsProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertStructuralSettingsToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Forwards a family instance proxy to the untagged overload.
	/// </summary>
	internal static unsafe void ConvertFamilyInstanceToNative(ref global::Autodesk.Revit.Proxy.DB.FamilyInstanceProxy managedObj, global::Autodesk.Revit.DB.FamilyInstance** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertFamilyInstanceToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// A CurveProxy becomes a native GCurve pointer, the reverse of the GCurve-to-CurveProxy
	/// converter above.
	/// </summary>
	internal static unsafe void ConvertCurveToNative(ref global::Autodesk.Revit.Proxy.DB.CurveProxy managedObj, global::Autodesk.Revit.DB.GCurve** nativeObj, global::Autodesk.Revit.Proxy.ManagedProxyToNativeParameter convParam, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertCurveToNative(managedObj, nativeObj, convParam);
			}
	/// <summary>
	/// A native TrussElement maps to TrussProxy through the untagged overload.
	/// </summary>
	internal static unsafe void ConvertTrussToManaged(global::Autodesk.Revit.DB.Structure.TrussElement* nativeObj, ref global::Autodesk.Revit.Proxy.DB.Structure.TrussProxy managedObj, global::_api_proxytype_tag_refclass tag) 
			{
				ConvertTrussToManaged(nativeObj, ref managedObj);
			}
	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal static unsafe global::std.StdBuffer* ReturnStdBufferPointer(global::std.StdBuffer* _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Passes the same address twice, once as an AueBase and once as an AxcHandle, to
	/// DestroyAueContents. Only the contents are torn down; the block at p is not freed here.
	/// </summary>
	internal static unsafe void DestroyStdAueObject(global::crs.CrsAudHandle* h, global::std.StdAueBuffer* p) {
		DestroyAueContents(((global::std.AueBase*)(p)), ((global::AxcHandle*)(p)));
	}
	/// <summary>
	/// Same pattern for Hb buffers: one address passed as both HbBase and IuHandle to
	/// DestroyHbContents.
	/// </summary>
	internal static unsafe void DestroyStdHbObject(global::crs.CrsHwHandle* h, global::std.StdBuffer* p) {
		DestroyHbContents(((global::std.HbBase*)(p)), ((global::IuHandle*)(p)));
	}
	internal static unsafe void ReleaseStdAvvObject(global::std.StdAvvBuffer* h) {
	}
	/// <summary>
	/// Destroys the contents first, then frees the block only when bit 0 of flags is set. With
	/// flags 1 or 3 the block goes to delete; with 0 or 2 only the contents are destroyed. The
	/// pointer is returned in both cases.
	/// </summary>
	internal static unsafe void* DeleteStdAueObject(global::std.StdAueBuffer* h, uint flags) {
		DestroyAueContents(((global::std.AueBase*)(h)), ((global::AxcHandle*)(h)));
		if((flags & 1) != 0) {
			delete(h, 16);
		}
		return h;
	}
	/// <summary>
	/// Hb counterpart of the flagged delete: contents are always destroyed, and the block is freed
	/// only when flags has bit 0 set.
	/// </summary>
	internal static unsafe void* DeleteStdHbObject(global::std.StdBuffer* h, uint flags) {
		DestroyHbContents(((global::std.HbBase*)(h)), ((global::IuHandle*)(h)));
		if((flags & 1) != 0) {
			delete(h, 16);
		}
		return h;
	}
	/// <summary>
	/// Acts like the flagged delete with flags 0: contents are destroyed and the block is kept.
	/// </summary>
	internal static unsafe void DestructStdAueObject(global::std.StdAueBuffer* h) {
		DestroyAueContents(((global::std.AueBase*)(h)), ((global::AxcHandle*)(h)));
	}
	/// <summary>
	/// Hb counterpart: tears down the contents without freeing the block.
	/// </summary>
	internal static unsafe void DestructStdHbObject(global::std.StdBuffer* h) {
		DestroyHbContents(((global::std.HbBase*)(h)), ((global::IuHandle*)(h)));
	}
	/// <summary>
	/// Frees the block through FreeNativeBlock, the release path for blocks obtained from
	/// AllocateStdBuffer.
	/// </summary>
	internal static unsafe void DeallocateStdBuffer(global::crs.CrsAwhAllocator* _Al, global::std.StdAvlBuffer* _Ptr, uint _Count) {
		FreeNativeBlock(_Ptr);
	}
	/// <summary>
	/// Obtains the block from AllocateNativeBlock with the requested count and the fixed arguments
	/// 16 and 0, and casts the result to the buffer type. Blocks from here should go back through
	/// DeallocateStdBuffer.
	/// </summary>
	internal static unsafe global::std.StdAvlBuffer* AllocateStdBuffer(global::crs.CrsAwhAllocator* _Al, uint _Count) {
		return ((global::std.StdAvlBuffer*)(AllocateNativeBlock(_Count, 16, 0)));
	}
	/// <summary>
	/// Compares only the first eight bytes of each iterator, the stored element address. The U1
	/// marshalling returns the bool as a single byte to native callers.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsConnectionInputPoint(global::std.ConnectionInputPointIterator* h, global::std.ConnectionInputPointIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Adds 40 to the stored address in place and returns the same iterator, so consecutive
	/// positions are 40 bytes apart: an iterator at 1000 moves to 1040.
	/// </summary>
	internal static unsafe global::std.ConnectionInputPointIterator* StdIteratorAdvanceConnectionInputPoint(global::std.ConnectionInputPointIterator* h) {
		*((long*)(h)) += 40L;
		return h;
	}
	/// <summary>
	/// Returns the stored address as the element pointer; the element itself is not copied.
	/// </summary>
	internal static unsafe global::Autodesk.Revit.DB.Structure.ConnectionInputPoint* StdIteratorDereferenceConnectionInputPoint(global::std.ConnectionInputPointIterator* h) {
		return (global::Autodesk.Revit.DB.Structure.ConnectionInputPoint*)(*((long*)(h)));
	}
	/// <summary>
	/// Compares the stored addresses of two match-type iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsStructuralConnectionMatchType(global::std.StructuralConnectionMatchTypeIterator* h, global::std.StructuralConnectionMatchTypeIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 24 bytes per position: 1000 becomes 1024.
	/// </summary>
	internal static unsafe global::std.StructuralConnectionMatchTypeIterator* StdIteratorAdvanceStructuralConnectionMatchType(global::std.StructuralConnectionMatchTypeIterator* h) {
		*((long*)(h)) += 24L;
		return h;
	}
	/// <summary>
	/// Returns the current address as a match-type pointer.
	/// </summary>
	internal static unsafe global::Autodesk.Revit.DB.Structure.StructuralConnectionMatchType* StdIteratorDereferenceStructuralConnectionMatchType(global::std.StructuralConnectionMatchTypeIterator* h) {
		return (global::Autodesk.Revit.DB.Structure.StructuralConnectionMatchType*)(*((long*)(h)));
	}
	/// <summary>
	/// Compares the stored addresses of two entry iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsEntry(global::std.EntryIterator* h, global::std.EntryIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 8 bytes per position, one pointer-sized slot.
	/// </summary>
	internal static unsafe global::std.EntryIterator* StdIteratorAdvanceEntry(global::std.EntryIterator* h) {
		*((long*)(h)) += 8L;
		return h;
	}
	/// <summary>
	/// Returns the current address as an entry handle.
	/// </summary>
	internal static unsafe global::EntryHandle* StdIteratorDereferenceEntry(global::std.EntryIterator* h) {
		return (global::EntryHandle*)(*((long*)(h)));
	}
	/// <summary>
	/// Compares the stored addresses of two input point info iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsConnectionInputPointInfo(global::std.ConnectionInputPointInfoIterator* h, global::std.ConnectionInputPointInfoIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 24 bytes per position.
	/// </summary>
	internal static unsafe global::std.ConnectionInputPointInfoIterator* StdIteratorAdvanceConnectionInputPointInfo(global::std.ConnectionInputPointInfoIterator* h) {
		*((long*)(h)) += 24L;
		return h;
	}
	/// <summary>
	/// Returns the current address as an input point info pointer.
	/// </summary>
	internal static unsafe global::Autodesk.Revit.DB.Structure.ConnectionInputPointInfo* StdIteratorDereferenceConnectionInputPointInfo(global::std.ConnectionInputPointInfoIterator* h) {
		return (global::Autodesk.Revit.DB.Structure.ConnectionInputPointInfo*)(*((long*)(h)));
	}
	internal static unsafe void ReleaseCrsAwi(global::crs.CrsAwiHandle* h) {
	}
	internal static unsafe void ReleaseCrsAvy(global::crs.CrsAvyHandle* h) {
	}
	/// <summary>
	/// Negates SequenceEquals on the two handles, which have different handle types, so the result
	/// is true exactly when SequenceEquals reports false.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdCrsIteratorNotEquals(global::crs.CrsAwjHandle* h, global::crs.CrsAwiHandle* x) {
		return (!(SequenceEquals(h, x)));
	}
	/// <summary>
	/// Compares the stored addresses of two failure definition id iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsFailureDefinitionId(global::std.FailureDefinitionIdIterator* h, global::std.FailureDefinitionIdIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 16 bytes per position: 1000 becomes 1016.
	/// </summary>
	internal static unsafe global::std.FailureDefinitionIdIterator* StdIteratorAdvanceFailureDefinitionId(global::std.FailureDefinitionIdIterator* h) {
		*((long*)(h)) += 16L;
		return h;
	}
	/// <summary>
	/// Returns the current address as a failure definition id pointer.
	/// </summary>
	internal static unsafe global::Autodesk.Revit.DB.FailureDefinitionId* StdIteratorDereferenceFailureDefinitionId(global::std.FailureDefinitionIdIterator* h) {
		return (global::Autodesk.Revit.DB.FailureDefinitionId*)(*((long*)(h)));
	}
	/// <summary>
	/// Compares the stored addresses of two GUID value iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsGuidValue(global::std.GuidValueIterator* h, global::std.GuidValueIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 16 bytes per position, the same stride as the failure definition id iterator.
	/// </summary>
	internal static unsafe global::std.GuidValueIterator* StdIteratorAdvanceGuidValue(global::std.GuidValueIterator* h) {
		*((long*)(h)) += 16L;
		return h;
	}
	/// <summary>
	/// Returns the current address as a GUID value pointer.
	/// </summary>
	internal static unsafe global::GUIDvalue* StdIteratorDereferenceGuidValue(global::std.GuidValueIterator* h) {
		return (global::GUIDvalue*)(*((long*)(h)));
	}
	internal static unsafe void ReleaseCrsAwk(global::crs.CrsAwkHandle* h) {
	}
	/// <summary>
	/// Compares the stored addresses of two block iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsNativeBlock93(global::std.NativeBlock93Iterator* h, global::std.NativeBlock93Iterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 8 bytes per position.
	/// </summary>
	internal static unsafe global::std.NativeBlock93Iterator* StdIteratorAdvanceNativeBlock93(global::std.NativeBlock93Iterator* h) {
		*((long*)(h)) += 8L;
		return h;
	}
	/// <summary>
	/// Returns the current address as a block pointer.
	/// </summary>
	internal static unsafe global::NativeBlock93* StdIteratorDereferenceNativeBlock93(global::std.NativeBlock93Iterator* h) {
		return (global::NativeBlock93*)(*((long*)(h)));
	}
	/// <summary>
	/// Compares the stored addresses of two load component owner iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsLoadComponentOwner(global::std.LoadComponentOwnerIterator* h, global::std.LoadComponentOwnerIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 8 bytes per position.
	/// </summary>
	internal static unsafe global::std.LoadComponentOwnerIterator* StdIteratorAdvanceLoadComponentOwner(global::std.LoadComponentOwnerIterator* h) {
		*((long*)(h)) += 8L;
		return h;
	}
	/// <summary>
	/// Returns the current address as a load component owner pointer.
	/// </summary>
	internal static unsafe global::LoadComponentOwner* StdIteratorDereferenceLoadComponentOwner(global::std.LoadComponentOwnerIterator* h) {
		return (global::LoadComponentOwner*)(*((long*)(h)));
	}
	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe global::AvsHandle* AssignAvsPointer(global::AvsHandle* h, global::AvsHandle* source) {
		return h;
	}
	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal static unsafe global::AvsHandle* ReturnAvsPointer(global::AvsHandle* h) {
		return h;
	}
	/// <summary>
	/// Compares the stored addresses of two element id iterators.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StdIteratorEqualsElementId(global::std.ElementIdIterator* h, global::std.ElementIdIterator* _Right) {
		return !((*((long*)(h)) == *((long*)(_Right))));
	}
	/// <summary>
	/// Steps 4 bytes per position, the smallest stride here: 1000 becomes 1004.
	/// </summary>
	internal static unsafe global::std.ElementIdIterator* StdIteratorAdvanceElementId(global::std.ElementIdIterator* h) {
		*((long*)(h)) += 4L;
		return h;
	}
	/// <summary>
	/// Returns the current address as an ElementId pointer, so callers read the id in place.
	/// </summary>
	internal static unsafe global::Autodesk.Revit.DB.ElementId* StdIteratorDereferenceElementId(global::std.ElementIdIterator* h) {
		return (global::Autodesk.Revit.DB.ElementId*)(*((long*)(h)));
	}
}
