/*
 * Wraps a COM coclass whose extern methods read and write values in native code. Get takes an int
 * _idx and reports a mode and a damping value through out parameters. SetDamping, GetDamping,
 * IsDefined and DeleteMode take the int _mode argument instead of _idx.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace KernelOM
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FD3C7A21-D991-423A-8D2F-BD8F328FC0EB")]
    public partial class RobotTimeHistoryModalDecompositionParamsClass : IRobotTimeHistoryModalDecompositionParams, RobotTimeHistoryModalDecompositionParams
    {
        /// <summary>
        /// The native method writes both out parameters, so callers pass variables and read them
        /// only after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        public virtual extern void Get([In] int _idx, out int _mode, out double _damp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern void Delete([In] int _idx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        public virtual extern void SetDamping([In] int _mode, [In] double _damp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern double GetDamping([In] int _mode);

        /// <summary>
        /// The return has no MarshalAs, so the bool follows default COM interop marshaling as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern bool IsDefined([In] int _mode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void DeleteMode([In] int _mode);
    }
}
