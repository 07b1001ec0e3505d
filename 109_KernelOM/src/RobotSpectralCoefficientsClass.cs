/*
 * Gives managed access to a COM object answering coefficient queries keyed by a case number and a
 * mode number. SpectrCoef returns a single double. PartCoef and ModeCoef return
 * IRobotDisplacementData interfaces. All three take the same (case_num, mode_num) pair.
 */
namespace KernelOM
{

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("8D1CEE85-827A-449A-A6C1-8070430F10E3")]
    public class RobotSpectralCoefficientsClass : IRobotSpectralCoefficients, RobotSpectralCoefficients
    {
        /// <summary>
        /// Both keys are plain ints. A call with case 3 and mode 2 asks the server for that one
        /// pair, and the server handles numbers out of range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern double SpectrCoef([System.Runtime.InteropServices.In] int case_num, [System.Runtime.InteropServices.In] int mode_num);

        /// <summary>
        /// Returns an interface pointer instead of a number, so the coefficient values are read
        /// from the returned displacement data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData PartCoef([System.Runtime.InteropServices.In] int case_num, [System.Runtime.InteropServices.In] int mode_num);

        /// <summary>
        /// Same keys and return type as PartCoef; only the server decides which coefficients are
        /// filled in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IRobotDisplacementData ModeCoef([System.Runtime.InteropServices.In] int case_num, [System.Runtime.InteropServices.In] int mode_num);
    }
}
