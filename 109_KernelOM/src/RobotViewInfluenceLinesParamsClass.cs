/*
 * A COM wrapper with two extern members. Set passes a result type together with a bool flag, and
 * IsOn takes a result type and returns a bool, both forwarded to the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace KernelOM
{
    [ComImport, Guid("03D7B8CE-9411-4928-A197-C1534CBC1CB0"), ClassInterface(ClassInterfaceType.None)]
    public class RobotViewInfluenceLinesParamsClass : IRobotViewInfluenceLinesParams, RobotViewInfluenceLinesParams
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020008)]
        public virtual extern void Set([In] IRobotViewInfluenceLinesResultType _type, [In] bool _val);
        [DispId(0x60020009), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsOn([In] IRobotViewInfluenceLinesResultType _type);
    }
}
