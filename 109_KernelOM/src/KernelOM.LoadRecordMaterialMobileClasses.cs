/*
 * Declares COM classes for load records, a load-record manager, mass-sum results, material data
 * and lookups, and mobile-case objects. Each class is marked ComImport with a CLSID, so creating
 * one with new asks COM to create the native object registered under that Guid. Every method is
 * extern with no managed body, and the runtime forwards each call to the matching member of the
 * native object. ClassInterfaceType.None means no class interface is generated, so callers reach
 * members through the interfaces each class lists. Load-record classes share GetValue and SetValue
 * under the same DispIds, and the manager classes hand out records and components by integer
 * index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	/// <summary>
	/// General load record. Besides its own interfaces it implements IRobotLoadRecordCommon, so
	/// code holding only that interface can read and write values on any of the record classes
	/// below.
	/// </summary>
	[ComImport]
	[Guid("4AF0CBD7-2F5F-4E70-9137-306B00CE0356")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordClass : IRobotLoadRecord2, RobotLoadRecord, IRobotLoadRecordCommon
	{
		/// <summary>
		/// Reads one numeric field selected by val_id. The same DispId appears on every record
		/// class, so late-bound IDispatch callers reach this member by that id whatever the record
		/// kind.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		/// <summary>
		/// Passes a RobotGeoLayer as a COM interface pointer. The bool result is the native
		/// object's answer and is the only success signal visible here.
		/// </summary>
		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual bool SetGeoLimits([In][MarshalAs(UnmanagedType.Interface)] RobotGeoLayer layer_def);

		/// <summary>
		/// Returns the layer as an interface, so the caller gets a reference to a native object
		/// rather than a managed copy.
		/// </summary>
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotGeoLayer GetGeoLimits();
	}
	/// <summary>
	/// Record class with the same four members and DispIds as RobotLoadRecordClass. It differs only
	/// in its CLSID and the interfaces it implements.
	/// </summary>
	[ComImport]
	[Guid("BDF1E4B5-8611-40D1-9A80-B74CEA7FBAC2")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordDeadClass : IRobotLoadRecordDead, RobotLoadRecordDead, IRobotLoadRecordCommon
	{
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual bool SetGeoLimits([In][MarshalAs(UnmanagedType.Interface)] RobotGeoLayer layer_def);

		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotGeoLayer GetGeoLimits();
	}
	/// <summary>
	/// Record class that, unlike the plain and dead records, adds indexed point access alongside
	/// values and GeoLimits.
	/// </summary>
	[ComImport]
	[Guid("74C7EA8E-7CE5-472B-9C54-7DE301594D4F")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordIn3PointsClass : IRobotLoadRecordIn3Points, RobotLoadRecordIn3Points, IRobotLoadRecordCommon
	{
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		/// <summary>
		/// which_point selects the point slot. The valid range of indices is decided by the native
		/// object and is not checked on the managed side.
		/// </summary>
		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetPoint([In] int which_point, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// Returns the three coordinates through out parameters, so the caller must supply three
		/// double variables. It also returns an int, whereas the GetPoint on the two linear record
		/// classes returns void.
		/// </summary>
		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int GetPoint([In] int which_point, out double _x, out double _y, out double _z);

		/// <summary>
		/// The DispIds here are not the ones RobotLoadRecordClass uses for SetGeoLimits and
		/// GetGeoLimits. Late-bound callers must use the ids declared on this class.
		/// </summary>
		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual bool SetGeoLimits([In][MarshalAs(UnmanagedType.Interface)] RobotGeoLayer layer_def);

		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotGeoLayer GetGeoLimits();
	}
	/// <summary>
	/// Record class with the largest member set in this file: values, a vector, indexed points,
	/// separately indexed contour points and GeoLimits.
	/// </summary>
	[ComImport]
	[Guid("5AED67D2-39E4-443F-8E61-A2068DAFD63B")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordInContourClass : IRobotLoadRecordInContour, RobotLoadRecordInContour, IRobotLoadRecordCommon
	{
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		/// <summary>
		/// Sets a three-component vector. GetVector returns the same three components through out
		/// parameters.
		/// </summary>
		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetVector([In] double vx, [In] double vy, [In] double vz);

		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void GetVector(out double vx, out double vy, out double vz);

		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetPoint([In] int which_point, [In] double _x, [In] double _y, [In] double _z);

		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int GetPoint([In] int which_point, out double _x, out double _y, out double _z);

		/// <summary>
		/// Contour points have their own setter and getter, separate from SetPoint and GetPoint, so
		/// a point index here refers to the contour rather than to the record's points.
		/// GetContourPoint returns void where GetPoint returns an int.
		/// </summary>
		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetContourPoint([In] int which_point, [In] double _x, [In] double _y, [In] double _z);

		[DispId(1610809349)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void GetContourPoint([In] int which_point, out double _x, out double _y, out double _z);

		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual bool SetGeoLimits([In][MarshalAs(UnmanagedType.Interface)] RobotGeoLayer layer_def);

		[DispId(1610809352)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotGeoLayer GetGeoLimits();
	}
	/// <summary>
	/// Record class with values and indexed points but no GeoLimits members.
	/// </summary>
	[ComImport]
	[Guid("23990A1B-66BD-4768-8C08-6F3B263D1877")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordLinear3DClass : IRobotLoadRecordLinear3D, RobotLoadRecordLinear3D, IRobotLoadRecordCommon
	{
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetPoint([In] int which_point, [In] double _x, [In] double _y, [In] double _z);

		/// <summary>
		/// Same point accessor shape as the other point-based records, except that it returns void
		/// instead of an int.
		/// </summary>
		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void GetPoint([In] int which_point, out double _x, out double _y, out double _z);
	}
	/// <summary>
	/// Declares the same members as RobotLoadRecordLinear3DClass, with its own CLSID and
	/// interfaces.
	/// </summary>
	[ComImport]
	[Guid("0EEA1586-D264-4085-B575-91ADF07818C1")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordLinearClass : IRobotLoadRecordLinear, RobotLoadRecordLinear, IRobotLoadRecordCommon
	{
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetPoint([In] int which_point, [In] double _x, [In] double _y, [In] double _z);

		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void GetPoint([In] int which_point, out double _x, out double _y, out double _z);
	}
	/// <summary>
	/// Manager for load records. It is the only class in this group that returns IRobotLoadRecord.
	/// </summary>
	[ComImport]
	[Guid("2743BE6E-A9FE-4579-BAAD-28CD79171067")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordMngrClass : IRobotLoadRecordMngr, RobotLoadRecordMngr
	{
		/// <summary>
		/// Returns an int for the given record type. Get and Delete take an int record_index, which
		/// links New to the manager's index-based calls.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int New([In] IRobotLoadRecordType record_type);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IRobotLoadRecord Get([In] int record_index);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void Delete([In] int record_index);

		/// <summary>
		/// Returns the record object directly instead of an index. Nothing in these declarations
		/// shows whether the new record can later be reached through Get.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IRobotLoadRecord Create([In] IRobotLoadRecordType _load_type);
	}
	/// <summary>
	/// Thermal record class whose members and DispIds match RobotLoadRecordIn3PointsClass one for
	/// one, including the int-returning GetPoint.
	/// </summary>
	[ComImport]
	[Guid("9C11E8A8-1094-416F-A7CD-DD654750442C")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotLoadRecordThermalIn3PointsClass : IRobotLoadRecordThermalIn3Points, RobotLoadRecordThermalIn3Points, IRobotLoadRecordCommon
	{
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetValue([In] short val_id);

		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetValue([In] short val_id, [In] double val);

		[DispId(1610809344)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetPoint([In] int which_point, [In] double _x, [In] double _y, [In] double _z);

		[DispId(1610809345)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int GetPoint([In] int which_point, out double _x, out double _y, out double _z);

		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual bool SetGeoLimits([In][MarshalAs(UnmanagedType.Interface)] RobotGeoLayer layer_def);

		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotGeoLayer GetGeoLimits();
	}
	/// <summary>
	/// Result server with four queries, each taking the same case_num and mode_num pair and
	/// returning IRobotDisplacementData.
	/// </summary>
	[ComImport]
	[Guid("7A004A1A-4F41-442E-AD2F-3DB3E682947D")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMassSumServerClass : IRobotMassSumServer, RobotMassSumServer
	{
		/// <summary>
		/// Each call returns a new interface reference for one case and mode. A caller wanting
		/// Current, Relative and Total for the same pair must make three separate calls.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IRobotDisplacementData Current([In] int case_num, [In] int mode_num);

		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IRobotDisplacementData Relative([In] int case_num, [In] int mode_num);

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IRobotDisplacementData Total([In] int case_num, [In] int mode_num);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IRobotDisplacementData PartCoeff([In] int case_num, [In] int mode_num);
	}
	/// <summary>
	/// Material record that reads from and writes to a material database.
	/// </summary>
	[ComImport]
	[Guid("1F9709FC-0037-45A3-8D52-6CD1EE53EEA8")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMaterialDataClass : IRobotMaterialData, RobotMaterialData
	{
		/// <summary>
		/// The material name travels as a COM BSTR. The int result comes from the native object,
		/// and this declaration does not define its meaning.
		/// </summary>
		[DispId(1610743874)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int LoadFromDBase([In][MarshalAs(UnmanagedType.BStr)] string mater_name);

		/// <summary>
		/// Takes no arguments, so whatever it writes comes from state already held by this native
		/// object.
		/// </summary>
		[DispId(1610743875)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SaveToDBase();
	}
	/// <summary>
	/// Material database lookup. It lists material names, loads database contents and holds a
	/// default material per material type.
	/// </summary>
	[ComImport]
	[Guid("4093253A-9CBF-42DC-AB0C-225A616BD511")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMaterialDatabaseClass : IRobotMaterialDatabase, RobotMaterialDatabase
	{
		/// <summary>
		/// GetAll takes no filter, whereas Get restricts the result to one IRobotMaterialType. Both
		/// return names as a RobotNamesArray, not material objects.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotNamesArray GetAll();

		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotNamesArray Get([In] IRobotMaterialType mater_type);

		/// <summary>
		/// LoadFromFile takes a file path and Load takes a database name. Both pass the string as a
		/// BSTR and return an int status from the native side.
		/// </summary>
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string file_path);

		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int Load([In][MarshalAs(UnmanagedType.BStr)] string dbase_name);

		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string GetDefault([In] IRobotMaterialType _mater_type);

		/// <summary>
		/// Pairs with GetDefault. The default is keyed by material type and identified by name as a
		/// BSTR.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetDefault([In] IRobotMaterialType _mater_type, [In][MarshalAs(UnmanagedType.BStr)] string _mater_name);
	}
	/// <summary>
	/// Quantity survey giving names, weights, volumes and types of materials.
	/// </summary>
	[ComImport]
	[Guid("A67382DC-A7AA-4C8C-8279-7C6A3CB12B9B")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMaterialQuantitySurveyClass : IRobotMaterialQuantitySurvey, RobotMaterialQuantitySurvey
	{
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string GetName([In] int _idx);

		/// <summary>
		/// _idx_or_name is marshalled as UnmanagedType.Struct, which sends a boxed object as a COM
		/// VARIANT. The value's runtime type, for example an int or a string, therefore travels
		/// with it.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetWeight([In] IRobotObjectType _obj_type, [In][MarshalAs(UnmanagedType.Struct)] object _idx_or_name);

		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual double GetVolume([In] IRobotObjectType _obj_type, [In][MarshalAs(UnmanagedType.Struct)] object _idx_or_name);

		/// <summary>
		/// Takes a parameter, so it is an overload rather than a replacement of object.GetType().
		/// Calling GetType() with no arguments on this class still returns the System.Type.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual IRobotMaterialType GetType([In][MarshalAs(UnmanagedType.Struct)] object _idx_or_name);
	}
	/// <summary>
	/// Mobile case class exposing flag lookup, route access and SetNatureExt.
	/// </summary>
	[ComImport]
	[Guid("29C97072-E859-431A-A64D-FDA930D1674A")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMobileCaseClass : IRobotMobileCase, RobotMobileCase
	{
		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual int FindByFlag([In] IRobotMobileCaseFlag _mc_flag);

		/// <summary>
		/// The MarshalAs return attribute sits before MethodImpl here, but attribute order has no
		/// effect. The route comes back as an interface reference to a native object.
		/// </summary>
		[DispId(1610809354)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual RobotMobileCaseRoute GetRoute();

		/// <summary>
		/// Counterpart of GetRoute. A route read with GetRoute and changed through its own members
		/// can be passed back here.
		/// </summary>
		[DispId(1610809355)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetRoute([In][MarshalAs(UnmanagedType.Interface)] RobotMobileCaseRoute _route);

		[DispId(1610809359)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetNatureExt([In] int _rgl_action);
	}
	/// <summary>
	/// Manager that returns mobile-case components by integer index.
	/// </summary>
	[ComImport]
	[Guid("4AF0E9E8-FBE7-4110-8EB4-F202067490A0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMobileCaseComponentMngrClass : IRobotMobileCaseComponentMngr, RobotMobileCaseComponentMngr
	{
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotMobileCaseComponent Get([In] int _cmpnt_idx);
	}
	/// <summary>
	/// Route class whose factors are read and written per segment.
	/// </summary>
	[ComImport]
	[Guid("1CDEC2EA-12B1-4131-909A-3D0938D769ED")]
	[ClassInterface(ClassInterfaceType.None)]
	public class RobotMobileCaseRouteClass : IRobotMobileCaseRoute, RobotMobileCaseRoute
	{
		/// <summary>
		/// GetFactors and SetFactors both take a segment number, and the factors travel as an
		/// interface reference. Changing the object from GetFactors may need a SetFactors call for
		/// the same segment, which the declarations alone do not settle.
		/// </summary>
		[DispId(1610743819)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual RobotMobileCaseSegmentFactors GetFactors([In] int segment);

		[DispId(1610743820)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public extern virtual void SetFactors([In] int segment, [In][MarshalAs(UnmanagedType.Interface)] RobotMobileCaseSegmentFactors _factors);
	}
}
