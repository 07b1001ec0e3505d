/*
 * Declares COM-imported extreme-search parameters whose local x direction is written with SetDirX
 * and read back with GetDirX. Reset is a separate parameterless call on the same object.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("2A9F77CA-D697-4773-B7BB-812C056FE70E")]
    public class RobotFeExtremeParamsClass : IRobotFeExtremeParams, RobotFeExtremeParams
    {
        /// <summary>
        /// Takes a definition type plus three doubles, _x, _y and _z.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743826)]
        public virtual extern void SetDirX([In] IRobotObjLocalXDirDefinitionType _def_type, [In] double _x, [In] double _y, [In] double _z);
        /// <summary>
        /// Returns the stored definition type and fills the three out doubles, so the caller needs
        /// three variables to receive the components.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743827)]
        public virtual extern IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610743828)]
        public virtual extern void Reset();
    }
}
