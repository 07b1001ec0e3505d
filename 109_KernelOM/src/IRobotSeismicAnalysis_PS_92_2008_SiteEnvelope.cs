using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM {
	[Guid("f38b5ae7-5163-4009-84fd-c06ed8f4f360")]
    [ComImportAttribute()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IRobotSeismicAnalysis_PS_92_2008_SiteEnvelope  {
		
		#region IRobotSeismicAnalysis_PS_92_2008_SiteEnvelope Members

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        void SetActive([In] IRobotSeismicAnalysis_PS_92_2008_SiteType _site, [In, Optional, DefaultParameterValue(true)] bool _is_active);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020000)]
        void SetActive([In] IRobotSeismicAnalysis_PS_92_2008_SiteType _site, [In, Optional, DefaultParameterValue(true)] bool _is_active);

#endif

#if DELAY_SIGN
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        bool IsActive([In] IRobotSeismicAnalysis_PS_92_2008_SiteType _site);

#else
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020001)]
        bool IsActive([In] IRobotSeismicAnalysis_PS_92_2008_SiteType _site);

#endif
		
		#endregion
	}
}
