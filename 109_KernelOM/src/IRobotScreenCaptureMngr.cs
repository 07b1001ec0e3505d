using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("84fcc040-f64d-4377-9eb7-9edf865c9423")]
	[ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotScreenCaptureMngr  {
		
		#region IRobotScreenCaptureMngr Members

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
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string sc_name);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string sc_name);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        int Find([In, MarshalAs(UnmanagedType.BStr)] string sc_name);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        int Find([In, MarshalAs(UnmanagedType.BStr)] string sc_name);

#endif
		
		#endregion
	}
}
