/*
 * Builds Revit element filters and collectors that keep room and space elements whose
 * ElementScopeBoxParameter matches the scope box id set on a 3D view, optionally narrowed further
 * by a section-box selection, for the host document or a linked one. It also holds the statistics
 * journaling switch and type names, plus thin pointer helpers over native holders: curve pointers,
 * double vectors, and journaling lists and maps. Collectors are built along CreateHostCollector or
 * CreateLinkedCollector, then the filter-list builders, then CreateFilteredCollector, which ANDs
 * every filter. A null anywhere along that path yields a null collector rather than an unfiltered
 * one. Managed objects are reached from native memory through GCHandle values kept in the first 8
 * bytes of a native block, and the Swap helpers store a new pointer and hand back the previous
 * one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

internal unsafe partial class Module1
{
	/// <summary>
	/// Both parameter ids are cast from raw negative integers. The first is read from the view, and
	/// the second is the element parameter compared against it in CreateViewParameterFilter.
	/// </summary>
	private const BuiltInParameter ViewScopeBoxParameter = (BuiltInParameter)(-1012102);
	private const BuiltInParameter ElementScopeBoxParameter = (BuiltInParameter)(-1012113);

	/// <summary>
	/// Writes the context pointer into the first 8 bytes of b and returns b, so the result can be
	/// used directly as the filled holder.
	/// </summary>
	internal static NativeStd.PathTag* InitExportContextPointer(NativeStd.PathTag* b, ATFRevitProducer.ATFPExportWithoutGeometryContext* _Val)
	{
		*(ATFRevitProducer.ATFPExportWithoutGeometryContext**)b = null;
		ATFRevitProducer.ATFPExportWithoutGeometryContext* context = _Val;
		*(ATFRevitProducer.ATFPExportWithoutGeometryContext**)b = ForwardExportContextPointer(context);
		return b;
	}

	/// <summary>
	/// Exchange pattern: stores *_New_val into *_Val and returns the pointer that was there before,
	/// so the caller still receives the old value.
	/// </summary>
	internal static ATFRevitProducer.ATFPExporterContextNodeProcessor* SwapNodeProcessorPointer(ATFRevitProducer.ATFPExporterContextNodeProcessor** _Val, ATFRevitProducer.ATFPExporterContextNodeProcessor** _New_val)
	{
		ATFRevitProducer.ATFPExporterContextNodeProcessor* previous = *_Val;
		*_Val = *_New_val;
		return previous;
	}

	/// <summary>
	/// True when the first 8 bytes of b, read as a 64-bit integer, are nonzero. Nothing beyond that
	/// word is read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNonNullPointer(NativeStd.FormLink* b)
	{
		return *(long*)b != 0L;
	}

	/// <summary>
	/// Identity forwarders such as this one return their argument unchanged and add no checks.
	/// </summary>
	internal static ATFRevitProducer.aih* ForwardAihPointer(ATFRevitProducer.aih* _Arg)
	{
		return _Arg;
	}

	internal static NativeStd.FormLink* ForwardAckPointer(NativeStd.FormLink* _Val)
	{
		return _Val;
	}

	internal static NativeStd.acp* ForwardAcpPointer(NativeStd.acp* _Arg)
	{
		return _Arg;
	}

	internal static ATFRevitProducer.ATFPExportWithoutGeometryContext* ForwardExportContextPointer(ATFRevitProducer.ATFPExportWithoutGeometryContext* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Same exchange as SwapNodeProcessorPointer, but the new value arrives as an untyped void**
	/// and is cast on the way in.
	/// </summary>
	internal static ATFRevitProducer.ATFPExporterContextNodeProcessor* SwapNodeProcessorPointerFromVoid(ATFRevitProducer.ATFPExporterContextNodeProcessor** _Val, void** _New_val)
	{
		ATFRevitProducer.ATFPExporterContextNodeProcessor* previous = *_Val;
		*_Val = (ATFRevitProducer.ATFPExporterContextNodeProcessor*)*_New_val;
		return previous;
	}

	/// <summary>
	/// The tag argument only selects this overload. The object manager pointer is dereferenced once
	/// and stored in b's first word.
	/// </summary>
	internal static NativeStd.acq* ConstructFromObjectManager(NativeStd.acq* b, NativeStd._Zero_then_variadic_args_t __unnamed000, ATFRevitProducer.ATFPObjectManager** objectManager)
	{
		*(ATFRevitProducer.ATFPObjectManager**)b = *ForwardObjectManagerPointer(objectManager);
		return b;
	}

	internal static ATFRevitProducer.ATFPObjectManager** ForwardObjectManagerPointer(ATFRevitProducer.ATFPObjectManager** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reinterprets b as ls and passes it to CastToHelixIterator without moving any data. The three
	/// Get helpers that follow do the same for their ellipse, line and NURBS types.
	/// </summary>
	internal static NativeStd.lt* GetLtFromLr(NativeStd.PlotLink* b)
	{
		return CastToHelixIterator((NativeStd.ls*)b);
	}

	internal static NativeStd.mi* GetMiFromMf(NativeStd.BoardLink* b)
	{
		return CastToEllipseIterator((NativeStd.mh*)b);
	}

	internal static NativeStd.mn* GetMnFromMl(NativeStd.GlyphMark* b)
	{
		return CastToLineIterator((NativeStd.mm*)b);
	}

	internal static NativeStd.ms* GetMsFromMq(NativeStd.SymbolMark* b)
	{
		return CastToNurbsIterator((NativeStd.mr*)b);
	}

	internal static NativeStd.ms* ForwardMsPointer(NativeStd.ms* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Runs AssignCurveFromMs on b, which hands b back as given, then writes the dereferenced NURBS
	/// curve pointer into b's first word. The tag parameter only picks the overload.
	/// ConstructLineCurve, ConstructEllipseCurve and ConstructHelixCurve repeat these two steps for
	/// their own curve types.
	/// </summary>
	internal static NativeStd.ie* ConstructCurveFromNurbs(NativeStd.ie* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.ms* _Val1, ATFRevitProducer.ATFPNurbsCurveImpl** curve)
	{
		AssignCurveFromMs((NativeStd.ig*)b, ForwardMsPointer(_Val1));
		*(ATFRevitProducer.ATFPNurbsCurveImpl**)b = *ForwardNurbsCurvePointer(curve);
		return b;
	}

	internal static NativeStd.mn* ForwardMnPointer(NativeStd.mn* _Arg)
	{
		return _Arg;
	}

	internal static NativeStd.ie* ConstructLineCurve(NativeStd.ie* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.mn* _Val1, ATFRevitProducer.ATFPLineImpl** line)
	{
		AssignCurveFromMn((NativeStd.ig*)b, ForwardMnPointer(_Val1));
		*(ATFRevitProducer.ATFPLineImpl**)b = *ForwardLinePointer(line);
		return b;
	}

	internal static NativeStd.mi* ForwardMiPointer(NativeStd.mi* _Arg)
	{
		return _Arg;
	}

	internal static NativeStd.ie* ConstructEllipseCurve(NativeStd.ie* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.mi* _Val1, ATFRevitProducer.ATFPEllipseImpl** ellipse)
	{
		AssignCurveFromMi((NativeStd.ig*)b, ForwardMiPointer(_Val1));
		*(ATFRevitProducer.ATFPEllipseImpl**)b = *ForwardEllipsePointer(ellipse);
		return b;
	}

	internal static NativeStd.lt* ForwardLtPointer(NativeStd.lt* _Arg)
	{
		return _Arg;
	}

	internal static NativeStd.ie* ConstructHelixCurve(NativeStd.ie* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.lt* _Val1, ATFRevitProducer.ATFPCylindricalHelixImpl** helix)
	{
		AssignCurveFromLt((NativeStd.ig*)b, ForwardLtPointer(_Val1));
		*(ATFRevitProducer.ATFPCylindricalHelixImpl**)b = *ForwardCylindricalHelixPointer(helix);
		return b;
	}

	/// <summary>
	/// Exchange helpers for the four curve implementation pointers: each stores the cast new value
	/// and returns the previous one.
	/// </summary>
	internal static ATFRevitProducer.ATFPCylindricalHelixImpl* SwapCylindricalHelixPointer(ATFRevitProducer.ATFPCylindricalHelixImpl** _Val, void** _New_val)
	{
		ATFRevitProducer.ATFPCylindricalHelixImpl* previous = *_Val;
		*_Val = (ATFRevitProducer.ATFPCylindricalHelixImpl*)*_New_val;
		return previous;
	}

	internal static ATFRevitProducer.ATFPEllipseImpl* SwapEllipsePointer(ATFRevitProducer.ATFPEllipseImpl** _Val, void** _New_val)
	{
		ATFRevitProducer.ATFPEllipseImpl* previous = *_Val;
		*_Val = (ATFRevitProducer.ATFPEllipseImpl*)*_New_val;
		return previous;
	}

	internal static ATFRevitProducer.ATFPLineImpl* SwapLinePointer(ATFRevitProducer.ATFPLineImpl** _Val, void** _New_val)
	{
		ATFRevitProducer.ATFPLineImpl* previous = *_Val;
		*_Val = (ATFRevitProducer.ATFPLineImpl*)*_New_val;
		return previous;
	}

	internal static ATFRevitProducer.ATFPNurbsCurveImpl* SwapNurbsCurvePointer(ATFRevitProducer.ATFPNurbsCurveImpl** _Val, void** _New_val)
	{
		ATFRevitProducer.ATFPNurbsCurveImpl* previous = *_Val;
		*_Val = (ATFRevitProducer.ATFPNurbsCurveImpl*)*_New_val;
		return previous;
	}

	internal static NativeStd.ig* AssignCurveFromMs(NativeStd.ig* b, NativeStd.ms* A_0)
	{
		return b;
	}

	internal static NativeStd.ig* AssignCurveFromMn(NativeStd.ig* b, NativeStd.mn* A_0)
	{
		return b;
	}

	internal static NativeStd.ig* AssignCurveFromMi(NativeStd.ig* b, NativeStd.mi* A_0)
	{
		return b;
	}

	internal static NativeStd.ig* AssignCurveFromLt(NativeStd.ig* b, NativeStd.lt* A_0)
	{
		return b;
	}

	internal static ATFRevitProducer.ATFPNurbsCurveImpl** ForwardNurbsCurvePointer(ATFRevitProducer.ATFPNurbsCurveImpl** _Arg)
	{
		return _Arg;
	}

	internal static ATFRevitProducer.ATFPLineImpl** ForwardLinePointer(ATFRevitProducer.ATFPLineImpl** _Arg)
	{
		return _Arg;
	}

	internal static ATFRevitProducer.ATFPEllipseImpl** ForwardEllipsePointer(ATFRevitProducer.ATFPEllipseImpl** _Arg)
	{
		return _Arg;
	}

	internal static ATFRevitProducer.ATFPCylindricalHelixImpl** ForwardCylindricalHelixPointer(ATFRevitProducer.ATFPCylindricalHelixImpl** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Treats the ParametersId as a UTF8String at the same address and fills it from parametersId
	/// through yvq.
	/// </summary>
	internal static ATFRevitProducer.ATFPParametersId* ConstructParametersId(ATFRevitProducer.ATFPParametersId* b, ATF.UTF8String* parametersId)
	{
		yvq((ATF.UTF8String*)b, parametersId);
		return b;
	}

	/// <summary>
	/// Relies on the same layout as ConstructParametersId, but copies through AssignUtf8String
	/// after forwarding the source.
	/// </summary>
	internal static ATFRevitProducer.ATFPParametersId* ConstructParametersIdFromUtf8(ATFRevitProducer.ATFPParametersId* b, ATF.UTF8String* parametersId)
	{
		AssignUtf8String((ATF.UTF8String*)b, ForwardUtf8String(parametersId));
		return b;
	}

	/// <summary>
	/// Equality delegates to yyn on the underlying strings, so two ids compare equal exactly when
	/// their strings do.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ParametersIdEquals(ATFRevitProducer.ATFPParametersId* b, ATFRevitProducer.ATFPParametersId* rhs)
	{
		return yyn((ATF.UTF8String*)b, (ATF.UTF8String*)rhs);
	}

	/// <summary>
	/// Ordering test between two ids, delegated to yzj on the underlying UTF8String values.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CompareParametersIds(ATFRevitProducer.ATFPParametersId* b, ATFRevitProducer.ATFPParametersId* rhs)
	{
		return yzj((ATF.UTF8String*)b, (ATF.UTF8String*)rhs);
	}

	internal static ATF.UTF8String* GetParametersIdUtf8(ATFRevitProducer.ATFPParametersId* b)
	{
		return (ATF.UTF8String*)b;
	}

	/// <summary>
	/// The options object begins with a GCHandle slot that holds the view's ElementId. The getter
	/// and setter both go through that handle.
	/// </summary>
	internal static ElementId GetOptionsElementId(ATFRevitProducer.ATFPRevitProducerOptionsImpl* b)
	{
		return GetElementIdFromHandle((msclr.acn*)b);
	}

	internal static void SetOptionsElementId(ATFRevitProducer.ATFPRevitProducerOptionsImpl* b, ElementId hViewId)
	{
		SetElementIdHandle((msclr.acn*)b, hViewId);
	}

	/// <summary>
	/// Reads the first 8 bytes of b as a GCHandle value and casts its target to ElementFilter. The
	/// slot must hold an allocated handle whose target is an ElementFilter or null; otherwise the
	/// handle conversion or the cast throws.
	/// </summary>
	[SecuritySafeCritical]
	internal static ElementFilter GetElementFilterFromHandle(msclr.acm* b)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
		return (ElementFilter)handle.Target;
	}

	/// <summary>
	/// Copies by reference: afterwards both handles target the same ElementFilter object. b keeps
	/// its own handle and is only retargeted.
	/// </summary>
	internal static msclr.acm* SetElementFilterHandle(msclr.acm* b, msclr.acm* r)
	{
		ElementFilter filter = GetElementFilterFromHandle(r);
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
		handle.Target = filter;
		return b;
	}

	/// <summary>
	/// Retargets the handle already stored in b to t. No handle is allocated or freed here.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static msclr.acn* SetElementIdHandle(msclr.acn* b, ElementId t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)b));
		handle.Target = t;
		return b;
	}

	/// <summary>
	/// An element must be a SpatialElement and also pass either RoomFilter or SpaceFilter. The
	/// class filter is the quick first pass, and the Or narrows the result to rooms and spaces.
	/// </summary>
	internal static ElementFilter CreateRoomFilterSet()
	{
		return new LogicalAndFilter(new ElementClassFilter(typeof(SpatialElement)), new LogicalOrFilter(new RoomFilter(), new SpaceFilter()));
	}

	internal static ElementFilter CreateViewParameterFilter(View3D view)
	{
		ElementFilter filter;
		Parameter scopeBoxParameter = view.get_Parameter(ViewScopeBoxParameter);
		// Returns null when the view lacks the parameter or does not store an ElementId, so
		// AsElementId is only called on ElementId storage.
		if (null == scopeBoxParameter || StorageType.ElementId != scopeBoxParameter.StorageType)
		{
			filter = null;
		}
		else
		{
			ElementId hScopeBoxId = scopeBoxParameter.AsElementId();
			// An unset reference comes back as InvalidElementId. Treating it like null stops the
			// filter from selecting only those elements whose own parameter is also invalid.
			if (null == hScopeBoxId || ElementId.InvalidElementId == hScopeBoxId)
			{
				filter = null;
			}
			else
			{
				ElementId parameterId = new ElementId(ElementScopeBoxParameter);
				ParameterValueProvider parameterValueProvider = new ParameterValueProvider(parameterId);
				// Equality rule: an element passes only when its ElementScopeBoxParameter value
				// equals the view's id. For example, a view referencing id 123 keeps elements
				// whose parameter holds 123 and drops those holding any other id.
				FilterRule rule = new FilterElementIdRule(parameterValueProvider, new FilterNumericEquals(), hScopeBoxId);
				filter = new ElementParameterFilter(rule);
			}
		}
		return filter;
	}

	internal static List<ElementFilter> BuildViewFilters(View3D view)
	{
		ElementFilter hRevitSapElementsFilter = CreateRoomFilterSet();
		if (null == hRevitSapElementsFilter)
		{
			return null;
		}
		// A null scope-box filter discards the whole list instead of returning the room filter
		// alone. Callers then get null rather than every room in the document.
		ElementFilter hScopeBoxFilter = CreateViewParameterFilter(view);
		if (null == hScopeBoxFilter)
		{
			return null;
		}
		List<ElementFilter> list = new List<ElementFilter>();
		list.Add(hRevitSapElementsFilter);
		list.Add(hScopeBoxFilter);
		return list;
	}

	internal static List<ElementFilter> AddSectionBoxFilter(View3D view, Detail.SectionBoxBasedRoomSelection hSectionBoxFilter)
	{
		List<ElementFilter> list = BuildViewFilters(view);
		if (null == list)
		{
			return null;
		}
		// The section-box filter is optional. When the selection object or its filter is null, the
		// list keeps only the two filters from BuildViewFilters; otherwise it gains a third.
		if (null != hSectionBoxFilter)
		{
			ElementFilter hOtherFilter = hSectionBoxFilter.createElementFilter();
			if (null != hOtherFilter)
			{
				list.Add(hOtherFilter);
			}
		}
		return list;
	}

	/// <summary>
	/// Host variant: the section-box selection is created from the view alone.
	/// </summary>
	internal static List<ElementFilter> BuildHostDocumentFilters(View3D view)
	{
		return AddSectionBoxFilter(view, Detail.SectionBoxBasedRoomSelection.createForHostDocument(view));
	}

	/// <summary>
	/// Linked variant: the selection is created from both the view and the link instance, while the
	/// filters are applied to the link's own document.
	/// </summary>
	internal static List<ElementFilter> BuildLinkedDocumentFilters(View3D view, RevitLinkInstance linkInstance)
	{
		return AddSectionBoxFilter(view, Detail.SectionBoxBasedRoomSelection.createForLinkedDocument(view, linkInstance));
	}

	internal static FilteredElementCollector CreateFilteredCollector(Document hDocument, List<ElementFilter> hFilters)
	{
		// A null document, a null list or an empty list all yield null. Because an empty list is
		// refused, a collector is never returned without a filter applied.
		if (null == hDocument || null == hFilters || 0 == hFilters.Count)
		{
			return null;
		}
		FilteredElementCollector filteredElementCollector = new FilteredElementCollector(hDocument);
		// All filters are combined with a logical AND. An element must pass the room filter, the
		// scope-box filter and, when present, the section-box filter.
		filteredElementCollector.WherePasses(new LogicalAndFilter(hFilters));
		return filteredElementCollector;
	}

	/// <summary>
	/// Host entry point: a null view gives null, and a null filter list from the builders passes
	/// through to a null collector.
	/// </summary>
	internal static FilteredElementCollector CreateHostCollector(View3D hView)
	{
		if (null == hView)
		{
			return null;
		}
		List<ElementFilter> hFilters = BuildHostDocumentFilters(hView);
		return CreateFilteredCollector(hView.Document, hFilters);
	}

	internal static FilteredElementCollector CreateLinkedCollector(View3D hView, RevitLinkInstance hLinkInstance)
	{
		if (null == hView || null == hLinkInstance)
		{
			return null;
		}
		List<ElementFilter> hFilters = BuildLinkedDocumentFilters(hView, hLinkInstance);
		// The collector runs over GetLinkDocument(), not the view's document. If that document is
		// null, the collector is null too.
		return CreateFilteredCollector(hLinkInstance.GetLinkDocument(), hFilters);
	}

	/// <summary>
	/// Reads the iterator's first word as a pointer to double.
	/// </summary>
	internal static double* GetDoublePointer(NativeStd.bbk* b)
	{
		return *(double**)b;
	}

	internal static void AssignDoubleBuffer(NativeStd.Block24Slot18* b, double* _Val)
	{
		yii(b, ForwardDoublePointer(_Val));
	}

	internal static void ClearDoubleVector(NativeStd.Block24Slot18* b)
	{
		yip(b);
	}

	internal static NativeStd.bbp* GetDoubleAllocator(NativeStd.Block24Slot18* b)
	{
		return CastToDoubleAllocator((NativeStd.bbq*)b);
	}

	internal static void NoOpDoubleRange(NativeStd.Block24Slot18* b, double* _First, double* _Last)
	{
	}

	internal static NativeStd.bbp* CastToDoubleAllocator(NativeStd.bbq* b)
	{
		return (NativeStd.bbp*)b;
	}

	internal static void AssignDoubleRangeWithAllocator(NativeStd.Block24Slot18* b, double* _First, double* _Last)
	{
		NoOpDoubleCopy(_First, _Last, GetDoubleAllocator(b));
	}

	/// <summary>
	/// The byte size is count times 8, the size of a double. For example, 5 doubles release 40
	/// bytes through pjd.
	/// </summary>
	internal static void DeallocateDoubles(NativeStd.bbp* b, double* _Ptr, ulong _Count)
	{
		pjd((void*)_Ptr, _Count * 8ul);
	}

	internal static double* ForwardDoublePointer(double* _Arg)
	{
		return _Arg;
	}

	internal static double* ForwardConstDoublePointer(double* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Placement-constructs one 8-byte double at _Ptr from the value returned by xlt. Nothing is
	/// allocated, and the allocator argument is ignored.
	/// </summary>
	internal static void ConstructDoubleElement(NativeStd.bbp* __unnamed000, double* _Ptr, double* value)
	{
		*(double*)PlacementNew(8ul, (void*)_Ptr, default(__clr_placement_new_t)) = *xlt(value);
	}

	internal static NativeStd.bbp* ForwardDoubleAllocator(NativeStd.bbp* _Arg)
	{
		return _Arg;
	}

	internal static double* SwapDoublePointer(double** _Val, void** _New_val)
	{
		double* previous = *_Val;
		*_Val = (double*)*_New_val;
		return previous;
	}

	/// <summary>
	/// Fetches end, last and first in that order, then passes them to yjh as first, last, end. The
	/// allocator argument is only forwarded and is not stored.
	/// </summary>
	internal static NativeStd.bbq* ConstructDoubleVectorRange(NativeStd.bbq* b, NativeStd._One_then_variadic_args_t __unnamed000, NativeStd.bbp* _Val1, double** first, double** last, double** end)
	{
		ForwardDoubleAllocatorArg(_Val1);
		double* endValue = *ForwardDoublePointerPointer(end);
		double* lastValue = *ForwardDoublePointerPointer(last);
		double* firstValue = *ForwardDoublePointerPointer(first);
		yjh((NativeStd.bbt*)b, firstValue, lastValue, endValue);
		return b;
	}

	/// <summary>
	/// Empty construction: yjh receives no range, and the allocator is cast from b's own address.
	/// </summary>
	internal static NativeStd.bbq* ConstructEmptyDoubleVector(NativeStd.bbq* b, NativeStd._Zero_then_variadic_args_t A_0)
	{
		ForwardDoubleAllocatorAlt((NativeStd.bbp*)b);
		yjh((NativeStd.bbt*)b);
		return b;
	}

	internal static void NoOpDoubleCopy(double* _First, double* _Last, NativeStd.bbp* _Al)
	{
	}

	/// <summary>
	/// Growth rule: add half the current capacity, but never go below the requested size or past
	/// the maximum. With capacity 10, a request for 12 returns 15 and a request for 20 returns 20.
	/// </summary>
	internal static ulong ComputeVectorGrowth(NativeStd.Block24Slot18* b, ulong _Newsize)
	{
		ulong oldCapacity = yjv(b);
		ulong maxSize = yjn(b);
		// This check comes before the addition so that oldCapacity + oldCapacity/2 cannot exceed
		// maxSize. When it fires, the maximum is returned even if _Newsize is smaller.
		if (oldCapacity > maxSize - oldCapacity / 2ul)
		{
			return maxSize;
		}
		ulong geometric = oldCapacity + oldCapacity / 2ul;
		if (geometric < _Newsize)
		{
			return _Newsize;
		}
		return geometric;
	}

	/// <summary>
	/// Copies [_First, _Last) to _Dest through ykf using the vector's allocator, and returns ykf's
	/// result.
	/// </summary>
	internal static double* CopyDoubleRange(NativeStd.Block24Slot18* b, double* _First, double* _Last, double* _Dest)
	{
		return ykf(_First, _Last, _Dest, GetDoubleAllocator(b));
	}

	internal static NativeStd.bbk* AssignDoubleIteratorBegin(NativeStd.Block24Slot18* b, NativeStd.bbk* iterator)
	{
		yjw(b, iterator);
		return iterator;
	}

	internal static NativeStd.bbk* AssignDoubleIteratorEnd(NativeStd.Block24Slot18* b, NativeStd.bbk* iterator)
	{
		AssignDoubleIteratorFromVector(b, iterator);
		return iterator;
	}

	/// <summary>
	/// The byte count comes from CalculateStdPrBytes rather than a direct multiply, and the result
	/// of pjt is cast to a pointer to double.
	/// </summary>
	internal static double* AllocateDoubles(NativeStd.bbp* b, ulong _Count)
	{
		return (double*)pjt(CalculateStdPrBytes(_Count));
	}

	internal static NativeStd.bbp* ForwardDoubleAllocatorAlt(NativeStd.bbp* b)
	{
		return b;
	}

	internal static NativeStd.bbp* GetDoubleAllocatorBase(NativeStd.Block24Slot18* b)
	{
		return CastDoubleVectorBase((NativeStd.bbq*)b);
	}

	/// <summary>
	/// Performs the same copy as CopyDoubleRange, but the tag argument only picks the overload and
	/// ykf's result is discarded.
	/// </summary>
	internal static void CopyDoubleRangeWithTag(NativeStd.Block24Slot18* b, double* _First, double* _Last, double* _Dest, NativeStd.ew __unnamed003)
	{
		ykf(_First, _Last, _Dest, GetDoubleAllocator(b));
	}

	/// <summary>
	/// Builds an iterator from the vector's first stored pointer and registers the vector as its
	/// container. AssignDoubleIteratorEnd also reaches this path.
	/// </summary>
	internal static NativeStd.bbk* AssignDoubleIteratorFromVector(NativeStd.Block24Slot18* b, NativeStd.bbk* iterator)
	{
		NativeStd.bbt* vector = (NativeStd.bbt*)b;
		NativeStd.bbt* container = ForwardVectorBase(vector);
		double* first = *(double**)vector;
		ConstructDoubleIteratorBase(iterator, first, (NativeStd._Container_base0*)container);
		return iterator;
	}

	/// <summary>
	/// 2305843009213693951 is 2^61 - 1, the largest count of 8-byte doubles whose byte size still
	/// fits in a 64-bit unsigned value.
	/// </summary>
	internal static ulong GetDoubleMaxSize(NativeStd.bbp* A_0)
	{
		return 2305843009213693951ul;
	}

	/// <summary>
	/// Stores the element pointer in the iterator's first word before pjx records the container.
	/// </summary>
	internal static NativeStd.bbk* ConstructDoubleIteratorBase(NativeStd.bbk* b, double* _Parg, NativeStd._Container_base0* _Pvector)
	{
		*(double**)b = _Parg;
		pjx((NativeStd._Iterator_base0*)b, (void*)_Pvector);
		return b;
	}

	internal static NativeStd.bbp* CastDoubleVectorBase(NativeStd.bbq* b)
	{
		return (NativeStd.bbp*)b;
	}

	internal static double* GetDoubleFromIterator(NativeStd.bbk* _It)
	{
		return GetIteratorCurrent(_It);
	}

	internal static NativeStd.bbp* ForwardDoubleAllocatorArg(NativeStd.bbp* _Arg)
	{
		return _Arg;
	}

	internal static double** ForwardDoublePointerPointer(double** _Arg)
	{
		return _Arg;
	}

	internal static double* DereferenceDoublePointer(double** _It)
	{
		return *_It;
	}

	internal static NativeStd.bbt* ForwardVectorBase(NativeStd.bbt* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Returns the raw element pointer held in the iterator's first word.
	/// </summary>
	internal static double* GetIteratorCurrent(NativeStd.bbk* b)
	{
		return ForwardConstDoublePointer(*(double**)b);
	}

	internal static void NoOpIteratorRange(NativeStd.bbk* _First, NativeStd.bbk* _Last)
	{
	}

	internal static NativeStd.ayy ForwardPredicate(NativeStd.ayy _Val)
	{
		return _Val;
	}

	internal static void AssignIteratorFromPointer(NativeStd.bbk* _It, double** _UIt)
	{
		AssignIteratorPointer(_It, *ForwardDoublePointerPointerAlt(_UIt));
	}

	internal static void AssignIteratorPointer(NativeStd.bbk* b, double* _It)
	{
		*(double**)b = ForwardDoublePointerValue(_It);
	}

	/// <summary>
	/// Strict less-than on the pointed-to doubles. A NaN compares false in both orders, so under
	/// this predicate it is equivalent to every value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LessThanDouble(NativeStd.ayy* b, double* _Left, double* _Right)
	{
		return *_Left < *_Right;
	}

	internal static double** ForwardDoublePointerPointerAlt(double** _Arg)
	{
		return _Arg;
	}

	internal static double* ForwardDoublePointerValue(double* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Queries a named debug-mode flag on the Revit application on every call. Nothing is cached,
	/// so the result follows the flag's current setting.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStatisticsJournalingEnabled()
	{
		bool result = Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("ATFProducer_EnableStatisticsJournaling");
		return result;
	}

	/// <summary>
	/// Maps each journaling object type to the text of its enum member name.
	/// </summary>
	internal static string GetJournalingObjectTypeName(ATFRevitProducer.JournalingObjectType objectType)
	{
		string result;
		switch (objectType)
		{
		case ATFRevitProducer.JournalingObjectType.Assembly:
			result = "Assembly";
			break;
		case ATFRevitProducer.JournalingObjectType.BRep:
			result = "BRep";
			break;
		case ATFRevitProducer.JournalingObjectType.CategoryGroup:
			result = "CategoryGroup";
			break;
		case ATFRevitProducer.JournalingObjectType.Curve:
			result = "Curve";
			break;
		case ATFRevitProducer.JournalingObjectType.Element:
			result = "Element";
			break;
		case ATFRevitProducer.JournalingObjectType.Face:
			result = "Face";
			break;
		case ATFRevitProducer.JournalingObjectType.FamilyGroup:
			result = "FamilyGroup";
			break;
		case ATFRevitProducer.JournalingObjectType.File:
			result = "File";
			break;
		case ATFRevitProducer.JournalingObjectType.Instance:
			result = "Instance";
			break;
		case ATFRevitProducer.JournalingObjectType.Part:
			result = "Part";
			break;
		case ATFRevitProducer.JournalingObjectType.Point:
			result = "Point";
			break;
		case ATFRevitProducer.JournalingObjectType.PolygonMesh:
			result = "PolygonMesh";
			break;
		case ATFRevitProducer.JournalingObjectType.RenderStyle:
			result = "RenderStyle";
			break;
		case ATFRevitProducer.JournalingObjectType.TypeGroup:
			result = "TypeGroup";
			break;
		// Any value outside the listed cases posts an in-house debug warning and returns the fixed
		// text "Invalid Name", so callers always receive a non-null string.
		default:
			Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Invalid object type name for journaling.", "Export Group.", "June 2019", 33, "F:\\Ship\\2023_px64\\RevitAdditions\\Source\\Addons\\ATFRevitProducer\\ATFRevitProducer\\Source\\ATFPStatistics.cpp");
			result = "Invalid Name";
			break;
		}
		return result;
	}

	internal static NativeStd.bbw* ResetJournalingList(NativeStd.bbw* b)
	{
		ylg((NativeStd.bbx*)b);
		return b;
	}

	internal static NativeStd.TinyMarker* GetJournalingListSentinel(NativeStd.bbw* b)
	{
		return GetJournalingListHead((NativeStd.bbx*)b);
	}

	internal static NativeStd.bbw* ConstructJournalingListIterator(NativeStd.bbw* b, NativeStd.NativeBlock40_100* A_0, NativeStd.akc* A_1)
	{
		InitJournalingIterator((NativeStd.bbx*)b, A_0, A_1);
		return b;
	}

	/// <summary>
	/// Returns the address 28 bytes past the pointer held in b's first word.
	/// CastJournalingObjectType and CastJournalingObjectTypeFromAmj reinterpret such TinyMarker
	/// pointers as JournalingObjectType pointers.
	/// </summary>
	internal static NativeStd.TinyMarker* GetJournalingListHead(NativeStd.bbx* b)
	{
		return (NativeStd.TinyMarker*)(*(byte**)b + 28);
	}

	/// <summary>
	/// The node pointer goes into the iterator's first word, then pjx links the iterator to _Plist.
	/// InitJournalingNodeIterator does the same for the map node type.
	/// </summary>
	internal static NativeStd.bbx* InitJournalingIterator(NativeStd.bbx* b, NativeStd.NativeBlock40_100* _Pnode, NativeStd.akc* _Plist)
	{
		*(NativeStd.NativeBlock40_100**)b = _Pnode;
		pjx((NativeStd._Iterator_base0*)b, (void*)_Plist);
		return b;
	}

	internal static NativeStd.NativeBlock8_38* ConstructJournalingNodeIterator(NativeStd.NativeBlock8_38* b, NativeStd.NativeBlock40_94* A_0, NativeStd.aka* A_1)
	{
		InitJournalingNodeIterator((NativeStd.bcd*)b, A_0, A_1);
		return b;
	}

	internal static NativeStd.bcd* InitJournalingNodeIterator(NativeStd.bcd* b, NativeStd.NativeBlock40_94* _Pnode, NativeStd.aka* _Plist)
	{
		*(NativeStd.NativeBlock40_94**)b = _Pnode;
		pjx((NativeStd._Iterator_base0*)b, (void*)_Plist);
		return b;
	}

	internal static void ResetJournalingNodeAllocator(NativeStd.NativeBlock16_132* b)
	{
		ylx((NativeStd.bcc*)b);
	}

	internal static NativeStd.akd* GetJournalingNodeAllocator(NativeStd.NativeBlock16_25* b)
	{
		return CastJournalingNodeAllocator((NativeStd.aku*)b);
	}

	/// <summary>
	/// 461168601842738790 is the 64-bit unsigned maximum divided by 40 and truncated, matching the
	/// 40-byte node size used when freeing. GetJournalingMapMaxSize returns the same limit.
	/// </summary>
	internal static ulong GetJournalingNodeMaxSize(NativeStd.akd* A_0)
	{
		return 461168601842738790ul;
	}

	/// <summary>
	/// Frees count times 40 bytes; for example, 3 nodes release 120 bytes through pjd.
	/// DeallocateJournalingMapNodes uses the same size.
	/// </summary>
	internal static void DeallocateJournalingNodes(NativeStd.akd* b, NativeStd.NativeBlock40_100* _Ptr, ulong _Count)
	{
		pjd((void*)_Ptr, _Count * 40ul);
	}

	internal static NativeStd.akd* CastJournalingNodeAllocator(NativeStd.aku* b)
	{
		return (NativeStd.akd*)b;
	}

	internal static NativeStd.NativeBlock8_38* CastJournalingListNode(NativeStd.WriterCell* _Pr, NativeStd.qs __unnamed001)
	{
		return (NativeStd.NativeBlock8_38*)_Pr;
	}

	internal static ATFRevitProducer.JournalingObjectType* CastJournalingObjectType(NativeStd.TinyMarker* _Pr, NativeStd.qs __unnamed001)
	{
		return (ATFRevitProducer.JournalingObjectType*)_Pr;
	}

	internal static ATFRevitProducer.JournalingObjectType* ForwardJournalingObjectTypePointer(ATFRevitProducer.JournalingObjectType* _Arg)
	{
		return _Arg;
	}

	internal static NativeStd.GatePad* ConstructJournalingTypeMap(NativeStd.GatePad* b, ATFRevitProducer.JournalingObjectType* objectType)
	{
		ConstructJournalingTypeMapNode(b, ForwardJournalingObjectTypePointer(objectType));
		return b;
	}

	/// <summary>
	/// Exchange helper for list nodes: stores the cast new pointer and returns the old one.
	/// </summary>
	internal static NativeStd.NativeBlock40_100* SwapJournalingNodePointer(NativeStd.NativeBlock40_100** _Val, void** _New_val)
	{
		NativeStd.NativeBlock40_100* previous = *_Val;
		*_Val = (NativeStd.NativeBlock40_100*)*_New_val;
		return previous;
	}

	internal static msclr.hd* ForwardHandle(msclr.hd* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Orders object types by their integer values with strict less-than, so two equal types are
	/// treated as equivalent keys.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CompareJournalingObjectTypes(NativeStd.ake* b, ATFRevitProducer.JournalingObjectType* _Left, ATFRevitProducer.JournalingObjectType* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	internal static NativeStd.akc* GetJournalingListBase(NativeStd.NativeBlock16_25* b)
	{
		return ynw((NativeStd.akc*)b);
	}

	internal static NativeStd.ake* GetJournalingComparerBase(NativeStd.NativeBlock16_25* b)
	{
		return CastJournalingComparer((NativeStd.ali*)b);
	}

	internal static void ResetJournalingMapAllocator(NativeStd.NativeBlock16_126* b)
	{
		yna((NativeStd.bcj*)b);
	}

	internal static NativeStd.ake* CastJournalingComparer(NativeStd.ali* b)
	{
		return (NativeStd.ake*)b;
	}

	internal static NativeStd.akb* GetJournalingMapAllocator(NativeStd.NativeBlock16_35* b)
	{
		return CastJournalingMapAllocator((NativeStd.akt*)b);
	}

	internal static ulong GetJournalingMapMaxSize(NativeStd.akb* A_0)
	{
		return 461168601842738790ul;
	}

	internal static void DeallocateJournalingMapNodes(NativeStd.akb* b, NativeStd.NativeBlock40_94* _Ptr, ulong _Count)
	{
		pjd((void*)_Ptr, _Count * 40ul);
	}

	internal static NativeStd.akb* CastJournalingMapAllocator(NativeStd.akt* b)
	{
		return (NativeStd.akb*)b;
	}

	internal static NativeStd.NativeBlock8_38* ForwardJournalingListNodePointer(NativeStd.NativeBlock8_38* _Arg)
	{
		return _Arg;
	}

	internal static ATFRevitProducer.JournalingObjectType* CastJournalingObjectTypeFromAmj(NativeStd.TinyMarker* _Val)
	{
		return (ATFRevitProducer.JournalingObjectType*)_Val;
	}

	/// <summary>
	/// Builds the node with an _Exact_args_t tag value and passes it, together with the object type
	/// pointer, to yoi.
	/// </summary>
	internal static NativeStd.GatePad* ConstructJournalingTypeMapNode(NativeStd.GatePad* b, ATFRevitProducer.JournalingObjectType* _This_arg)
	{
		NativeStd._Exact_args_t exactArgs = default(NativeStd._Exact_args_t);
		yoi(b, exactArgs, _This_arg);
		return b;
	}

	internal static NativeStd.GatePad* ForwardJournalingTypeMap(NativeStd.GatePad* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Placement-constructs an 8-byte node pointer at the address produced by vhb then vhc on _Obj,
	/// copying the pointer read through yok(node).
	/// </summary>
	internal static void InsertJournalingNode(NativeStd.NativeBlock40_100** _Obj, NativeStd.NativeBlock40_100** node)
	{
		*(NativeStd.NativeBlock40_100**)PlacementNew(8ul, vhc(vhb(_Obj)), default(__clr_placement_new_t)) = *yok(node);
	}

	internal static NativeStd.NativeBlock40_100** ForwardJournalingNodePointer(NativeStd.NativeBlock40_100** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Exchange helper for map nodes: stores the cast new pointer and returns the previous one.
	/// </summary>
	internal static NativeStd.NativeBlock40_94* SwapJournalingMapNode(NativeStd.NativeBlock40_94** _Val, void** _New_val)
	{
		NativeStd.NativeBlock40_94* previous = *_Val;
		*_Val = (NativeStd.NativeBlock40_94*)*_New_val;
		return previous;
	}
}
