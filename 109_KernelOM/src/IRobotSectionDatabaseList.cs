using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("76a6e93e-550f-4d38-8d9c-56e022d23e98")]
	[ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSectionDatabaseList  {
		
		#region IRobotSectionDatabaseList Members

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get([In] int idx);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get([In] int idx);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        int Find([In, MarshalAs(UnmanagedType.BStr)] string db_name);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        int Find([In, MarshalAs(UnmanagedType.BStr)] string db_name);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        void ChangeIndex([In] int cur_idx, [In] int new_idx);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        void ChangeIndex([In] int cur_idx, [In] int new_idx);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        int Add([In, MarshalAs(UnmanagedType.BStr)] string db_name);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        int Add([In, MarshalAs(UnmanagedType.BStr)] string db_name);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        int AddFromFile([In, MarshalAs(UnmanagedType.BStr)] string file_path);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        int AddFromFile([In, MarshalAs(UnmanagedType.BStr)] string file_path);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        void Remove([In] int idx);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        void Remove([In] int idx);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSectionDatabase GetDatabase([In] int idx);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSectionDatabase GetDatabase([In] int idx);

#endif
		
		#endregion
	}
}
