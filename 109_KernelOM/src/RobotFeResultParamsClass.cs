/*
 * Declares COM-imported finite element result parameters whose local x direction is set and read
 * with the same SetDirX and GetDirX signatures as the extreme-search parameters.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("0DDB6BA6-6781-463C-95E6-4AFDB6DCB6A5"), ComImport]
    public class RobotFeResultParamsClass : IRobotFeResultParams, RobotFeResultParams
    {
        /// <summary>
        /// Takes a definition type plus three doubles, _x, _y and _z.
        /// </summary>
        [DispId(1610743826), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDirX([In] IRobotObjLocalXDirDefinitionType _def_type, [In] double _x, [In] double _y, [In] double _z);
        [DispId(1610743827), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
    }
}
