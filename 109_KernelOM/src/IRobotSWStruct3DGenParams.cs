using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("78316142-6c35-4107-aa23-b12d805a112c")]
	[ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSWStruct3DGenParams  {
		
		#region IRobotSWStruct3DGenParams Members

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000B)]
        void SetPurlins([In] int _bar_num, [In, MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DPurlinGenParams _purlins_def);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000B)]
        void SetPurlins([In] int _bar_num, [In, MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DPurlinGenParams _purlins_def);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000C)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSWStruct3DPurlinGenParams GetPurlins([In] int _bar_num);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000C)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSWStruct3DPurlinGenParams GetPurlins([In] int _bar_num);

#endif
		
		#endregion
	}
}
