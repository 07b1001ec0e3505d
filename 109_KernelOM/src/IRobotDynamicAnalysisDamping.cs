/*
 * Keeps a damping value per mode number on a COM object. A caller can set, read or remove one
 * mode's value, and can fetch the mode numbers as an int array.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [Guid("F1F307CE-72CE-4119-844E-37DA3720C36A")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRobotDynamicAnalysisDamping
    {
        /// <summary>
        /// _damp_value is a double keyed by the int _mode. The same key reads it back through
        /// GetModeDamping and clears it through RemoveModeDamping.
        /// </summary>
        [DispId(1610743812)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetModeDamping([In] int _mode, [In] double _damp_value);

        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double GetModeDamping([In] int _mode);

        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RemoveModeDamping([In] int _mode);

        /// <summary>
        /// The COM SAFEARRAY of VT_I4, which holds 4-byte integers, arrives as a managed int[].
        /// </summary>
        [DispId(1610743815)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] GetModes();
    }
}
