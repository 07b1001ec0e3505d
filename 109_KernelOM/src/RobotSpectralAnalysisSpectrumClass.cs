/*
 * Gives managed access to a COM spectrum object. It can be saved to and loaded from files,
 * computed from two other spectra with a damping value, or fed from a time history.
 * AddFromTimeHistory takes a RobotSpectralAnalysisPointsCollection. A typical flow fills a points
 * collection first and then passes it in along with the time range, the point count and the
 * damping.
 */
namespace KernelOM
{


    /// <summary>
    /// The Guid selects the COM class to activate. With no class interface, callers use
    /// IRobotSpectralAnalysisSpectrum or RobotSpectralAnalysisSpectrum.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("01C774FC-6A41-42A7-885F-67D77F1339F0")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RobotSpectralAnalysisSpectrumClass : IRobotSpectralAnalysisSpectrum, RobotSpectralAnalysisSpectrum
    {
        /// <summary>
        /// The path crosses as a BSTR, and a failing HRESULT surfaces as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743822)]
        public virtual extern void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path);

        /// <summary>
        /// Unlike SaveToFile, this takes a second BSTR, the spectrum name, after the path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743823)]
        public virtual extern void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _file_path, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string _spectrum_name);

        /// <summary>
        /// Both spectra are passed as interface pointers to other spectrum objects. The method
        /// returns void, so any result is kept on the COM side, in this object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743824)]
        public virtual extern void Average([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSpectralAnalysisSpectrum _spectrum_1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSpectralAnalysisSpectrum _spectrum_2, [System.Runtime.InteropServices.In] double _damping);

        /// <summary>
        /// The order is points collection, _t_min, _t_max, _points_count, then _damping. Swapping
        /// the two time doubles or the damping still compiles but sends different values, so keep
        /// the order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743825)]
        public virtual extern void AddFromTimeHistory([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RobotSpectralAnalysisPointsCollection _time_history, [System.Runtime.InteropServices.In] double _t_min, [System.Runtime.InteropServices.In] double _t_max, [System.Runtime.InteropServices.In] int _points_count, [System.Runtime.InteropServices.In] double _damping);
    }
}
