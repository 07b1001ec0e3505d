using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x02000476 RID: 1142
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("9E47F334-738F-4488-9C72-70D8A2861890")]
	[ComImport]
	public interface IRobotAddInRegistrar
	{
		// Token: 0x0600260F RID: 9743
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743816)]
		bool Register();

		// Token: 0x06002610 RID: 9744
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743817)]
		void Unregister();

		// Token: 0x06002611 RID: 9745
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743818)]
		bool InstallMenu([In] [MarshalAs(UnmanagedType.BStr)] string menu_name, [In] [MarshalAs(UnmanagedType.Interface)] RobotCmdList options);
	}
}
