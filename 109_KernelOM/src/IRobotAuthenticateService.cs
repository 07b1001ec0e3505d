using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
	// Token: 0x0200047F RID: 1151
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("2888C607-04AC-4000-B9BE-564A33652EAB")]
	[ComImport]
	public interface IRobotAuthenticateService
	{
		// Token: 0x06002613 RID: 9747
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743808)]
		void Hello([In] [MarshalAs(UnmanagedType.BStr)] string client_name, out int _client_id, out int _key_idx, [MarshalAs(UnmanagedType.BStr)] out string _challenge);

		// Token: 0x06002614 RID: 9748
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743809)]
		void OpenSession([In] int _client_id, [In] [MarshalAs(UnmanagedType.BStr)] string _passwd);

		// Token: 0x06002615 RID: 9749
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743810)]
		void CloseSession([In] int _client_id);
	}
}
