/*
 * Gives read-only access to a native COM collection of integers: Get takes an int index and
 * returns an int, and no size or setter is declared here.
 */
namespace KernelOM
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

    [ComImport, Guid("6E06778E-C816-4C19-BB1E-0F74AF52456F"), TypeLibType((short) 0x1040)]
    public interface IRobotNumbersCollection
    {
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int Get([In] int idx);
    }
}
