/*
 * Declares a COM-imported damping table keyed by an int mode number. SetModeDamping stores a
 * double for a mode and GetModeDamping reads it back. RemoveModeDamping drops a mode's entry, and
 * GetModes returns the mode numbers as an array.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("1D5D1888-7798-464F-A0F1-28C56A97C872"), ComImport]
    public class RobotDynamicAnalysisDampingClass : IRobotDynamicAnalysisDamping, RobotDynamicAnalysisDamping
    {
        /// <summary>
        /// Takes a mode number and a damping value, both passed by value into the COM call.
        /// </summary>
        [DispId(1610743812), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetModeDamping([In] int _mode, [In] double _damp_value);
        [DispId(1610743813), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double GetModeDamping([In] int _mode);
        [DispId(1610743814), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveModeDamping([In] int _mode);
        /// <summary>
        /// The SAFEARRAY of VT_I4 elements returned by COM is converted to a managed int array, so
        /// callers index it as an ordinary int[].
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)]
        [DispId(1610743815), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int[] GetModes();
    }
}
