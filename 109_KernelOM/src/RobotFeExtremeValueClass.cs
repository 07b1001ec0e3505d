/*
 * Declares a COM-imported extreme value whose one declared method reports a local x direction as a
 * definition type plus three out doubles.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("469451A3-DE9C-4800-B5B8-F7A0F782DC1F"), ClassInterface(ClassInterfaceType.None)]
    public class RobotFeExtremeValueClass : IRobotFeExtremeValue, RobotFeExtremeValue
    {
        [DispId(1610743821), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern IRobotObjLocalXDirDefinitionType GetDirX(out double _x, out double _y, out double _z);
    }
}
