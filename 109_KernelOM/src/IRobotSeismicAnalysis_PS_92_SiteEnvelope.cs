using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("59465613-8a66-4b52-97fc-046df562a0cc")]
	[ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSeismicAnalysis_PS_92_SiteEnvelope  {
		
		#region IRobotSeismicAnalysis_PS_92_SiteEnvelope Members

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        void SetActive([In] IRobotSeismicAnalysis_PS_92_SiteType _site, [In, Optional, DefaultParameterValue(true)] bool _is_active);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        void SetActive([In] IRobotSeismicAnalysis_PS_92_SiteType _site, [In, Optional, DefaultParameterValue(true)] bool _is_active);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        bool IsActive([In] IRobotSeismicAnalysis_PS_92_SiteType _site);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        bool IsActive([In] IRobotSeismicAnalysis_PS_92_SiteType _site);

#endif
		
		#endregion
	}
}
