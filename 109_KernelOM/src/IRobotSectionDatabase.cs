using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("0c4c35ac-bad3-42fe-8ccc-b44b007b9c0e")]
	[ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSectionDatabase  {
		
		#region IRobotSectionDatabase Members

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNamesArray GetAll();

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotNamesArray GetAll();

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        int Load([In, MarshalAs(UnmanagedType.BStr)] string db_name);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        int Load([In, MarshalAs(UnmanagedType.BStr)] string db_name);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        int LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string file_path);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        int LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string file_path);

#endif
		
		#endregion
	}
}
