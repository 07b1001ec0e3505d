/*
 * Declares managed wrappers for COM classes that represent views and view display settings, each
 * bound to a COM class by its GUID. Every method is an extern InternalCall stub with no managed
 * body, so the runtime forwards each call through the implemented interface to the COM object
 * created for that class, and all state lives in that object. Three view wrappers expose the same
 * drawing, size, zoom, scale, coordinate-system, point and rotation methods under matching
 * dispatch IDs, and two of them add a screen-capture call. Two parameter wrappers keep a switch
 * and a color for each result type, one of them also a scale, selected by an enum value passed on
 * every call.
 */
namespace KernelOM
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Creating this class with new asks COM to instantiate the class registered under this GUID.
	/// ClassInterfaceType.None means no class interface is produced, so callers reach the members
	/// through IRobotViewBarMaps or RobotViewBarMaps. The GUID, dispatch IDs and signatures must
	/// stay in step with the COM type library, because the compiler cannot check them against it.
	/// </summary>
	[ComImportAttribute()]
	[GuidAttribute("20056A2C-E1DE-4292-8E0B-F60EE9CD41B2")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class RobotViewBarMapsClass : IRobotViewBarMaps, RobotViewBarMaps {
		
		/// <summary>
		/// force_init_zoom is a 32-bit integer rather than a bool, so the COM object decides how
		/// nonzero values are read. The DispId lets late-bound callers reach this method by number
		/// instead of by name.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Redraw([In()] int force_init_zoom);
		
		/// <summary>
		/// Both sizes come back through out parameters that the COM object writes. SetSize takes
		/// the same pair in the same order, so values read here can be passed straight back.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetSize(out double width_in_mm, out double height_in_mm);
		
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetSize([In()] double width_in_mm, [In()] double height_in_mm);
		
		/// <summary>
		/// The four bounds come back in left, top, right, bottom order, which is the same order
		/// SetZoom takes, so a saved zoom window can be restored by passing the four values back
		/// unchanged.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetZoom(out double left, out double top, out double right, out double bottom);
		
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetZoom([In()] double left, [In()] double top, [In()] double right, [In()] double bottom);
		
		/// <summary>
		/// FHidden only hides this member from type library browsers; it remains callable from
		/// code. The status type and value are enums passed by value, and SetVisibilityStatus below
		/// uses the next dispatch ID.
		/// </summary>
		[DispIdAttribute(1610743832)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		public virtual extern IRobotViewVisibilityStatusValue GetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id);
		
		[DispIdAttribute(1610743833)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id, [In()] IRobotViewVisibilityStatusValue status_value);
		
		/// <summary>
		/// Scales are chosen by a plain integer id, not an enum, so nothing in this declaration
		/// limits which ids are valid. SetScale uses the same id to write a value.
		/// </summary>
		[DispIdAttribute(1610743834)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double GetScale([In()] int scale_id);
		
		[DispIdAttribute(1610743835)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetScale([In()] int scale_id, [In()] double val);
		
		/// <summary>
		/// The result is the raw integer the COM method returns, not a bool, so test it against
		/// zero rather than against a particular true value.
		/// </summary>
		[DispIdAttribute(1610743836)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int IsLocal();
		
		/// <summary>
		/// SetGlobal and SetLocal switch the view between the two coordinate modes that IsLocal
		/// reports.
		/// </summary>
		[DispIdAttribute(1610743837)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetGlobal();
		
		/// <summary>
		/// The three points travel as COM interface pointers. The int result comes from the COM
		/// object unchanged, and because this stub has no body, any check on the points happens on
		/// the COM side.
		/// </summary>
		[DispIdAttribute(1610743838)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int SetLocal([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p3);
		
		/// <summary>
		/// The point comes back as a COM interface reference marshalled to RobotGeoPoint3D.
		/// SetRotationPoint takes the same type, so a point read here can be passed back later.
		/// </summary>
		[DispIdAttribute(1610743839)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RobotGeoPoint3D GetRotationPoint();
		
		[DispIdAttribute(1610743840)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetRotationPoint([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D rot_point);
		
		/// <summary>
		/// Same marshalling as the rotation point: GetWorkPoint returns an interface reference, and
		/// SetWorkPoint accepts one.
		/// </summary>
		[DispIdAttribute(1610743841)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RobotGeoPoint3D GetWorkPoint();
		
		[DispIdAttribute(1610743842)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetWorkPoint([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D Point);
		
		[DispIdAttribute(1610743843)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CopyToClipboard();
		
		/// <summary>
		/// The axis is an enum value and the angle is a double, both passed as they are; the unit
		/// of _angle is set by the COM object, not by this declaration.
		/// </summary>
		[DispIdAttribute(1610743844)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Rotate([In()] IRobotGeoCoordinateAxis axis, [In()] double _angle);
		
		/// <summary>
		/// The capture settings go in as a COM interface pointer. This dispatch ID differs from the
		/// one RobotViewDetailedAnalysisClass uses for the same method, so the IDs cannot be copied
		/// between wrappers.
		/// </summary>
		[DispIdAttribute(1610874880)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void MakeScreenCapture([MarshalAs(UnmanagedType.Interface)] [In()] RobotViewScreenCaptureParams _sc_params);
	}
	
	/// <summary>
	/// Implements IRobotView2 with the same view methods and dispatch IDs as the bar-maps wrapper
	/// above. It has no MakeScreenCapture member, so code holding this type cannot request a
	/// capture through it.
	/// </summary>
	[ComImportAttribute()]
	[GuidAttribute("DA90E9DE-FFEC-4783-9255-F90A0CE6082C")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class RobotViewClass : IRobotView2, RobotView {
		
		/// <summary>
		/// The dispatch IDs from here through Rotate match RobotViewBarMapsClass one for one, so
		/// each number names the same method on both wrappers.
		/// </summary>
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Redraw([In()] int force_init_zoom);
		
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetSize(out double width_in_mm, out double height_in_mm);
		
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetSize([In()] double width_in_mm, [In()] double height_in_mm);
		
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetZoom(out double left, out double top, out double right, out double bottom);
		
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetZoom([In()] double left, [In()] double top, [In()] double right, [In()] double bottom);
		
		[DispIdAttribute(1610743832)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		public virtual extern IRobotViewVisibilityStatusValue GetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id);
		
		[DispIdAttribute(1610743833)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id, [In()] IRobotViewVisibilityStatusValue status_value);
		
		[DispIdAttribute(1610743834)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double GetScale([In()] int scale_id);
		
		[DispIdAttribute(1610743835)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetScale([In()] int scale_id, [In()] double val);
		
		[DispIdAttribute(1610743836)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int IsLocal();
		
		[DispIdAttribute(1610743837)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetGlobal();
		
		[DispIdAttribute(1610743838)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int SetLocal([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p3);
		
		[DispIdAttribute(1610743839)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RobotGeoPoint3D GetRotationPoint();
		
		[DispIdAttribute(1610743840)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetRotationPoint([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D rot_point);
		
		[DispIdAttribute(1610743841)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RobotGeoPoint3D GetWorkPoint();
		
		[DispIdAttribute(1610743842)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetWorkPoint([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D Point);
		
		[DispIdAttribute(1610743843)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CopyToClipboard();
		
		[DispIdAttribute(1610743844)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Rotate([In()] IRobotGeoCoordinateAxis axis, [In()] double _angle);
	}
	
	/// <summary>
	/// Carries the same view methods and dispatch IDs as the two wrappers above. It also has
	/// MakeScreenCapture, declared under its own dispatch ID.
	/// </summary>
	[ComImportAttribute()]
	[GuidAttribute("12A7EC4A-A2B2-441A-8CDB-E2521A4E38E0")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class RobotViewDetailedAnalysisClass : IRobotViewDetailedAnalysis, RobotViewDetailedAnalysis {
		
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Redraw([In()] int force_init_zoom);
		
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetSize(out double width_in_mm, out double height_in_mm);
		
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetSize([In()] double width_in_mm, [In()] double height_in_mm);
		
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetZoom(out double left, out double top, out double right, out double bottom);
		
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetZoom([In()] double left, [In()] double top, [In()] double right, [In()] double bottom);
		
		[DispIdAttribute(1610743832)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		public virtual extern IRobotViewVisibilityStatusValue GetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id);
		
		[DispIdAttribute(1610743833)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
		public virtual extern void SetVisibilityStatus([In()] IRobotViewVisibilityStatusType status_id, [In()] IRobotViewVisibilityStatusValue status_value);
		
		[DispIdAttribute(1610743834)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double GetScale([In()] int scale_id);
		
		[DispIdAttribute(1610743835)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetScale([In()] int scale_id, [In()] double val);
		
		[DispIdAttribute(1610743836)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int IsLocal();
		
		[DispIdAttribute(1610743837)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetGlobal();
		
		[DispIdAttribute(1610743838)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int SetLocal([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p1, [MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p2, [MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D _p3);
		
		[DispIdAttribute(1610743839)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RobotGeoPoint3D GetRotationPoint();
		
		[DispIdAttribute(1610743840)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetRotationPoint([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D rot_point);
		
		[DispIdAttribute(1610743841)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern RobotGeoPoint3D GetWorkPoint();
		
		[DispIdAttribute(1610743842)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetWorkPoint([MarshalAs(UnmanagedType.Interface)] [In()] RobotGeoPoint3D Point);
		
		[DispIdAttribute(1610743843)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CopyToClipboard();
		
		[DispIdAttribute(1610743844)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Rotate([In()] IRobotGeoCoordinateAxis axis, [In()] double _angle);
		
		/// <summary>
		/// This dispatch ID differs from the bar-maps wrapper's ID for the same method. Each ID
		/// must match its own type library entry, or late-bound calls will reach the wrong member.
		/// </summary>
		[DispIdAttribute(1610809350)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void MakeScreenCapture([MarshalAs(UnmanagedType.Interface)] [In()] RobotViewScreenCaptureParams _sc_params);
	}
	
	/// <summary>
	/// Each method takes a detailed-analysis result type first and reads or writes the on/off flag
	/// or the color for that type.
	/// </summary>
	[ComImportAttribute()]
	[GuidAttribute("4F64C804-0CED-4178-9AD3-347F644D47E5")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class RobotViewDetailedAnalysisParamsClass : IRobotViewDetailedAnalysisParams, RobotViewDetailedAnalysisParams {
		
		/// <summary>
		/// on_off is a managed bool marshalled under the default rules. IsOn reads the flag back
		/// for the same res_type.
		/// </summary>
		[DispIdAttribute(1610743816)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Set([In()] IRobotViewDetailedAnalysisResultType res_type, [In()] bool on_off);
		
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern bool IsOn([In()] IRobotViewDetailedAnalysisResultType res_type);
		
		/// <summary>
		/// Colors travel as raw 32-bit integers with no conversion in this wrapper, so the caller
		/// must pack any color channels into the int.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetColor([In()] IRobotViewDetailedAnalysisResultType res_type, [In()] int _color);
		
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int GetColor([In()] IRobotViewDetailedAnalysisResultType res_type);
	}
	
	/// <summary>
	/// Follows the same per-result-type switch and color pattern as the detailed-analysis
	/// parameters, and adds a scale for each diagram result type.
	/// </summary>
	[ComImportAttribute()]
	[GuidAttribute("CFA851CD-D23A-4210-8C54-02CD8067DE3D")]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class RobotViewDiagramParamsClass : IRobotViewDiagramParams, RobotViewDiagramParams {
		
		[DispIdAttribute(1610743816)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Set([In()] IRobotViewDiagramResultType res_type, [In()] bool on_off);
		
		[DispIdAttribute(1610743817)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern bool IsOn([In()] IRobotViewDiagramResultType res_type);
		
		/// <summary>
		/// scale_for_1_cm is a double that is passed through unchanged. GetScale reads it back by
		/// the same res_type.
		/// </summary>
		[DispIdAttribute(1610743818)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetScale([In()] IRobotViewDiagramResultType res_type, [In()] double scale_for_1_cm);
		
		[DispIdAttribute(1610743819)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double GetScale([In()] IRobotViewDiagramResultType res_type);
		
		/// <summary>
		/// As in the detailed-analysis parameters, colors are plain ints with no conversion here.
		/// </summary>
		[DispIdAttribute(1610743820)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetColor([In()] IRobotViewDiagramResultType res_type, [In()] int _color);
		
		[DispIdAttribute(1610743821)]
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern int GetColor([In()] IRobotViewDiagramResultType res_type);
	}
}
