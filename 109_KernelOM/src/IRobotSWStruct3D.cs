using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("373f64db-0043-491c-8dcf-48c156e147e1")]
	[ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSWStruct3D  {
		
#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSWStruct3DFrame GetFrame([In] int _frame_idx);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RobotSWStruct3DFrame GetFrame([In] int _frame_idx);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        void SetFrame([In] int _frame_idx, [In, MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DFrame _frame);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        void SetFrame([In] int _frame_idx, [In, MarshalAs(UnmanagedType.Interface)] RobotSWStruct3DFrame _frame);

#endif

    }
}
