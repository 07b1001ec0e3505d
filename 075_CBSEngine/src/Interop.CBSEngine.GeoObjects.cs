using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CBSEngine
{
    // Shapes taken from the same types of part 090 (namespace Robin), which this library also
    // names. Their interface IDs in this library are not in these sources, so the interfaces are
    // not ComImport.
    public enum IGeoCalculationsProgressType
    {
        /// <summary>
        /// BEGIN is fixed at 1 and STEP and END take 2 and 3 implicitly. Inserting a member here
        /// would shift the later values, which the engine sends as plain integers.
        /// </summary>
        IGR_CALCULATIONS_PROGRESS_BEGIN = 1,
        IGR_CALCULATIONS_PROGRESS_STEP,
        IGR_CALCULATIONS_PROGRESS_END
    }

    /// <summary>
    /// Values start at 1 and there is no zero member, so default(IGeoLoadNature), an unset field
    /// for example, is 0 and names no nature.
    /// </summary>
    public enum IGeoLoadNature
    {

        IGN_DEAD = 1,

        IGN_LIVE = 2,

        IGN_SNOW = 3,

        IGN_WIND = 4,

        IGN_ACCIDENTAL = 5,

        IGN_TEMPERATURE = 6,

        IGN_SEISMIC = 7,
    }

    /// <summary>
    /// Calls go by DispId, so the numbers on these members must match the engine's numbering, not
    /// their names or order.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoObject
    {
        [DispId(1)]
        string Section { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        string Material { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        IGeoObjectType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Storey is a 16-bit short, so a storey index only fits within -32768..32767.
        /// </summary>
        [DispId(4)]
        short Storey { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        double Volume { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        double Formwork { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(7)]
        double Area { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        bool IsCarrying { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(9)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(10)]
        double AreaWithoutOpenings { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Each member is a distinct bit, so members can be OR'ed without overlap, e.g. IGO_COLUMN |
    /// IGO_WALL = 0x4 | 0x8 = 0xC. The enum has no [Flags], so ToString of such a combination
    /// prints 12 rather than the names.
    /// </summary>
    public enum IGeoObjectType
    {
        IGO_FOOT = 1,
        IGO_CONTFOOT = 2,
        IGO_COLUMN = 4,
        IGO_WALL = 8,
        IGO_BEAM = 0x10,
        IGO_PLATE = 0x20,
        IGO_FOOTPLATE = 0x40,
        IGO_STAIRS = 0x80,
        IGO_WINDOW = 0x100,
        IGO_DOOR = 0x200,
        IGO_RWINDOW = 0x400,
        IGO_HOLE = 0x800,
        IGO_ROOM = 0x1000,
        IGO_FIGURE = 0x2000,
        IGO_TEXT = 0x4000,
        IGO_DIMLINE = 0x8000,
        IGO_CONCENTRATED_LOAD = 0x10000,
        IGO_LINEAR_LOAD = 0x20000,
        IGO_PLANAR_LOAD = 0x40000,
        IGO_RELATIONSHIP = 0x80000,
        IGO_REBAR = 0x100000,
        IGO_RNFNET = 0x200000
    }

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoObjects : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum id, and the custom marshaler turns the engine's
        /// enumerator into an IEnumerator, which is what lets foreach work over this collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        IGeoObject this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectType([In] IGeoObjectType Type);
        /// <summary>
        /// An object parameter marshalled as UnmanagedType.Struct crosses as a VARIANT, so the
        /// engine receives whatever boxed type the caller passes, a string or a number for
        /// instance.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectSection([In, MarshalAs(UnmanagedType.Struct)] object Section);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SelectMaterial([In, MarshalAs(UnmanagedType.Struct)] object Material);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void SelectStorey([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectMaterialType(IGeoMaterialType nType);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectCarrying(bool carrying);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectAll();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SelectSectionType(IGeoSectionType sectionType);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void SelectSelected([In] bool selected);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// Add also takes its argument as a VARIANT rather than as a typed IGeoObject.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Struct), In] object @object);

        /// <summary>
        /// C# cannot declare a named property with a parameter, so this DispId is reached through a
        /// get_ method marked SpecialName.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoObject get_ItemByGlobalId([MarshalAs(UnmanagedType.BStr), In] string val);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeoObject get_ItemByUniqueNumber([In] int val);
    }

    /// <summary>
    /// IGF_UNDEFINED is 0, so it is the value of any unset field of this type. The hex members
    /// continue the decimal run without a gap (0x10 = 16 follows 15).
    /// </summary>
    public enum IGeoOffsetType
    {
        IGF_UNDEFINED = 0,
        IGF_CENTER = 1,
        IGF_LEFT_TOP = 2,
        IGF_RIGHT_TOP = 3,
        IGF_RIGHT_BOTTOM = 4,
        IGF_LEFT_BOTTOM = 5,
        IGF_LEFT_CENTER = 6,
        IGF_RIGHT_CENTER = 7,
        IGF_TOP_CENTER = 8,
        IGF_BOTTOM_CENTER = 9,
        IGF_LEFT_AUTO = 10,
        IGF_RIGHT_AUTO = 11,
        IGF_CUSTOM_AUTO = 12,
        IGF_LEFT = 13,
        IGF_MIDDLE = 14,
        IGF_RIGHT = 15,
        IGF_TOP = 0x10,
        IGF_AVERAGE = 0x11,
        IGF_BOTTOM = 0x12,
        IGF_AUTO = 0x13,
        IGF_CUSTOM = 0x14
    }

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoProfileBases : IEnumerable
    {
        #region GetEnumerator
        /// <summary>
        /// MarshalTypeRef binds the marshaler type at compile time, where IGeoObjects names it by
        /// an assembly-qualified string; both select the same marshaler.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        #endregion
        #region Elements
        /// <summary>
        /// The indexer returns the per-item interface IGeoProfileBase, whose Name, FullName and
        /// Description are read-only.
        /// </summary>
        [DispId(0)]
        IGeoProfileBase this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)][DispId(0)]get; }
        #endregion
        #region Count
        [DispId(1)]
        int Count { [DispId(1)]get; }
        #endregion
    }

	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public partial interface IGeoSection
	{
		[System.Runtime.InteropServices.DispId(1)]
		System.String Name
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Type is read-only here; a section's type is only read, never assigned through this
		/// interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		CBSEngine.IGeoSectionType Type
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
			get;
		}
	}

	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
	public partial interface IGeoSectionProfile
	{
		/// <summary>
		/// Profile has only a getter, so the contour is changed through the returned object rather
		/// than replaced.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1)]
		CBSEngine.IGeoComplexContour Profile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[System.Runtime.InteropServices.DispId(2)]
		System.String BaseName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)][param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}

	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IGeoVector
	{
		[DispId(1)]
		double X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		double Y
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		[DispId(3)]
		double Z
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[DispId(3)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// SetXYZ writes all three coordinates in one dispatch call instead of three separate
		/// property sets.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetXYZ(double X, double Y, double Z);

		/// <summary>
		/// The parameters are ref, not out, so C# requires each variable to be assigned before the
		/// call, e.g. double x = 0, y = 0, z = 0.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetXYZ(ref double pX, ref double pY, ref double pZ);
	}

    /// <summary>
    /// REINFORCING_STEEL is 0x100 = 256, outside the 1..7 run, so a check on that range would miss
    /// it.
    /// </summary>
    public enum IGeoMaterialType
    {
        IGM_MATERIAL_STEEL = 1,
        IGM_MATERIAL_CONCRETE = 2,
        IGM_MATERIAL_ALUMINIUM = 3,
        IGM_MATERIAL_WOOD = 4,
        IGM_MATERIAL_OTHER = 5,
        IGM_MATERIAL_CERAMIC = 6,
        IGM_MATERIAL_LAYER_SET = 7,
        IGM_MATERIAL_REINFORCING_STEEL = 0x100
    }

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IGeoProfileBase
    {
        #region Name
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)][DispId(1)]get; }
        #endregion
        #region IsChecked
        [DispId(2)]
        bool IsChecked { [DispId(2)]get; [DispId(2)]set; }
        #endregion
        #region FullName
        [DispId(3)]
        string FullName { [return: MarshalAs(UnmanagedType.BStr)][DispId(3)]get; }
        #endregion
        #region Description
        [DispId(4)]
        string Description { [return: MarshalAs(UnmanagedType.BStr)][DispId(4)]get; }
        #endregion
        #region MoveUp
        [DispId(5)]
        bool MoveUp();
        #endregion
        #region MoveDown
        [DispId(6)]
        bool MoveDown();
        #endregion
    }

    /// <summary>
    /// The cast selects TypeLibTypeAttribute's short constructor. The value is the same flags,
    /// FDispatchable 0x1000 | FDual 0x40 = 0x1040, which fits in a short.
    /// </summary>
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoComplexContour
    {
        
        [DispId(1)]
        CBSEngine.IGeoContours OuterContours
        {
            // Returns the live host collection, so adding to it changes this shape.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(2)]
        CBSEngine.IGeoContours InnerContours
        {
            // Returns the live host collection of inner contours.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }

    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoContours : System.Collections.IEnumerable
    {

        /// <summary>
        /// The concatenated pieces form one compile-time constant identical to the marshaler string
        /// in IGeoObjects.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        new System.Collections.IEnumerator GetEnumerator();
        
        // Метод Get для получения Элемент по номеру
        [DispId(0)]
        CBSEngine.IGeoContour this[[In()] [MarshalAs(UnmanagedType.I4)] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        // Метод Get для Количество элементов
        [DispId(1)]
        int Count
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Add takes no argument and returns an IGeoContour, so a contour's content is supplied
        /// through that returned object's Segments.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CBSEngine.IGeoContour Add();
    }

    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)))]
    public interface IGeoContour
    {

        [DispId(1)]
        CBSEngine.IGeoSegments Segments
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
