using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
    [Guid("f9ac1b78-44a0-4431-88f8-15912300faa1")]
    [ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSWStruct3DFrame  {
		
		#region IRobotSWStruct3DFrame Members

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        void SetElem([In] int _elem_idx, [In, MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DElement _elem);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        void SetElem([In] int _elem_idx, [In, MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DElement _elem);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSWStruct3DElement GetElem([In] int _elem_idx);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSWStruct3DElement GetElem([In] int _elem_idx);

#endif
		
		#endregion
	}
}
